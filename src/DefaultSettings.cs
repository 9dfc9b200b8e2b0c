public static class DefaultSettings
{
    /// <summary>
    /// Resets the defaults and the active values, then records backups from the new active values.
    /// </summary>
    public static void Apply()
    {
        GameSettings.DefaultSetting1 = 1;
        GameSettings.DefaultSetting2 = 1000;
        GameSettings.DefaultSetting3 = 30;
        GameSettings.DefaultSetting4 = 300;
        GameSettings.DefaultSetting5 = 0;
        GameSettings.DefaultSetting6 = 100;
        GameSettings.DefaultSetting7 = 0;
        GameSettings.DefaultSetting8 = 100;
        GameSettings.DefaultSetting9 = 1;
        GameSettings.DefaultSetting10 = 10;
        GameSettings.DefaultSetting11 = 1;
        GameSettings.DefaultSetting12 = 1000;
        GameSettings.DefaultSetting13 = 0;
        GameSettings.DefaultSetting14 = 100;
        GameSettings.ActiveSetting1 = 120;
        GameSettings.ActiveSetting2 = true;
        GameSettings.ActiveSetting3 = 150;
        GameSettings.ActiveSetting4 = 50;
        GameSettings.ActiveSetting5 = true;
        GameSettings.ActiveSetting6 = 0;
        GameSettings.ActiveSetting7 = 100;
        GameSettings.ActiveSetting8 = true;
        GameSettings.ActiveSetting9 = 0;
        GameSettings.ActiveSetting10 = 100;
        GameSettings.ActiveSetting11 = true;
        GameSettings.ActiveSetting12 = 1;
        GameSettings.ActiveSetting13 = 3;
        GameSettings.ActiveSetting14 = true;
        GameSettings.ActiveSetting15 = 20;
        GameSettings.ActiveSetting16 = false;
        GameSettings.ActiveSetting17 = 85;
        GameSettings.ActiveSetting18 = 200;
        GameSettings.ActiveSetting19 = 30;
        // Backups are taken after the active values are set, so they receive 120, 150, 50, 0, 100,
        // 0, 100, 1 and 3. The boolean settings are not backed up.
        GameSettings.BackupSetting1 = GameSettings.ActiveSetting1;
        GameSettings.BackupSetting2 = GameSettings.ActiveSetting3;
        GameSettings.BackupSetting3 = GameSettings.ActiveSetting4;
        GameSettings.BackupSetting4 = GameSettings.ActiveSetting6;
        GameSettings.BackupSetting5 = GameSettings.ActiveSetting7;
        GameSettings.BackupSetting6 = GameSettings.ActiveSetting9;
        GameSettings.BackupSetting7 = GameSettings.ActiveSetting10;
        GameSettings.BackupSetting8 = GameSettings.ActiveSetting12;
        GameSettings.BackupSetting9 = GameSettings.ActiveSetting13;

        // In debug mode the Stored, Flag and Counter fields keep whatever values they held before
        // this call.
        if (GameSettings.IsDebugMode)
        {
            return;
        }

        // These copies must run after the active values above are assigned, or the stored values
        // would keep the previous settings.
        SecondarySettingsCopier.CopySecondary();
        SettingsCopier.Copy();
    }
}
