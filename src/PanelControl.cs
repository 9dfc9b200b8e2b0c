/*
 * A hidden, non-solid scene object of category 35 that, once created, resets its frame and slots,
 * adds itself to the current scene's TileList and Beacons, and starts at once if the scene has
 * already loaded.
 */
using Microsoft.Xna.Framework;

/// <summary>
/// Plain scene object of category 35; it is added to TileList and Beacons but not to Cannons.
/// </summary>
public sealed class PanelControl : GameObject
{
    public PanelControl(Vector2 position)
        : base(position)
    {
    }

    public PanelControl(Vector2 position, int id)
        : base(position, id)
    {
    }

    public override void OnCreated()
    {
        Category = 35;
        Priority = 0;
        SetFrame(-1);
        SetFrameOverride(-1);
        Visible = false;
        FrameStep = 1f;
        X = Position.X;
        Y = Position.Y;
        // Radius, Weight, Deceleration and TurnRate take the creation coordinates: position (64,
        // 32) gives Radius and Deceleration 64, and Weight and TurnRate 32.
        Radius = X;
        Weight = Y;
        Deceleration = X;
        TurnRate = Y;
        Solid = false;
        Animated = true;
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i] = 0;
        }
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Beacons.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }
}
