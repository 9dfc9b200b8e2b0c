/*
 * Crosshair object registered in TileList and Projectiles, whose positions RicochetSpawner tests
 * for hits. Caller 2 calls LayerThreeReset.ApplyThree and adds to secondaryCount while the first
 * Pickups entry is ticking and running and FlagRho is set. Caller 1 first counts down delayFrames;
 * once it reaches zero, it moves the crosshair from mouse or stick input scaled by ChaseFactor. It
 * then clamps the position to the play area and flags TouchingSpawner when the crosshair is near
 * any RicochetSpawner. DrawAnimated picks one of two colors from GameSettings counters by that
 * flag.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;
using System.Text;

public sealed class HomingChaser : GameObject
{
    public int SpawnCount;
    public int HitCount;
    public int Level2;
    public int ActionCount;
    /// <summary>
    /// While this is positive, the movement step is skipped and the value drops by one per caller-1
    /// tick.
    /// </summary>
    public int delayFrames;
    public bool TouchingSpawner;
    /// <summary>
    /// Used as a percentage, but only the first Projectiles entry's value is read, for every
    /// instance.
    /// </summary>
    public double ChaseFactor = 1d;
    public HomingChaser(Vector2 pos)
        : base(pos)
    {
    }
    public HomingChaser(Vector2 pos, int id)
        : base(pos, id)
    {

    }
    public override void OnCreated()
    {
        Category = 9;
        Priority = -11;
        Label = ResourceStrings.GetString(1092270839);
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
        GameState.currentScene.Projectiles.Add(this);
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
        if (caller == -1 || caller == 2)
        {
            if (GameState.currentScene.Pickups[0].isTicking && GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateRunning && GameSettings.FlagRho)
            {
                LayerThreeReset.ApplyThree();
                GameState.currentScene.Pickups[0].secondaryCount++;
            }
        }
        if (caller == -1 || caller == 1)
        {
            if (delayFrames <= 0)
            {
                ActionCount++;
                float moveX = 0f;
                float moveY = 0f;
                // ChaseFactor 50 gives sensitivity 0.5, so a 20-pixel offset moves the crosshair
                // 10 pixels.
                float sensitivity = GameUtilities.ToSingle(GameState.currentScene.Projectiles[0].ChaseFactor) / GameUtilities.ToSingle(100);
                // Index 0 uses the mouse fields minus the ElapsedSeconds and TotalSeconds fields,
                // and index 1 or more reads stick axes 722 and 723. A negative index matches
                // neither branch, so the move is zero.
                if (GameSettings.SelectedIndex == 0)
                {
                    moveX = MouseHelper.mouseDeltaX - GameSettings.ElapsedSeconds;
                    moveY = MouseHelper.mouseDeltaY - GameSettings.TotalSeconds;
                }
                if (GameSettings.SelectedIndex >= 1)
                {
                    moveX = GameUtilities.GetStickValue(722, GameSettings.SelectedIndex) * 10f;
                    // The Y stick value is negated, and both axes are multiplied by 10 before
                    // scaling.
                    moveY = -GameUtilities.GetStickValue(723, GameSettings.SelectedIndex) * 10f;
                }
                X += moveX * sensitivity;
                Y += moveY * sensitivity;
                // Animated, which gates drawing, is true only while the mouse cursor is hidden,
                // and it is updated only on non-delay ticks.
                Animated = !MouseHelper.GetMouseVisible();
            }
            else
            {
                delayFrames--;
            }
            // Clamping runs even during delay frames, keeping X within [PlayAreaWidth, WorldWidth]
            // and Y within [PlayAreaHeight, WorldHeight].
            if (X < GameSettings.PlayAreaWidth)
            {
                X = GameSettings.PlayAreaWidth;
            }
            if (X > GameSettings.WorldWidth)
            {
                X = GameSettings.WorldWidth;
            }
            if (Y < GameSettings.PlayAreaHeight)
            {
                Y = GameSettings.PlayAreaHeight;
            }
            if (Y > GameSettings.WorldHeight)
            {
                Y = GameSettings.WorldHeight;
            }
            // The flag is cleared every tick, so it reflects only this tick's distances.
            TouchingSpawner = false;
            // foreach casts each Triggers entry to RicochetSpawner, so that list must hold only
            // that type.
            foreach (RicochetSpawner spawner in GameState.currentScene.Triggers)
            {
                // The reach is sprite width times ScaleX over 1.8, so width 90 at scale 1 gives
                // 50. The four distances pair the current and stored positions of both objects.
                double rmax = spawner.GetSpriteColumn() * spawner.ScaleX / 1.8;
                if (GameUtilities.DistanceBetween(spawner.X, spawner.Y, X, Y) < rmax || GameUtilities.DistanceBetween(spawner.Deceleration, spawner.TurnRate, X, Y) < rmax || GameUtilities.DistanceBetween(spawner.X, spawner.Y, Deceleration, TurnRate) < rmax || GameUtilities.DistanceBetween(spawner.Deceleration, spawner.TurnRate, Deceleration, TurnRate) < rmax)
                {
                    TouchingSpawner = true;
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
                Color color;
                // FrameTimer is overwritten from CounterBeta on each draw, and the size is
                // CounterAlpha/400, so 100 gives scale 0.25.
                FrameTimer = GameSettings.CounterBeta;
                float size = GameSettings.CounterAlpha / 100f / 4f;
                if (!TouchingSpawner)
                {
                    color = new Color(GameSettings.CounterGamma, GameSettings.CounterDelta, GameSettings.CounterEpsilon);
                }
                else
                {
                    color = new Color(GameSettings.CounterZeta, GameSettings.CounterEta, GameSettings.CounterTheta);
                }
                GameUtilities.DrawTileWithAlpha(GetFrame(), FrameTimer, X, Y, size, size, 0f, color, 1f);
            }
        }
    }
}
