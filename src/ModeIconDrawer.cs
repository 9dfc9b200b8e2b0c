/*
 * Plays sound 1 when GameSettings.FlagBeta is set, and otherwise does nothing.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;

public static class ModeIconDrawer
{
    public static void DrawModeIcon()
    {
        if (GameSettings.FlagBeta)
        {
            GameUtilities.PlaySound(1);
        }
    }
}
