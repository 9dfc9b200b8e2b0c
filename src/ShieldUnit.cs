/*
 * Menu button added to TileList, Props and Cannons that adds no input action of its own: all four
 * OnEnter cases only forward their id to the base handler. OnCreated copies the creation position
 * and runs OnStart with -1 once the scene is loaded. OnStart sets RequiredMode, the caption and
 * the variant, and centres the button horizontally before the base start. OnCollide only forwards
 * to the base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public sealed class ShieldUnit : MenuButton2
{
    public ShieldUnit(Vector2 position)
        : base(position)
    {

    }

    public ShieldUnit(Vector2 position, int id)
        : base(position, id)
    {

    }

    public override void OnCreated()
    {
        Category = 28;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269668);
        SetFrame(13);
        SetFrameOverride(-1);
        Visible = false;
        FrameStep = 1f;
        X = Position.X;
        Y = Position.Y;
        Radius = X;
        Weight = Y;
        Deceleration = X;
        // Radius and Deceleration keep this creation X even after OnStart moves X to the centre.
        TurnRate = Y;
        Solid = false;
        Animated = true;
        for (int i = 0; i < Slots.Length; i++)
        {
            // Every Slots entry is reset to 0 regardless of array length.
            Slots[i] = 0;
        }
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Props.Add(this);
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
            RequiredMode = true;
            Caption = ResourceStrings.GetString(1092269811);
            Variant = 10;
            // Centres the button. For example, Width 640 and sprite column 120 give X = 320
            // - 60 = 260. Y keeps the creation position.
            X = (GameState.currentScene.Width / 2) - (this.GetSpriteColumn() / 2);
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
            // The pointer must be visible and inside the button, so a release with the pointer
            // hidden takes the 56 path instead.
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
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
