/*
 * Three menu buttons built the same way. Each registers itself in the current scene's TileList, in
 * Cannons and in one list of its own, and places itself through OnStart when the scene is already
 * loaded. StatSliderFour and StatSliderSix lower and raise Pickups[0].SelectedLevel while the pad
 * button is held with the pointer hidden, clamped to the GameSettings slider limits.
 * StatSliderFive steps Pickups[0].ThirdLetter down on a pointer release. Every event handler runs
 * all its branches for an id of -1 and only the matching branch otherwise.
 */
using Microsoft.Xna.Framework;

/// <summary>
/// Lowers the menu's SelectedLevel by one for each update while the pad button is held, and never
/// goes below GameSettings.SliderMinimum.
/// </summary>
public sealed class StatSliderFour : MenuButton2
{
    public StatSliderFour(Vector2 pos)
        : base(pos)
    {
    }
    public StatSliderFour(Vector2 pos, int id)
        : base(pos, id)
    {
    }
    public override void OnCreated()
    {
        Category = 42;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269412);

        SetFrame(17);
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
        GameState.currentScene.Ramps.Add(this);

        GameState.currentScene.Cannons.Add(this);

        if (GameState.currentScene.IsLoaded)
        {
            // An id of -1 takes the same placement branch as id 0.
            OnStart(-1, false);
            IsMoving = true;
        }


    }


    public override void OnStart(int NewID, bool ShouldUpdateState)
    {
        if (NewID == -1 || NewID == 0)
        {
            IsStatic = true;

            // For a scene width of 1280 this gives X = 640 - 150 = 490, to the left of
            // StatSliderSix at 749 on the same row Y 407.
            X = GameState.currentScene.Width / 2 - 150;
            Y = 407;

            base.OnStart(0, true);

            // Animated is true only when Pickups[0] is in StateMenu and either the footer text
            // equals the resource string or time-attack timing is off. OnCollide recomputes the
            // same test.
            Animated = (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateMenu && (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581) || GameSettings.TimeAttackTimeEnabled == false));

        }
    }

    public override void OnEnter(int NewID, bool ShouldUpdateState)
    {



        if (NewID == -1 || NewID == 56)
        {
            if (GameUtilities.IsPadButtonReleased(1) && !MouseHelper.GetMouseVisible())
            {
                base.OnEnter(56, true);

            }
        }

        if (NewID == -1 || NewID == 53)
        {
            if (GameUtilities.IsPadButtonPressed(1))
            {
                base.OnEnter(53, true);

            }
        }

        if (NewID == -1 || NewID == 50)
        {
            // Id 50 acts on every call while the button is held, not only on press or release. It
            // needs the pointer hidden and the button both touched and pressed. Unlike the other
            // branches, it does not call the base handler.
            if (GameUtilities.IsPadButtonDown(1) && !MouseHelper.GetMouseVisible() && IsTouched && IsPressed)
            {
                GameState.currentScene.Pickups[0].SelectedLevel--;

                // The clamp runs after the decrement: at SliderMinimum the value drops by one and
                // is set straight back, so holding the button at the bottom leaves it unchanged.
                if (GameState.currentScene.Pickups[0].SelectedLevel < GameSettings.SliderMinimum)
                {
                    GameState.currentScene.Pickups[0].SelectedLevel = GameSettings.SliderMinimum;
                }

            }
        }

    }

    public override void OnCollide(int NewID, bool ShouldUpdateState)
    {
        if (NewID == -1 || NewID == 0)
        {
            base.OnCollide(0, true);
            Animated = (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateMenu && (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581) || GameSettings.TimeAttackTimeEnabled == false));
        }
    }
}

