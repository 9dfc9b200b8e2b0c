/*
 * Menu button registered in TileList, Buttons and Cannons, starting with Variant 31 and black
 * caption text. Its enter handler passes the four caller codes to MenuButton2. On a mouse release
 * over the button while pressed, it first calls SecondarySettingsCopier.CopySecondary. After the
 * base collide logic each tick it overrides FrameTimer, so its frame depends on the localized
 * subtitle and on whether input settings changed.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;
using System.Text;

/// <summary>
/// Main menu button. It is registered in Buttons and in the shared Cannons list.
/// </summary>
public sealed class MenuButton : MenuButton2
{
    public MenuButton(Vector2 pos)
        : base(pos)
    {
    }
    public MenuButton(Vector2 pos, int id)
        : base(pos, id)
    {

    }
    public override void OnCreated()
    {
        Category = 46;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269932);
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
        for (int i = 0; i < Slots.Length; i++ )
        {
            Slots[i] = 0;
        }
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Buttons.Add(this);
        GameState.currentScene.Cannons.Add(this);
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
            Caption = ResourceStrings.GetString(1092269892);
            Variant = 31;
            TextColor = Color.Black;
            // These fields are set before base.OnStart runs with caller 0.
            base.OnStart(0, true);
        }
    }
    public override void OnEnter(int caller, bool reset)
    {
        if (caller == -1 || caller == 56)
        {
            if (GameUtilities.IsPadButtonReleased(1) && !MouseHelper.GetMouseVisible())
            {
                base.OnEnter(56, true);
            }
        }
        if (caller == -1 || caller == 7)
        {
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                // CopySecondary runs before the base handles code 7, and only when IsPressed is
                // already set.
                if (IsPressed)
                {
                    SecondarySettingsCopier.CopySecondary();
                }
                base.OnEnter(7, true);
            }
        }
        if (caller == -1 || caller == 53)
        {
            if (GameUtilities.IsPadButtonPressed(1))
            {
                base.OnEnter(53, true);
            }
        }
        if (caller == -1 || caller == 4)
        {
            if (GameUtilities.IsPadButtonPressed(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY))
            {
                base.OnEnter(4, true);
            }
        }
    }
    public override void OnCollide(int caller, bool reset)
    {
        if (caller == -1 || caller == 0)
        {
            // base.OnCollide runs first, so the FrameTimer values below replace any value the base
            // set this tick.
            base.OnCollide(0, true);
            if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092266806))
            {
                FrameTimer = 0f;
            }
            // These are two separate checks rather than an if/else, so when both conditions hold
            // FrameTimer ends at 2.
            if (!InputSettingsTracker.HasInputChanged())
            {
                FrameTimer = 2f;
            }
        }
    }
}
