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
    /// <summary>
    /// Scrolls the background once per frame: Size is the step per frame, scaled by Speed.
    /// </summary>
    public void Update()
    {
        Position += Size * (float)Speed;
    }
    /// <summary>
    /// Draws the sheet's texture, Row wide and Column high, at Position when IsMirrored is set,
    /// mapped from the current view into its port.
    /// </summary>
    public void Draw()
    {
        if (!IsMirrored)
        {
            return;
        }
        Vector2 viewPosition;
        Vector2 viewScale;
        GameUtilities.GetView(out viewPosition, out viewScale);
        Vector2 corner = (Position - viewPosition) * viewScale;
        GameState.currentScene.SpriteBatch.Draw(Sheet.Texture, new Rectangle((int)corner.X, (int)corner.Y, (int)(Row * viewScale.X), (int)(Column * viewScale.Y)), Color.White);
    }
    ~SpriteSpecWithSpeed()
    {
    }
}
