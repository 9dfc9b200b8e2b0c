/*
 * Moving target that picks a random heading on start. On each collide tick it reverses its X or Y
 * velocity when its scaled sprite edge reaches the play-area bounds, and it snaps back to the
 * stored Deceleration and TurnRate coordinates. When no edge was hit and IdleTimer exceeds a fresh
 * random draw below 2500, it turns to a random angle. Speed is reset to MoveSpeed at the end of
 * every tick, and RicochetSpawner reuses all of this by calling base.OnCollide.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;
using System.Text;

/// <summary>
/// Target that moves inside the play area and reflects off its edges. It adds itself to TileList
/// and Sounds, and subclasses also add it to their own list.
/// </summary>
public class Bouncer : GameObject
{
    /// <summary>
    /// Compared against a new NextRandom(2500) draw on each OnCollide tick in which no edge was
    /// hit.
    /// </summary>
    public double IdleTimer = 0;
    /// <summary>
    /// Passed to SetSpeed at the end of every OnCollide, so any speed set elsewhere is replaced
    /// each tick.
    /// </summary>
    public float MoveSpeed;
    public bool HasFired;
    public Bouncer(Vector2 pos)
        : base(pos)
    {
    }
    public Bouncer(Vector2 pos, int id)
        : base(pos, id)
    {

    }
    public override void OnCreated()
    {
        Category = 11;
        Priority = 0;
        Label = ResourceStrings.GetString(1092270459);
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
        GameState.currentScene.Sounds.Add(this);
        // OnStart and movement start here only if the scene is already on screen.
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
            // Zeroes FrameStep and FrameTimer, then takes the heading from NextRandom(360).
            FrameStep = 0f;
            FrameTimer = 0f;
            SetHeading((float)GameUtilities.NextRandom(360));
        }
    }
    public override void OnCollide(int caller, bool reset)
    {
        if (caller == -1 || caller == 0)
        {
            bool done = false;
            // The edge is X minus half the sprite width times ScaleX. For width 64, ScaleX 1 and X
            // 40 the edge is 8, so with PlayAreaWidth 10 the test passes and X reverses.
            if (X - GetSpriteColumn() / 2 * ScaleX <= GameSettings.PlayAreaWidth)
            {
                SetVectorX(-GetVectorX());
                // X returns to Deceleration, which OnCreated set to the placed X, rather than
                // being clamped to the edge.
                X = Deceleration;
                done = true;
            }
            if (X + GetSpriteColumn() / 2 * ScaleX >= GameSettings.WorldWidth)
            {
                SetVectorX(-GetVectorX());
                X = Deceleration;
                done = true;
            }
            if (Y - GetSpriteRow() / 2 * ScaleY <= GameSettings.PlayAreaHeight)
            {
                SetVectorY(-GetVectorY());
                Y = TurnRate;
                done = true;
            }
            if (Y + GetSpriteRow() / 2 * ScaleY >= GameSettings.WorldHeight)
            {
                SetVectorY(-GetVectorY());
                Y = TurnRate;
                done = true;
            }
            // done keeps the random turn off on any tick in which a wall was hit.
            if (!done && IdleTimer > GameUtilities.NextRandom(2500))
            {
                SetAngle((float)GameUtilities.NextRandom(360));
            }
            SetSpeed(MoveSpeed);
        }
    }
}
