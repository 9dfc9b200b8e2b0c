public static class SecondarySettingsCopier
{
    public static void CopySecondary()
    {
        // Copies ActiveSetting1 to 18 into the StoredSetting slot with the same number.
        // ActiveSetting19 is not copied. DefaultSettings.Apply calls this after it sets the active
        // values, except in debug mode.
        GameSettings.StoredSetting1 = GameSettings.ActiveSetting1;
        GameSettings.StoredSetting2 = GameSettings.ActiveSetting2;
        GameSettings.StoredSetting3 = GameSettings.ActiveSetting3;
        GameSettings.StoredSetting4 = GameSettings.ActiveSetting4;
        GameSettings.StoredSetting5 = GameSettings.ActiveSetting5;
        GameSettings.StoredSetting6 = GameSettings.ActiveSetting6;
        GameSettings.StoredSetting7 = GameSettings.ActiveSetting7;
        GameSettings.StoredSetting8 = GameSettings.ActiveSetting8;
        GameSettings.StoredSetting9 = GameSettings.ActiveSetting9;
        GameSettings.StoredSetting10 = GameSettings.ActiveSetting10;
        GameSettings.StoredSetting11 = GameSettings.ActiveSetting11;
        GameSettings.StoredSetting12 = GameSettings.ActiveSetting12;
        GameSettings.StoredSetting13 = GameSettings.ActiveSetting13;
        GameSettings.StoredSetting14 = GameSettings.ActiveSetting14;
        GameSettings.StoredSetting15 = GameSettings.ActiveSetting15;
        GameSettings.StoredSetting16 = GameSettings.ActiveSetting16;
        GameSettings.StoredSetting17 = GameSettings.ActiveSetting17;
        GameSettings.StoredSetting18 = GameSettings.ActiveSetting18;
    }
}
