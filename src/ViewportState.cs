using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// One of a level's eight views: whether it is shown, the area of the level it looks at, the port
/// on screen it is drawn into, the object it follows (-1 for none), the border kept around that
/// object and the follow speed (-1 to jump).
/// </summary>
public struct ViewportState
{
    public bool IsScalable;
    public Rectangle Bounds;
    public Viewport Viewport;
    public int Layer;
    public Vector2 Origin;
    public Vector2 BaseSize;

    public ViewportState(bool isScalable, int x, int y, int width, int height, Rectangle port, int layer, Vector2 origin, Vector2 baseSize)
    {
        IsScalable = isScalable;
        Bounds = new Rectangle(x, y, width, height);
        Viewport = new Viewport(port);
        Layer = layer;
        Origin = origin;
        BaseSize = baseSize;
    }
}
