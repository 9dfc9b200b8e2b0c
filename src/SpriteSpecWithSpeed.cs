using System;
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;

/// <summary>
/// Animated sprite record. Speed is not a constructor argument; it starts at 1 and must be set
/// afterwards to change it.
/// </summary>
public sealed class SpriteSpecWithSpeed
{
    public SpriteSheet Sheet;
    public int Row;
    public int Column;
    public int Index;
    public bool IsMirrored;
    public bool IsLooping;
    public bool IsPaused;
    public bool IsReversed;
    public bool IsVisible;
    public Vector2 Position;
    public Vector2 Size;
    public string Name;
    public double Speed = 1;
    public SpriteSpecWithSpeed(int index, string name, SpriteSheet sheet, bool isMirrored, bool isLooping, bool isPaused, bool isReversed, int row, int column, bool isVisible, Vector2 position, Vector2 size)
    {
        Index = index;
        Name = name;
        Sheet = sheet;
        IsMirrored = isMirrored;
        IsLooping = isLooping;
        IsPaused = isPaused;
        IsReversed = isReversed;
        Row = row;
        Column = column;
        IsVisible = isVisible;
        Position = position;
        Size = size;
    }
    ~SpriteSpecWithSpeed()
    {
    }
}
