/*
 * Holds one sprite entry: its index, name, sheet, row, column, size, position and scale, all set
 * by the constructor. The constructor leaves the state flags, Origin and Pivot unset, so they
 * start as false and zero.
 */
using System;
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;

public sealed class SpriteSpec
{
    public int Index;
    public string Name;
    public SpriteSheet Sheet;
    public int Row;
    public int Column;
    public bool IsEnabled;
    public bool IsLocked;
    public bool IsHidden;
    public bool IsSelected;
    public bool IsActive;
    public Vector2 Origin;
    public Vector2 Pivot;
    public bool IsFlipped;
    public int Width;
    public int Height;
    public Vector2 Position;
    public Vector2 Scale;
    public SpriteSpec(int index, string name, SpriteSheet sheet, int row, int column, bool isFlipped, int width, int height, Vector2 position, Vector2 scale)
    {
        Index = index;
        Name = name;
        Sheet = sheet;
        Row = row;
        Column = column;
        IsFlipped = isFlipped;
        Width = width;
        Height = height;
        Position = position;
        Scale = scale;
    }
    ~SpriteSpec()
    {
    }
}
