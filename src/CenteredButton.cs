/*
 * Menu button that registers in TileList, Crates and Cannons. On start it sets RequiredMode,
 * Variant 10 and a horizontally centered X before handing off to MenuButton2. Its OnEnter passes
 * caller codes 56, 7, 53 and 4 to the base when their pad-button and pointer conditions hold, and
 * sets no flags of its own. Each handler runs every branch for caller -1 and only the matching one
 * otherwise.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;
using System.Text;

/// <summary>
/// Button centered across the view, with Variant 10. It is registered in Crates and
/// Cannons.
/// </summary>
public sealed class CenteredButton : MenuButton2
{
    public CenteredButton(Vector2 pos)
        : base(pos)
    {
    }
    public CenteredButton(Vector2 pos, int id)
        : base(pos, id)
    {

    }
    public override void OnCreated()
    {
        Category = 21;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269847);
        SetFrame(13);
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
        GameState.currentScene.Crates.Add(this);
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
            // RequiredMode is set here and in CenteredPanel, but not by ActionButton, MenuButton
            // or StartButton.
            RequiredMode = true;
            Caption = ResourceStrings.GetString(1092269811);
            Variant = 10;
            // X = Width/2 − spriteWidth/2, so 1280 and 200 give 540. This must be set before
            // base.OnStart.
            X = GameState.currentScene.Width / 2 - GetSpriteColumn() / 2;
            base.OnStart(0, true);
        }
    }
    public override void OnEnter(int caller, bool reset)
    {
        if (caller == -1 || caller == 56)
        {
            // Code 56 forwards on a pad release while the mouse is hidden, whatever the pointer
            // position.
            if (GameUtilities.IsPadButtonReleased(1) && !MouseHelper.GetMouseVisible())
            {
                base.OnEnter(56, true);
            }
        }
        if (caller == -1 || caller == 7)
        {
            // Code 7 needs the release, a visible mouse and the pointer inside the button, all at
            // once.
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                base.OnEnter(7, true);
            }
        }
        if (caller == -1 || caller == 53)
        {
            // Code 53 forwards on any press; code 4 below adds the hit test.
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
        // Collide does nothing beyond the base handling for code 0.
        if (caller == -1 || caller == 0)
        {
            base.OnCollide(0, true);
        }
    }
}
