/*
 * Plays sound 6 when GameSettings.FlagGamma is set, and otherwise does nothing.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;

public static class ItemIconDrawer
{
    public static void DrawItemIcon()
    {
        if (GameSettings.FlagGamma)
        {
            GameUtilities.PlaySound(6);
        }
    }
}