/// <summary>
/// Steps Pickups[0].ThirdLetter down by one on a pointer release over the pressed button, wrapping
/// from below 65 back to 90.
/// </summary>
public sealed class StatSliderFive : MenuButton2
{
    public StatSliderFive(Vector2 pos)
        : base(pos)
    {
    }
    public StatSliderFive(Vector2 pos, int id)
        : base(pos, id)
    {
    }
    public override void OnCreated()
    {
        Category = 38;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269456);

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

        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i] = 0;
        }

        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Tokens.Add(this);

        GameState.currentScene.Cannons.Add(this);

        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }


    }


    public override void OnStart(int NewID, bool ShouldUpdateState)
    {
        if (NewID == -1 || NewID == 0)
        {
            IsStatic = true;

            // For a width of 1280 and a sprite column of 64, X = 640 + 75 + 32 - 32 = 715.
            // StatSliderOne uses the same X one row lower, at Y 463.
            X = GameState.currentScene.Width / 2 + 75 + GetSpriteColumn() / 2 - 32;
            Y = 359;

            base.OnStart(0, true);

        }
    }

    public override void OnEnter(int NewID, bool ShouldUpdateState)
    {



        if (NewID == -1 || NewID == 56)
        {
            // The release branch here checks IsHovered, whereas StatSliderFour and StatSliderSix
            // check that the pointer is hidden.
            if (GameUtilities.IsPadButtonReleased(1) && !IsHovered)
            {
                base.OnEnter(56, true);
            }
        }


        if (NewID == -1 || NewID == 7)
        {
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                // The wrap is checked after the decrement: 65 becomes 64, which is below 65, so it
                // is set to 90. The base still receives id 7 when IsPressed is false.
                if (IsPressed)
                {
                    GameState.currentScene.Pickups[0].ThirdLetter--;
                    if (GameState.currentScene.Pickups[0].ThirdLetter < 65)
                    {
                        GameState.currentScene.Pickups[0].ThirdLetter = 90;
                    }
                }
                base.OnEnter(7, true);

            }
        }

        if (NewID == -1 || NewID == 4)
        {
            if (GameUtilities.IsPadButtonPressed(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY))
            {
                base.OnEnter(4, true);
            }
        }

    }

    public override void OnCollide(int NewID, bool ShouldUpdateState)
    {
        if (NewID == -1 || NewID == 0)
        {
            base.OnCollide(0, true);

            // Animated only when Pickups[0].CurrentState equals StateEditCode and the subtitle
            // text equals the resource string. This is a different test from the one
            // StatSliderFour and StatSliderSix use.
            Animated = (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateEditCode && GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594));
        }
    }
}

/// <summary>
/// Raises the menu's SelectedLevel by one for each update while the pad button is held, and never
/// goes above GameSettings.SliderMaximum.
/// </summary>
public sealed class StatSliderSix : MenuButton2
{
    public StatSliderSix(Vector2 pos)
        : base(pos)
    {
    }
    public StatSliderSix(Vector2 pos, int id)
        : base(pos, id)
    {
    }
    public override void OnCreated()
    {
        Category = 43;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269375);

        SetFrame(18);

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
            Slots[i] = 0;
        }

        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Stairs.Add(this);

        GameState.currentScene.Cannons.Add(this);

        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }


    }


    public override void OnStart(int NewID, bool ShouldUpdateState)
    {
        if (NewID == -1 || NewID == 0)
        {
            IsStatic = true;

            // For a width of 1280, X = 640 + 125 - 16 = 749, on the same row Y 407 as
            // StatSliderFour.
            X = GameState.currentScene.Width / 2 + 125 - 16;
            Y = 407;


            base.OnStart(0, true);

            Animated = (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateMenu && (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581) || GameSettings.TimeAttackTimeEnabled == false));

        }
    }

    public override void OnEnter(int NewID, bool ShouldUpdateState)
    {



        if (NewID == -1 || NewID == 56)
        {
            if (GameUtilities.IsPadButtonReleased(1) && !MouseHelper.GetMouseVisible())
            {
                base.OnEnter(56, true);
            }
        }

        if (NewID == -1 || NewID == 53)
        {
            if (GameUtilities.IsPadButtonPressed(1))
            {
                base.OnEnter(53, true);

            }

        }

        if (NewID == -1 || NewID == 50)
        {
            // Mirrors StatSliderFour's id 50 branch, with the same conditions, but raises the
            // value instead of lowering it.
            if (GameUtilities.IsPadButtonDown(1) && !MouseHelper.GetMouseVisible() && IsTouched && IsPressed)
            {
                GameState.currentScene.Pickups[0].SelectedLevel++;

                // At SliderMaximum the increment takes the value one above it and this check sets
                // it back, so holding the button at the top leaves it unchanged.
                if (GameState.currentScene.Pickups[0].SelectedLevel > GameSettings.SliderMaximum)
                {
                    GameState.currentScene.Pickups[0].SelectedLevel = GameSettings.SliderMaximum;
                }

            }
        }

    }

    public override void OnCollide(int NewID, bool ShouldUpdateState)
    {
        if (NewID == -1 || NewID == 0)
        {
            base.OnCollide(0, true);
            Animated = (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateMenu && (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581) || GameSettings.TimeAttackTimeEnabled == false));
        }
    }
}
