/*
 * Provides an empty method that callers use where a branch should take no action.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;

public static class NoOpAction
{
    public static void DoNothing()
    {
    }
}
