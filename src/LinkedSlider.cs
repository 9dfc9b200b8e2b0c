/*
 * Sets up a hidden, non-solid object at its start position and registers it with the current
 * scene, starting it at once if the scene has already loaded.
 */
using Microsoft.Xna.Framework;

/// <summary>
/// Slider that a ValueReadout makes at its own position; Link is the readout that owns it.
/// </summary>
public sealed class LinkedSlider : GameObject
{
    public ValueReadout Link;

    public LinkedSlider(Vector2 position)
        : base(position)
    {
    }

    public LinkedSlider(Vector2 position, int id)
        : base(position, id)
    {
    }

    public override void OnCreated()
    {
        // 13 is this class's index in GameUtilities.ObjectKinds.
        Category = 13;
        Priority = 0;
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
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i] = 0;
        }
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Checkpoints.Add(this);
        // A scene's Update sets IsLoaded before its start pass, so an object created after that
        // pass runs OnStart here and is marked IsMoving, as that pass would have done.
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }
}
