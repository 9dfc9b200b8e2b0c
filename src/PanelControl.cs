using Microsoft.Xna.Framework;

public sealed class PanelControl : GameObject
{
    public PanelControl(Vector2 position)
        : base(position)
    {
    }

    public PanelControl(Vector2 position, int kind)
        : base(position, kind)
    {
    }
}
