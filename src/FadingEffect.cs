/*
 * Fade effect registered in TileList and Walls, which RicochetSpawner creates by kind 10 and
 * scales to match itself. Each collide tick reads the first Pickups entry. Outside its running and
 * paused states the effect is removed at once. While running it stops moving and loses 0.05 Alpha
 * per tick until removed, and while paused it is left unchanged. It draws tile 0 at its heading
 * with its current Alpha.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;
using System.Text;

public sealed class FadingEffect : GameObject
{
    public FadingEffect(Vector2 pos)
        : base(pos)
    {
    }
    public FadingEffect(Vector2 pos, int id)
        : base(pos, id)
    {

    }
    public override void OnCreated()
    {
        Category = 10;
        Priority = 0;
        Label = ResourceStrings.GetString(1092270419);
        SetFrame(-1);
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
        GameState.currentScene.Walls.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }
    public override void OnStart(int caller, bool reset)
    {
        if (caller == -1 || caller == 0)
        {
            // Zeroing FrameStep and FrameTimer keeps the tile index passed to the draw call fixed.
            FrameStep = 0f;
            FrameTimer = 0f;
        }
    }
    public override void OnCollide(int caller, bool reset)
    {
        if (caller == -1 || caller == 0)
        {
            if (GameState.currentScene.Pickups[0].CurrentState != GameState.currentScene.Pickups[0].StateRunning && GameState.currentScene.Pickups[0].CurrentState != GameState.currentScene.Pickups[0].StatePaused)
            {
                RemoveFromWorld();
            }
            // This check cannot also fire after the removal above, because the first test already
            // excludes the running state.
            if (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateRunning)
            {
                SetSpeed(0f);
                Alpha -= 0.05f;
                if (Alpha <= 0f)
                {
                    RemoveFromWorld();
                }
            }
        }
    }
    public override void DrawAnimated(int caller, bool reset)
    {
        if (caller == -1 || caller == 8)
        {
            if (Animated)
            {
                // Alpha is passed as its own argument here, while RicochetSpawner puts Alpha into
                // the tint color and passes 1.
                GameUtilities.DrawTileWithAlpha(0, FrameTimer, X, Y, ScaleX, ScaleY, GetHeading(), Color.White, Alpha);
            }
        }
    }
}
