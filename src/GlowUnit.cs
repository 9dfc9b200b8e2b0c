/*
 * Menu button added to TileList, Keys and Cannons that calls SettingsCopier.Copy when the mouse is
 * released over it after a press. OnCreated copies the creation position and runs OnStart with -1
 * once the scene is loaded. OnStart sets the caption, the variant and black text. OnEnter forwards
 * controller and mouse events to the base by id. OnCollide keeps the button Animated and picks a
 * FrameTimer value from the subtitle text and the display tracker.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public sealed class GlowUnit : MenuButton2
{
    public GlowUnit(Vector2 position)
        : base(position)
    {

    }

    public GlowUnit(Vector2 position, int id)
        : base(position, id)
    {

    }

    public override void OnCreated()
    {
        Category = 47;
        Priority = 0;
        Label = ResourceStrings.GetString(1092270519);
        SetFrame(5);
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
        GameState.currentScene.Keys.Add(this);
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
            Caption = ResourceStrings.GetString(1092269892);
            Variant = 31;
            TextColor = Color.Black;
            base.OnStart(0, true);
        }
    }

    public override void OnEnter(int eventId, bool inherited)
    {
        if (eventId == -1 || eventId == 56)
        {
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
                    // Copy runs before base.OnEnter(7), and only when IsPressed is already set as
                    // the release arrives.
                    SettingsCopier.Copy();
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
            Animated = true;

            // FrameTimer is left as it was when neither test below holds.
            if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092266806))
            {
                FrameTimer = 0.0f;
            }

            // This test runs second, so it overrides the first: with a matching subtitle and an
            // unchanged display, FrameTimer ends at 2.0, not 0.0.
            if (DisplaySettingsTracker.HasDisplayChanged() == false)
            {
                FrameTimer = 2.0f;
            }
        }
    }
}
