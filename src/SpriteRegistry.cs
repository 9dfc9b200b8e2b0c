using System.Collections.Generic;

/// <summary>
/// Shared mutable state. Current stays null until something assigns it.
/// </summary>
public static class SpriteRegistry
{
    public static SpriteSpec Current;
    public static List<SpriteSpec> Entries = new List<SpriteSpec>();
    /// <summary>
    /// Needs GameState.Window.Content ready. Loads the background sheet that rooms index as
    /// Entries[0], 1024 by 772.
    /// </summary>
    public static void Initialize()
    {
        Entries.Add(new SpriteSpec(0, ResourceStrings.GetString(1092264441), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092264441)), 0, 0, false, 1024, 772, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f)));
    }
}
