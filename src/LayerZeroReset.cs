/// <summary>
/// Plays sound 0 only when FlagBeta is set; SettingsCopier.Copy fills FlagBeta from IsMusicEnabled.
/// </summary>
public static class LayerZeroReset
{
    public static void ApplyZero()
    {
        if (GameSettings.FlagBeta)
        {
            GameUtilities.PlaySound(0);
        }
    }
}
