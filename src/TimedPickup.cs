/*
 * Pickup registered in TileList and Nets. It counts its lifetime down on each collide tick,
 * removes itself when that reaches zero, and draws a yellow tile sized from GameSettings counters;
 * OnStart does nothing.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;
using System.Text;

public sealed class TimedPickup : GameObject
{
    /// <summary>
    /// This drops by 0.1 per collide tick, so 10 lasts about 100 ticks; float rounding may shift
    /// that by one.
    /// </summary>
    private float lifetime = 10f;
    public TimedPickup(Vector2 pos)
        : base(pos)
    {
    }
    public TimedPickup(Vector2 pos, int id)
        : base(pos, id)
    {

    }
    public override void OnCreated()
    {
        Category = 51;
        Priority = 0;
        Label = ResourceStrings.GetString(1092270819);
        SetFrame(2);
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
        GameState.currentScene.Nets.Add(this);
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
            lifetime -= 0.1f;
            // The test is <= rather than ==, so accumulated float error past zero still triggers
            // removal.
            if (lifetime <= 0f)
            {
                RemoveFromWorld();
            }
        }
    }
    public override void DrawAnimated(int caller, bool reset)
    {
        if (caller == -1 || caller == 8)
        {
            if (Animated)
            {
                Color color = Color.Yellow;
                FrameTimer = GameSettings.CounterBeta;
                // The sizing is the same as HomingChaser's, CounterAlpha/400, so 100 gives scale
                // 0.25. FrameTimer is replaced from CounterBeta on every draw.
                float size = GameSettings.CounterAlpha / 100f / 4f;
                GameUtilities.DrawTileWithAlpha(GetFrame(), FrameTimer, X, Y, size, size, 0f, color, 1f);
            }
        }
    }
}
