using Microsoft.Xna.Framework;

/// <summary>
/// One sprite: its sheet, frame size, origin, bounding box (left, top, right, bottom) and
/// sub-image count. Frame n sits n frame widths to the right of the sheet's left edge.
/// </summary>
public sealed class SpriteEntry
{
    public int Index;
    public Vector2 Position;
    public SpriteSheetRuntime.SpriteSheet Sheet;
    public int Columns;
    public int Rows;
    public Vector4 Bounds;
    public int Layer;
    public bool IsFirst;
    public object Extra;

    public SpriteEntry(int index, Vector2 origin, SpriteSheetRuntime.SpriteSheet sheet, int width, int height, Vector4 boundingBox, int frameCount, bool isFirst, object extra)
    {
        Index = index;
        Position = origin;
        Sheet = sheet;
        Columns = width;
        Rows = height;
        Bounds = boundingBox;
        Layer = frameCount;
        IsFirst = isFirst;
        Extra = extra;
    }
}
