/*
 * Menu button added to TileList, Barriers and Cannons whose selection depends on the CurrentState
 * of the scene's first Pickups entry. OnCreated copies the creation position and, if the scene is
 * already loaded, runs OnStart with -1 so every start branch applies. OnEnter checks four input
 * cases in order. On a release it marks the button selected or raises FlagNu, then forwards the
 * matching id to the base. OnCollide recomputes Animated from the same Pickups mode after each
 * base collide, so Pickups must hold at least one entry whenever these handlers run.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

/// <summary>
/// Menu button whose selection depends on the first controller's mode. A touch release can also
/// select it in StateMenu when the footer text matches.
/// </summary>
public sealed class ChainedUnit : MenuButton2
{
    public ChainedUnit(Vector2 position)
        : base(position)
    {

    }

    public ChainedUnit(Vector2 position, int id)
        : base(position, id)
    {

    }

    public override void OnCreated()
    {
        Category = 30;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269110);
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
        GameState.currentScene.Barriers.Add(this);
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
            if (GameUtilities.IsPadButtonReleased(1) && !MouseHelper.GetMouseVisible())
            {
                // The touch path requires both IsTouched and IsPressed; a release without them
                // only forwards event 56.
                if (IsTouched && IsPressed)
                {
                    if (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateEditCode)
                    {
                        IsSelected = true;
                    }
                    // Selection in StateMenu is possible only on this touch path, and only
                    // when LocalizedFooter equals this resource string.
                    if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092269064) && GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateMenu)
                    {
                        IsSelected = true;
                    }
                    // FlagNu is raised on every qualifying touch release, even when neither mode
                    // check selected the button.
                    GameSettings.FlagNu = true;
                }
                // The base handler runs after IsSelected and FlagNu are set, so it sees their new
                // values.
                base.OnEnter(56, true);
            }
        }

        if (eventId == -1 || eventId == 7)
        {
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                if (IsPressed)
                {
                    // Mouse release: only StateEditCode selects, and FlagNu is raised regardless of
                    // mode.
                    if (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateEditCode)
                    {
                        IsSelected = true;
                    }
                    GameSettings.FlagNu = true;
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
            // Id 4 fires on a press of controller button 1 with the pointer over the button. Id 53
            // above fires on the same press without the position check, so with -1 one press can
            // forward both.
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

            // Any mode other than StateEditCode or StateMenu leaves the button not Animated.
            if (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateEditCode || GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateMenu)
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
