/// <summary>
/// Resets GameSettings to fixed defaults: a minimum and maximum for the option value and for each
/// of six groups, eighteen ActiveSetting values, and a ScoreAttack set that is mostly copied from
/// those active values. Outside debug mode it then calls two helpers. One copies the active values
/// into the TimeAttack fields. The other copies sound, music, vibration and several stored numbers
/// into the Flag and Counter fields. The ScoreAttack copies read the ActiveSetting fields, so they
/// must follow the assignments above them.
/// </summary>
public static class DefaultSettings
{
    public static void Apply()
    {
        GameSettings.OptionMinimum = 1;
        GameSettings.OptionMaximum = 1000;
        GameSettings.GroupOneMinimum = 30;
        GameSettings.GroupOneMaximum = 300;
        GameSettings.GroupTwoMinimum = 0;
        GameSettings.GroupTwoMaximum = 100;
        GameSettings.GroupThreeMinimum = 0;
        GameSettings.GroupThreeMaximum = 100;
        GameSettings.GroupFourMinimum = 1;
        GameSettings.GroupFourMaximum = 10;
        GameSettings.GroupFiveMinimum = 1;
        GameSettings.GroupFiveMaximum = 1000;
        GameSettings.GroupSixMinimum = 0;
        GameSettings.GroupSixMaximum = 100;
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
        // ScoreAttackSeconds is the only ScoreAttack value set from a literal. The other nine copy
        // the numeric ActiveSettings 1, 3, 4, 6, 7, 9, 10, 12 and 13, so with these defaults
        // ScoreAttackScaleStart becomes 150 and ScoreAttackScaleEnd becomes 50. The bool settings
        // and settings 14 to 18 have no ScoreAttack copy.
        GameSettings.ScoreAttackSeconds = 30;
        GameSettings.ScoreAttackTarget = GameSettings.ActiveSetting1;
        GameSettings.ScoreAttackScaleStart = GameSettings.ActiveSetting3;
        GameSettings.ScoreAttackScaleEnd = GameSettings.ActiveSetting4;
        GameSettings.ScoreAttackRotationStart = GameSettings.ActiveSetting6;
        GameSettings.ScoreAttackRotationEnd = GameSettings.ActiveSetting7;
        GameSettings.ScoreAttackAlphaStart = GameSettings.ActiveSetting9;
        GameSettings.ScoreAttackAlphaEnd = GameSettings.ActiveSetting10;
        GameSettings.ScoreAttackSpeedStart = GameSettings.ActiveSetting12;
        GameSettings.ScoreAttackSpeedEnd = GameSettings.ActiveSetting13;

        // In debug mode the TimeAttack, Flag and Counter fields keep whatever values they held before
        // this call.
        if (GameSettings.IsDebugMode)
        {
            return;
        }

        // CopySecondary reads the ActiveSetting values assigned above, so it must stay after them.
        SecondarySettingsCopier.CopySecondary();
        SettingsCopier.Copy();
    }
}
