/// <summary>
/// Copies the sound, music and vibration switches into FlagAlpha, FlagBeta and FlagGamma. It also
/// copies nine numeric values, among them lives, minimum score, colour channels, offsets and scale,
/// into the Counter fields. FlagBeta and FlagGamma are the fields that LayerZeroReset and
/// LayerThreeReset test.
/// </summary>
public static class SettingsCopier
{
    public static void Copy()
    {
        GameSettings.FlagAlpha = GameSettings.IsSoundEnabled;
        GameSettings.FlagBeta = GameSettings.IsMusicEnabled;
        GameSettings.FlagGamma = GameSettings.IsVibrationEnabled;
        GameSettings.CounterAlpha = GameSettings.MaxLives;
        GameSettings.CounterBeta = GameSettings.MinScore;
        GameSettings.CounterGamma = GameSettings.ColorRed;
        GameSettings.CounterDelta = GameSettings.ColorGreen;
        GameSettings.CounterEpsilon = GameSettings.ColorBlue;
        GameSettings.CounterZeta = GameSettings.ColorAlpha;
        GameSettings.CounterEta = GameSettings.OffsetX;
        GameSettings.CounterTheta = GameSettings.OffsetY;
        GameSettings.CounterIota = GameSettings.ScaleFactor;
    }
}
