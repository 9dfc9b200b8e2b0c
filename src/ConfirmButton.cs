/*
 * A menu button that registers itself in the current scene's TileList, Platformers and Cannons
 * lists when created, and places itself at once through OnStart if the scene is already loaded.
 * OnStart places the first entry of Platformers near the bottom of the scene. OnEnter passes
 * pad-button and pointer events on to the base class, and sets GameSettings.IsPending on a pointer
 * release over a pressed, animated button. OnCollide keeps the button animated only while the
 * first platform shows a non-empty list and the game is not paused.
 */
using Microsoft.Xna.Framework;

public sealed class ConfirmButton : MenuButton2
{
    public ConfirmButton(Vector2 pos)
        : base(pos)
    {
    }
    public ConfirmButton(Vector2 pos, int id)
        : base(pos, id)
    {
    }
    public override void OnCreated()
    {
        Category = 45;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269329);

        SetFrame(14);

        SetFrameOverride(-1);


        Visible = false;

        FrameStep = 1f;

        // X and Y start from Position, and the two pairs after them copy those values as they
        // stand.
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
            Slots[i] = 0;
        }

        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Platformers.Add(this);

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
            IsStatic = true;

            // Positions the first registered confirm button using its own width, so Platformers
            // must have at least one entry.
            GameState.currentScene.Platformers[0].X = GameState.currentScene.Width / 2 - GameState.currentScene.Platformers[0].GetSpriteColumn() / 2;
            GameState.currentScene.Platformers[0].Y = 668;



            base.OnStart(0, true);
        }
    }

    public override void OnEnter(int eventId, bool inherited)
    {



        // An id of -1 runs every branch of this handler in order, while a specific id runs only
        // its own branch; each branch forwards its id to the base with true.
        if (eventId == -1 || eventId == 56)
        {
            if (GameUtilities.IsPadButtonReleased(1) && !MouseHelper.GetMouseVisible())
            {
                base.OnEnter(56, true);
            }
        }

        if (eventId == -1 || eventId == 7)
        {
            // This branch runs only with the pointer shown and inside the button. IsPending is set
            // only when IsPressed and Animated both hold, but the base still receives id 7 either
            // way.
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                if (IsPressed && Animated)
                {
                    GameSettings.IsPending = true;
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
            // Unlike the id 7 branch, this press branch does not check whether the pointer is
            // shown.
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

            // Animated stays true only while Platforms[0] is in its ModeList mode, has at least
            // one entry and the game is not paused; every other case falls through to false.
            if (GameState.currentScene.Platforms[0].currentMode == GameState.currentScene.Platforms[0].ModeList && GameState.currentScene.Platforms[0].Entries.Count > 0 && GameSettings.IsPaused == false)
            {
                Animated = true;
                return;
            }

            Animated = false;


        }
    }
}
