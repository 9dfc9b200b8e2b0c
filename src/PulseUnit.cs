/*
 * Menu button added to TileList, Ropes and Cannons that selects itself and raises FlagNu on a
 * mouse release after a press. OnCreated copies the creation position and runs OnStart with -1
 * once the scene is loaded. OnStart sets the caption and variant. OnEnter forwards four controller
 * and mouse cases to the base by id, and OnCollide only forwards to the base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public sealed class PulseUnit : MenuButton2
{
    public PulseUnit(Vector2 position)
        : base(position)
    {

    }

    public PulseUnit(Vector2 position, int id)
        : base(position, id)
    {

    }

    public override void OnCreated()
    {
        Category = 20;
        Priority = 0;
        Label = ResourceStrings.GetString(1092270015);
        SetFrame(7);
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
        // Every Slots entry is reset to 0 regardless of array length.
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i] = 0;
        }
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Ropes.Add(this);
        GameState.currentScene.Cannons.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }

    public override void OnStart(int eventId, bool inherited)
    {
        if (eventId == -1 || eventId == 0)
        {
            Caption = ResourceStrings.GetString(1092269079);
            Variant = 11;
            base.OnStart(0, true);
        }
    }

    public override void OnEnter(int eventId, bool inherited)
    {
        if (eventId == -1 || eventId == 56)
        {
            // Id 56 fires only with the pointer hidden and id 7 only with it visible, so one
            // release takes at most one of these two paths.
            if (GameUtilities.IsPadButtonReleased(1) && !MouseHelper.GetMouseVisible())
            {
                base.OnEnter(56, true);
            }
        }

        if (eventId == -1 || eventId == 7)
        {
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                if (IsPressed)
                {
                    IsSelected = true;
                    GameSettings.FlagNu = true;
                    // IsPressed is cleared before base.OnEnter(7), so the base sees the button as
                    // not pressed. A further release does nothing here until IsPressed is set
                    // again.
                    IsPressed = false;
                }
                base.OnEnter(7, true);
            }
        }

        if (eventId == -1 || eventId == 53)
        {
            if (GameUtilities.IsPadButtonPressed(1))
            {
                base.OnEnter(53, true);
            }
        }

        if (eventId == -1 || eventId == 4)
        {
            if (GameUtilities.IsPadButtonPressed(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY))
            {
                base.OnEnter(4, true);
            }
        }
    }

    public override void OnCollide(int eventId, bool inherited)
    {
        if (eventId == -1 || eventId == 0)
        {
            base.OnCollide(0, true);
        }
    }
}
