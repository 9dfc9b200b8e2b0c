using Microsoft.Xna.Framework;
using SpriteSheetRuntime;

public static class InputSettingsTracker
{
    /// <summary>
    /// Compares each ActiveSetting value with its TimeAttack partner in the same position, from 1
    /// to 18. Returns true at the first pair that differs, and false only when all eighteen match.
    /// The order does not affect the result. A new input option needs its own pair added here, or a
    /// change to it will not be reported.
    /// </summary>
    public static bool HasInputChanged()
    {
        if (GameSettings.ActiveSetting1 != GameSettings.TimeAttackTarget)
        {
            return true;
        }
        if (GameSettings.ActiveSetting2 != GameSettings.TimeAttackScaleEnabled)
        {
            return true;
        }
        if (GameSettings.ActiveSetting3 != GameSettings.TimeAttackScaleStart)
        {
            return true;
        }
        if (GameSettings.ActiveSetting4 != GameSettings.TimeAttackScaleEnd)
        {
            return true;
        }
        if (GameSettings.ActiveSetting5 != GameSettings.TimeAttackRotationEnabled)
        {
            return true;
        }
        if (GameSettings.ActiveSetting6 != GameSettings.TimeAttackRotationStart)
        {
            return true;
        }
        if (GameSettings.ActiveSetting7 != GameSettings.TimeAttackRotationEnd)
        {
            return true;
        }
        if (GameSettings.ActiveSetting8 != GameSettings.TimeAttackAlphaEnabled)
        {
            return true;
        }
        if (GameSettings.ActiveSetting9 != GameSettings.TimeAttackAlphaStart)
        {
            return true;
        }
        if (GameSettings.ActiveSetting10 != GameSettings.TimeAttackAlphaEnd)
        {
            return true;
        }
        if (GameSettings.ActiveSetting11 != GameSettings.TimeAttackSpeedEnabled)
        {
            return true;
        }
        if (GameSettings.ActiveSetting12 != GameSettings.TimeAttackSpeedStart)
        {
            return true;
        }
        if (GameSettings.ActiveSetting13 != GameSettings.TimeAttackSpeedEnd)
        {
            return true;
        }
        if (GameSettings.ActiveSetting14 != GameSettings.TimeAttackMoveEnabled)
        {
            return true;
        }
        if (GameSettings.ActiveSetting15 != GameSettings.TimeAttackMoveThreshold)
        {
            return true;
        }
        if (GameSettings.ActiveSetting16 != GameSettings.TimeAttackTimeEnabled)
        {
            return true;
        }
        if (GameSettings.ActiveSetting17 != GameSettings.TimeAttackTimeStart)
        {
            return true;
        }
        if (GameSettings.ActiveSetting18 != GameSettings.TimeAttackTimeEnd)
        {
            return true;
        }
        return false;
    }
}
