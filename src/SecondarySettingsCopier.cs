/// <summary>
/// Copies the eighteen active settings into the matching TimeAttack fields, so TimeAttack starts
/// from the same values the ScoreAttack set was built from.
/// </summary>
public static class SecondarySettingsCopier
{
    public static void CopySecondary()
    {
        // Copies ActiveSetting1 to 18 into the TimeAttack setting in the same position.
        // ScoreAttackSeconds is not copied. DefaultSettings.Apply calls this after it sets the active
        // values, except in debug mode.
        GameSettings.TimeAttackTarget = GameSettings.ActiveSetting1;
        // After the target, the settings come in groups of an enabled switch followed by its
        // values. Scale, rotation, alpha and speed each have a start and an end, move has a single
        // threshold, and time has a start and an end.
        GameSettings.TimeAttackScaleEnabled = GameSettings.ActiveSetting2;
        GameSettings.TimeAttackScaleStart = GameSettings.ActiveSetting3;
        GameSettings.TimeAttackScaleEnd = GameSettings.ActiveSetting4;
        GameSettings.TimeAttackRotationEnabled = GameSettings.ActiveSetting5;
        GameSettings.TimeAttackRotationStart = GameSettings.ActiveSetting6;
        GameSettings.TimeAttackRotationEnd = GameSettings.ActiveSetting7;
        GameSettings.TimeAttackAlphaEnabled = GameSettings.ActiveSetting8;
        GameSettings.TimeAttackAlphaStart = GameSettings.ActiveSetting9;
        GameSettings.TimeAttackAlphaEnd = GameSettings.ActiveSetting10;
        GameSettings.TimeAttackSpeedEnabled = GameSettings.ActiveSetting11;
        GameSettings.TimeAttackSpeedStart = GameSettings.ActiveSetting12;
        GameSettings.TimeAttackSpeedEnd = GameSettings.ActiveSetting13;
        GameSettings.TimeAttackMoveEnabled = GameSettings.ActiveSetting14;
        GameSettings.TimeAttackMoveThreshold = GameSettings.ActiveSetting15;
        // After DefaultSettings.Apply this is false, while the other five TimeAttack Enabled
        // fields are true.
        GameSettings.TimeAttackTimeEnabled = GameSettings.ActiveSetting16;
        GameSettings.TimeAttackTimeStart = GameSettings.ActiveSetting17;
        GameSettings.TimeAttackTimeEnd = GameSettings.ActiveSetting18;
    }
}
