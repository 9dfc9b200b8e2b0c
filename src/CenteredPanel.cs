/*
 * Centered menu panel registered in TileList, Springs and Cannons. On start it sets RequiredMode,
 * the same Caption resource and Variant 11 as ActionButton, and centers X before calling
 * MenuButton2.OnStart. Its hidden-mouse release path is stricter than in the other buttons,
 * because it also needs IsTouched and IsPressed. A mouse release over it while pressed sets
 * IsSelected, raises GameSettings.FlagNu and clears IsPressed before the base sees code 7.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;
using System.Text;

/// <summary>
/// Panel centered across the view. It is registered in Springs and Cannons.
/// </summary>
public sealed class CenteredPanel : MenuButton2
{
    public CenteredPanel(Vector2 pos)
        : base(pos)
    {
    }
    public CenteredPanel(Vector2 pos, int id)
        : base(pos, id)
    {

    }
    public override void OnCreated()
    {
        Category = 22;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269880);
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
        for (int i = 0; i < Slots.Length; i++ )
        {
            Slots[i] = 0;
        }
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Springs.Add(this);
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
            RequiredMode = true;
            Caption = ResourceStrings.GetString(1092269079);
            Variant = 11;
            // Centering uses X = Width/2 − spriteWidth/2, for example 1280/2 − 200/2 = 540.
            // This is set before base.OnStart.
            X = GameState.currentScene.Width / 2 - GetSpriteColumn() / 2;
            base.OnStart(0, true);
        }
    }
    public override void OnEnter(int caller, bool reset)
    {
        if (caller == -1 || caller == 56)
        {
            // Unlike ActionButton, CenteredButton, MenuButton and StartButton, this pad path also
            // requires IsTouched and IsPressed.
            if (GameUtilities.IsPadButtonReleased(1) && !MouseHelper.GetMouseVisible() && IsTouched && IsPressed)
            {
                base.OnEnter(56, true);
            }
        }
        if (caller == -1 || caller == 7)
        {
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                // IsPressed is cleared before base.OnEnter(7, true), so the base receives the
                // event with the pressed state already reset.
                if (IsPressed)
                {
                    IsSelected = true;
                    // ScrollingCredits switches to scene index 1 as soon as it sees FlagNu.
                    GameSettings.FlagNu = true;
                    IsPressed = false;
                }
                base.OnEnter(7, true);
            }
        }
        if (caller == -1 || caller == 53)
        {
            // Code 53 forwards on any press, with no hit test or pressed-state check.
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
