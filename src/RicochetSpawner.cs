/*
 * Hittable bouncing target registered in TileList, Triggers and Sounds. Each collide tick it
 * removes itself when the first Pickups entry is neither running nor paused. Once HasFired is set,
 * it spawns a FadingEffect or eight particles, depending on CounterIota, and removes itself. While
 * running it checks every HomingChaser for overlap, and the first hit while FlagRho is set counts
 * a primary hit, saves, sets HasFired and clears FlagRho. Clearing the global flag means one
 * FlagRho allows one hit across all targets.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;
using System.Text;

/// <summary>
/// Hittable target. Being in Sounds as well as Triggers lets base.OnCollide apply the
/// edge bouncing.
/// </summary>
public sealed class RicochetSpawner : Bouncer
{
    public RicochetSpawner(Vector2 pos)
        : base(pos)
    {
    }
    public RicochetSpawner(Vector2 pos, int id)
        : base(pos, id)
    {

    }
    public override void OnCreated()
    {
        Category = 8;
        Priority = 0;
        Label = ResourceStrings.GetString(1092270442);
        SetFrame(0);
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
        GameState.currentScene.Triggers.Add(this);
        GameState.currentScene.Sounds.Add(this);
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
            base.OnStart(0, true);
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
            // HasFired is set further down, so the spawn and removal happen on the tick after the
            // hit. With CounterIota other than 0 or 1, a fired target stays in the world.
            if (HasFired)
            {
                if (GameSettings.CounterIota == 0)
                {
                    // Kind 10 matches the Category that FadingEffect gives itself, and the effect
                    // copies this target's scale.
                    FadingEffect effect = GameUtilities.CreateObjectByKind(X, Y, 10) as FadingEffect;
                    effect.ScaleX = ScaleX;
                    effect.ScaleY = ScaleY;
                    RemoveFromWorld();
                }
                if (GameSettings.CounterIota == 1)
                {
                    // Angles 0, 45, …, 315 produce eight particles spread around the full circle.
                    for (int angle = 0; angle < 360; angle += 45)
                    {
                        ParticleEmitter.CreateParticle(X, Y, ScaleX, angle);
                    }
                    RemoveFromWorld();
                }
            }
            if (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateRunning)
            {
                FrameTimer = 0f;
                // foreach casts each Projectiles entry to HomingChaser, so that list must hold
                // only that type.
                foreach (HomingChaser crosshair in GameState.currentScene.Projectiles)
                {
                    // hitRadius is width times ScaleX over 1.7, so width 85 at scale 1 gives 50.
                    // That divisor gives a slightly larger reach than HomingChaser's 1.8.
                    double hitRadius = GetSpriteColumn() * ScaleX / 1.7;
                    if (GameUtilities.DistanceBetween(crosshair.X, crosshair.Y, X, Y) < hitRadius || GameUtilities.DistanceBetween(crosshair.Deceleration, crosshair.TurnRate, X, Y) < hitRadius || GameUtilities.DistanceBetween(crosshair.X, crosshair.Y, Deceleration, TurnRate) < hitRadius || GameUtilities.DistanceBetween(crosshair.Deceleration, crosshair.TurnRate, Deceleration, TurnRate) < hitRadius)
                    {
                        // Because FlagRho is cleared here, another target touched on the same tick
                        // cannot also score.
                        if (!HasFired && GameSettings.FlagRho)
                        {
                            GameState.currentScene.Pickups[0].primaryCount++;
                            ConditionalSaver.SaveIfEnabled();
                            HasFired = true;
                            GameSettings.FlagRho = false;
                        }
                    }
                }
            }
            // Bouncer.OnCollide runs last on every tick, including one where RemoveFromWorld was
            // called above.
            base.OnCollide(0, true);
        }
    }
    public override void DrawAnimated(int caller, bool reset)
    {
        if (caller == -1 || caller == 8)
        {
            if (Animated && GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateRunning)
            {
                // Drawn only while the first Pickups entry is running. Alpha goes into the tint
                // color, and the separate alpha argument stays 1.
                GameUtilities.DrawTileWithAlpha(GetFrame(), FrameTimer, X, Y, ScaleX, ScaleY, GetHeading(), new Color(1f, 1f, 1f, Alpha), 1f);
            }
        }
    }
}
