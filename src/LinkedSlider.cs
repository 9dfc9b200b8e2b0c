using Microsoft.Xna.Framework;

public sealed class LinkedSlider : GameObject
{
    public LinkedSlider(Vector2 position)
        : base(position)
    {
    }

    public LinkedSlider(Vector2 position, int kind)
        : base(position, kind)
    {
    }
}
