/*
 * Menu button that fills in the standard object fields when created. It registers itself in the
 * scene's TileList, Animations and Cannons lists and passes start, enter and collide events to
 * MenuButton2 under fixed caller codes. Each handler runs every branch when caller is -1 and only
 * the matching branch otherwise. When the mouse is released over the button while IsPressed is
 * set, it raises GameSettings.FlagNu, and it also sets IsSelected when the first Platforms entry
 * is in its list mode.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;
using System.Text;

/// <summary>
/// Registered in Animations and Cannons. It uses the same Caption resource and Variant 11 as
/// CenteredPanel but keeps its placed X.
/// </summary>
public sealed class ActionButton : MenuButton2
{
    public ActionButton(Vector2 pos)
        : base(pos)
    {
    }
    public ActionButton(Vector2 pos, int id)
        : base(pos, id)
    {

    }
    public override void OnCreated()
    {
        Category = 26;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269792);
        SetFrame(7);
        SetFrameOverride(-1);
        Visible = false;
        FrameStep = 1f;
        // Radius, Weight, Deceleration and TurnRate all start as copies of the placed X and Y.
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
        GameState.currentScene.Animations.Add(this);
        GameState.currentScene.Cannons.Add(this);
        // OnStart and IsMoving are applied here only when the scene is already loaded.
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
            // Caption and Variant are assigned before base.OnStart(0, true) runs, and X is not
            // touched, so the placed X stays.
            Caption = ResourceStrings.GetString(1092269079);
            Variant = 11;
            base.OnStart(0, true);
        }
    }
    public override void OnEnter(int caller, bool reset)
    {
        if (caller == -1 || caller == 56)
        {
            // Code 56 forwards on a pad release while the mouse is hidden, with no hit test
            // against the pointer.
            if (GameUtilities.IsPadButtonReleased(1) && !MouseHelper.GetMouseVisible())
            {
                base.OnEnter(56, true);
            }
        }
        if (caller == -1 || caller == 7)
        {
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                if (IsPressed)
                {
                    // IsSelected is set only when Platforms[0] is in ModeList, but FlagNu is
                    // raised either way, and ScrollingCredits leaves its scene when it sees that
                    // flag.
                    if (GameState.currentScene.Platforms[0].currentMode == GameState.currentScene.Platforms[0].ModeList)
                    {
                        IsSelected = true;
                    }
                    GameSettings.FlagNu = true;
                }
                base.OnEnter(7, true);
            }
        }
        if (caller == -1 || caller == 53)
        {
            // Code 53 forwards on any press, with no hit test; code 4 below adds the
            // pointer-inside test.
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
            base.OnCollide(0, true);
        }
    }
}
