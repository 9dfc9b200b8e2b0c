/*
 * Reports whether any of twelve tracked settings differs from its paired value in GameSettings.
 * Three flags and nine counters are compared pair by pair in a fixed order. The method returns
 * true at the first mismatch and false only when all twelve pairs agree, so the order changes only
 * how soon it returns, not the result.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;

public static class DisplaySettingsTracker
{
    /// <summary>
    /// A new tracked setting needs its own pair added here, or a change to it will not be reported.
    /// </summary>
    public static bool HasDisplayChanged()
    {
        if (GameSettings.FlagAlpha != GameSettings.IsSoundEnabled)
        {
            return true;
        }
        if (GameSettings.FlagBeta != GameSettings.IsMusicEnabled)
        {
            return true;
        }
        if (GameSettings.FlagGamma != GameSettings.IsVibrationEnabled)
        {
            return true;
        }
        if (GameSettings.CounterAlpha != GameSettings.MaxLives)
        {
            return true;
        }
        if (GameSettings.CounterBeta != GameSettings.MinScore)
        {
            return true;
        }
        if (GameSettings.CounterGamma != GameSettings.ColorRed)
        {
            return true;
        }
        if (GameSettings.CounterDelta != GameSettings.ColorGreen)
        {
            return true;
        }
        if (GameSettings.CounterEpsilon != GameSettings.ColorBlue)
        {
            return true;
        }
        if (GameSettings.CounterZeta != GameSettings.ColorAlpha)
        {
            return true;
        }
        if (GameSettings.CounterEta != GameSettings.OffsetX)
        {
            return true;
        }
        if (GameSettings.CounterTheta != GameSettings.OffsetY)
        {
            return true;
        }
        if (GameSettings.CounterIota != GameSettings.ScaleFactor)
        {
            return true;
        }
        return false;
    }
}
