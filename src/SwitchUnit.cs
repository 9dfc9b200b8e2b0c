/*
 * Menu button added to TileList, Rails and Cannons whose caption and Animated flag follow the
 * CurrentState of the scene's first Pickups entry. OnCollide recomputes both after each base
 * collide. OnEnter raises GameSettings.FlagMu on a touch or mouse release, but only while the
 * button is Animated and FlagNu is still false. OnCreated copies the creation position and runs
 * OnStart with -1 once the scene is loaded. Pickups must hold at least one entry whenever
 * OnCollide runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public sealed class SwitchUnit : MenuButton2
{
    public SwitchUnit(Vector2 position)
        : base(position)
    {

    }

    public SwitchUnit(Vector2 position, int id)
        : base(position, id)
    {

    }

    public override void OnCreated()
    {
        Category = 31;
        Priority = 0;
        Label = ResourceStrings.GetString(1092270073);
        SetFrame(12);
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
            // Every Slots entry is reset to 0 regardless of array length.
            Slots[i] = 0;
        }
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Rails.Add(this);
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
            // The start caption is the same string OnCollide uses for StateEditCode.
            Caption = ResourceStrings.GetString(1092270042);
            Variant = 10;
            base.OnStart(0, true);
        }
    }

    public override void OnEnter(int eventId, bool inherited)
    {
        if (eventId == -1 || eventId == 56)
        {
            if (GameUtilities.IsPadButtonReleased(1) && !MouseHelper.GetMouseVisible())
            {
                // If FlagNu is already true when this runs, the button does not raise FlagMu. The
                // touch path also needs IsTouched and IsPressed.
                if (IsTouched && IsPressed && Animated && GameSettings.FlagNu == false)
                {
                    GameSettings.FlagMu = true;
                }
                base.OnEnter(56, true);
            }
        }

        if (eventId == -1 || eventId == 7)
        {
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                // The mouse path drops the IsTouched test but keeps the Animated and FlagNu
                // checks.
                if (IsPressed && Animated && GameSettings.FlagNu == false)
                {
                    GameSettings.FlagMu = true;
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
            // Reset first, so any mode other than StateEditCode or StateMenu leaves the button not
            // Animated with its previous Caption.
            Animated = false;

            if (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateEditCode)
            {
                Animated = true;
                Caption = ResourceStrings.GetString(1092270042);
            }
            // Checked after StateEditCode, so if both modes compare equal, this label is the one
            // that stays.
            if (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateMenu)
            {
                Animated = true;
                // For example, StateEditCode on one collide and StateMenu on the next gives the
                // first string and then the second, with Animated true both times.
                Caption = ResourceStrings.GetString(1092270027);
            }
        }
    }
}
