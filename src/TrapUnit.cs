/*
 * Menu button added to TileList, Lights and Cannons that selects itself and raises FlagNu on a
 * mouse release after a press. OnCreated copies the creation position and runs OnStart with -1
 * once the scene is loaded. OnStart sets RequiredMode, the caption and the variant, and centres X
 * before the base start. OnEnter forwards four controller and mouse cases to the base by id, and
 * OnCollide only forwards to the base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public sealed class TrapUnit : MenuButton2
{
    public TrapUnit(Vector2 position)
        : base(position)
    {

    }

    public TrapUnit(Vector2 position, int id)
        : base(position, id)
    {

    }

    public override void OnCreated()
    {
        Category = 24;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269596);
        SetFrame(7);
        SetFrameOverride(-1);
        Visible = false;
        FrameStep = 1f;
        X = Position.X;
        Y = Position.Y;
        // Radius and Deceleration take the creation X. The centring in OnStart changes X only, so
        // they keep that value.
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
        GameState.currentScene.Lights.Add(this);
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
            Caption = ResourceStrings.GetString(1092269079);
            Variant = 11;
            // Centres the button. For example, Width 1024 and sprite column 256 give X = 512
            // - 128 = 384.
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
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                // IsSelected and FlagNu change only when IsPressed is already set; otherwise event
                // 7 is forwarded alone.
                if (IsPressed)
                {
                    IsSelected = true;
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
