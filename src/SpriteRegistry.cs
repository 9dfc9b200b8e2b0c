using System.Collections.Generic;

/// <summary>
/// Shared mutable state. Current stays null until something assigns it.
/// </summary>
public static class SpriteRegistry
{
    public static SpriteSpec Current;
    public static List<SpriteSpec> Entries = new List<SpriteSpec>();
}
