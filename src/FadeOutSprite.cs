/*
 * Short-lived sprite registered in TileList and Chains. It loses fadeStep of Alpha on each collide
 * tick and removes itself once Alpha reaches zero; OnStart does nothing.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;
using System.Text;

public sealed class FadeOutSprite : GameObject
{
    /// <summary>
    /// From Alpha 1, 0.05 per tick reaches zero after about 20 ticks; float rounding may add one.
    /// </summary>
    private float fadeStep = 0.05f;
    public FadeOutSprite(Vector2 pos)
        : base(pos)
    {
    }
    public FadeOutSprite(Vector2 pos, int id)
        : base(pos, id)
    {

    }
    public override void OnCreated()
    {
        Category = 49;
        Priority = 0;
        Label = ResourceStrings.GetString(1092270390);
        SetFrame(32);
        SetFrameOverride(-1);
        Visible = false;
        FrameStep = 1f;
        X = Position.X;
        Y = Position.Y;
        Radius = X;
        Weight = Y;
        Deceleration = X;
        TurnRate = Y;
        Solid = false;
        Animated = true;
        for (int i = 0; i < Slots.Length; i++ )
        {
            Slots[i] = 0;
        }
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Chains.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }
    public override void OnStart(int caller, bool reset)
    {
    }
    public override void OnCollide(int caller, bool reset)
    {
        if (caller == -1 || caller == 0)
        {
            Alpha -= fadeStep;
            // The test is <= rather than ==, so a value that rounds past zero still removes the
            // sprite.
            if (Alpha <= 0f)
            {
                RemoveFromWorld();
            }
        }
    }
}
