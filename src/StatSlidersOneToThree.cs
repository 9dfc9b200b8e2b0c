/*
 * Three menu buttons that each change one value on Pickups[0]: FirstLetter, SecondLetter or
 * ThirdLetter. Each moves its value by one step when the pad button is released over the pressed
 * button with the pointer shown, wrapping at both ends to stay within 65 to 90. Each registers
 * itself in the current scene's TileList, in Cannons and in one list of its own, and places itself
 * on a fixed row through OnStart. They are animated only while Pickups[0] is in StateEditCode and
 * the subtitle text equals a resource string. Handlers run all branches for id -1 and only the
 * matching branch otherwise.
 */
using Microsoft.Xna.Framework;

/// <summary>
/// Steps ThirdLetter up, the counterpart of StatSliderFive, which steps the same value down.
/// </summary>
public sealed class StatSliderOne : MenuButton2
{
    public StatSliderOne(Vector2 pos)
        : base(pos)
    {
    }
    public StatSliderOne(Vector2 pos, int id)
        : base(pos, id)
    {
    }
    public override void OnCreated()
    {
        Category = 41;
        Priority = 0;
        Label = ResourceStrings.GetString(1092268570);

        SetFrame(14);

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
        GameState.currentScene.Pipes.Add(this);

        GameState.currentScene.Cannons.Add(this);

        // If the panel is already open, the button is placed at once. OnStart(-1) takes the
        // same branch as state 0.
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

            // For a width of 1280 and a sprite column of 64, X = 640 + 75 + 32 - 32 = 715: the
            // same X as StatSliderFive, but on row Y 463.
            X = GameState.currentScene.Width / 2 + 75 + GetSpriteColumn() / 2 - 32;
            Y = 463;

            base.OnStart(0, true);
        }
    }

    public override void OnEnter(int NewID, bool ShouldUpdateState)
    {



        if (NewID == -1 || NewID == 56)
        {
            // The release branch runs only when the button is not hovered, and forwards id 56 to
            // the base.
            if (GameUtilities.IsPadButtonReleased(1) && !IsHovered)
            {
                base.OnEnter(56, true);
            }
        }

        if (NewID == -1 || NewID == 7)
        {
            // The base gets id 7 whenever the pad button is released with the pointer shown and
            // inside the button. Only the letter change depends on IsPressed.
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {

                if (IsPressed)
                {
                    // 90 plus one gives 91, which is above 90, so the value wraps to 65; any value
                    // from 65 to 89 simply goes up by one.
                    GameState.currentScene.Pickups[0].ThirdLetter++;
                    if (GameState.currentScene.Pickups[0].ThirdLetter > 90)
                    {
                        GameState.currentScene.Pickups[0].ThirdLetter = 65;
                    }
                }


                base.OnEnter(7, true);

            }
        }

        if (NewID == -1 || NewID == 4)
        {
            // The press branch needs the pointer inside the button but, unlike id 7, does not
            // check that the pointer is shown.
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

            // Recomputed each time id 0 or -1 reaches this handler, so Animated follows the
            // current state of Pickups[0] and the subtitle.
            Animated = (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateEditCode && GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594));

        }
    }
}


/// <summary>
/// Steps FirstLetter down by one on a pointer release over the pressed button, wrapping from below
/// 65 back to 90.
/// </summary>
public sealed class StatSliderTwo : MenuButton2
{
    public StatSliderTwo(Vector2 pos)
        : base(pos)
    {
    }
    public StatSliderTwo(Vector2 pos, int id)
        : base(pos, id)
    {
    }
    public override void OnCreated()
    {
        Category = 36;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269544);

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
        GameState.currentScene.Shields.Add(this);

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

            // For a width of 1280 and a sprite column of 64, X = 640 - 75 + 32 - 32 = 565.
            // StatSliderTwo, StatSliderThree and StatSliderFive thus sit 75 apart at 565, 640 and
            // 715 on row Y 359.
            X = GameState.currentScene.Width / 2 - 75 + GetSpriteColumn() / 2 - 32;
            Y = 359;

            base.OnStart(0, true);

        }
    }

    public override void OnEnter(int NewID, bool ShouldUpdateState)
    {



        if (NewID == -1 || NewID == 56)
        {
            if (GameUtilities.IsPadButtonReleased(1) && !IsHovered)
            {
                base.OnEnter(56, true);
            }
        }

        if (NewID == -1 || NewID == 7)
        {
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                if (IsPressed)
                {
                    // 65 minus one gives 64, which is below 65, so the value wraps to 90.
                    GameState.currentScene.Pickups[0].FirstLetter--;
                    if (GameState.currentScene.Pickups[0].FirstLetter < 65)
                    {
                        GameState.currentScene.Pickups[0].FirstLetter = 90;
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

            Animated = (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateEditCode && GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594));
        }
    }
}

/// <summary>
/// Steps SecondLetter down, with the same wrap from below 65 to 90 as StatSliderTwo.
/// </summary>
public sealed class StatSliderThree : MenuButton2
{
    public StatSliderThree(Vector2 pos)
        : base(pos)
    {
    }
    public StatSliderThree(Vector2 pos, int id)
        : base(pos, id)
    {
    }
    public override void OnCreated()
    {
        Category = 37;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269500);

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
        GameState.currentScene.Wires.Add(this);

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

            // For the same width and column this gives X = 640 + 32 - 32 = 640, the middle of the
            // three buttons on row Y 359.
            X = GameState.currentScene.Width / 2 + GetSpriteColumn() / 2 - 32;
            Y = 359;


            base.OnStart(0, true);




        }
    }

    public override void OnEnter(int NewID, bool ShouldUpdateState)
    {



        if (NewID == -1 || NewID == 56)
        {
            if (GameUtilities.IsPadButtonReleased(1) && !IsHovered)
            {
                base.OnEnter(56, true);
            }
        }

        if (NewID == -1 || NewID == 7)
        {
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                if (IsPressed)
                {
                    // The value is decremented first and then wrapped, so 65 becomes 90. The base
                    // still gets id 7 when IsPressed is false.
                    GameState.currentScene.Pickups[0].SecondLetter--;
                    if (GameState.currentScene.Pickups[0].SecondLetter < 65)
                    {
                        GameState.currentScene.Pickups[0].SecondLetter = 90;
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

            Animated = (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateEditCode && GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594));
        }
    }
}
