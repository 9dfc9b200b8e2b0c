/// <summary>
/// Plays sound 3 only when FlagGamma is set; SettingsCopier.Copy fills FlagGamma from
/// IsVibrationEnabled.
/// </summary>
public static class LayerThreeReset
{
    public static void ApplyThree()
    {
        if (GameSettings.FlagGamma)
        {
            GameUtilities.PlaySound(3);
        }
    }
}
