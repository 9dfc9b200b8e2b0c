/*
 * Menu button added to TileList, Markers and Cannons that sets GameSettings.IsRunning when
 * clicked, but only while OnCollide has left it Animated. OnStart marks it static and places the
 * first Markers entry, centred horizontally at Y 340, before the base start. After each base
 * collide, OnCollide recomputes Animated from the first Platforms entry's mode, its entry count
 * and the pause flag. The click in OnEnter therefore depends on the last collide result. Platforms
 * and Markers must each hold at least one entry when these handlers run.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public sealed class LeadGuardUnit : MenuButton2
{
    public LeadGuardUnit(Vector2 position)
        : base(position)
    {

    }

    public LeadGuardUnit(Vector2 position, int id)
        : base(position, id)
    {

    }

    public override void OnCreated()
    {
        Category = 44;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269296);
        SetFrame(16);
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
        GameState.currentScene.Markers.Add(this);
        GameState.currentScene.Cannons.Add(this);
        // If the scene is already ready, initialization runs here at once. An eventId of -1
        // matches every branch of OnStart.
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
            // This is set before the position change and base.OnStart.
            IsStatic = true;
            // This positions the first registered LeadGuardUnit, which is not necessarily this
            // instance. For example, Width 800 and sprite column 200 give X = 400 - 100 =
            // 300.
            GameState.currentScene.Markers[0].X = (GameState.currentScene.Width / 2) - (GameState.currentScene.Markers[0].GetSpriteColumn() / 2);
            GameState.currentScene.Markers[0].Y = 340f;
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
                // Animated comes from the last OnCollide, so a click after a collide that found
                // the game paused or the list empty forwards event 7 without setting IsRunning.
                if (IsPressed && Animated)
                {
                    GameSettings.IsRunning = true;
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
            // Id 4 needs a press over the button, while id 53 above accepts the same press
            // anywhere, so with -1 both may forward.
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
            // Animated only in the list mode of the first score history, with at least one result and
            // the game not paused.
            if (GameState.currentScene.Platforms[0].currentMode == GameState.currentScene.Platforms[0].ModeList && GameState.currentScene.Platforms[0].Entries.Count > 0 && GameSettings.IsPaused == false)
            {
                Animated = true;
            }
            else
            {
                Animated = false;
            }
        }
    }
}
