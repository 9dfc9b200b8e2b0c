using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

/// <summary>
/// Plain scene object rather than a menu button. It is added to TileList and Portals but never
/// to Cannons, and SetFrame gets -1.
/// </summary>
public sealed class PendingSlot : GameObject
{
    public PendingSlot(Vector2 position)
        : base(position)
    {

    }

    public PendingSlot(Vector2 position, int id)
        : base(position, id)
    {

    }

    public override void OnCreated()
    {
        Category = 17;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269238);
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
        GameState.currentScene.Portals.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            // No OnStart override exists here, so this call reaches the base implementation.
            OnStart(-1, false);
            IsMoving = true;
        }
    }
}
