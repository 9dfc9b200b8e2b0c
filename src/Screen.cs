using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;


/// <summary>
/// A screen is a single layer that has update and draw logic, and which
/// can be combined with other layers to build up a complex menu system.
/// </summary>
public abstract class Screen
{
    #region Properties


    /// <summary>
    /// Normally when one screen is brought up over the top of another,
    /// the first screen will transition off to make room for the new
    /// one. This indicates whether the screen is only a small popup,
    /// such that the screen that was active should stay visible.
    /// </summary>
    public bool IsPopup()
    {
        return isPopup;
    }

    protected void SetPopup(bool value)
    {
        isPopup = value;
    }

    bool isPopup;


    /// <summary>
    /// Gets the amount of time the transition should take when this
    /// screen is appearing.
    /// </summary>
    public TimeSpan TransitionOnTime()
    {
        return transitionOnTime;
    }

    protected void SetTransitionOnTime(TimeSpan value)
    {
        transitionOnTime = value;
    }

    TimeSpan transitionOnTime = TimeSpan.Zero;


    /// <summary>
    /// Gets the amount of time the transition should take when this
    /// screen is disappearing.
    /// </summary>
    public TimeSpan TransitionOffTime()
    {
        return transitionOffTime;
    }

    protected void SetTransitionOffTime(TimeSpan value)
    {
        transitionOffTime = value;
    }

    TimeSpan transitionOffTime = TimeSpan.Zero;


    /// <summary>
    /// Gets the current position of the screen transition, ranging
    /// from zero (totally visible) to 1 (completely hidden).
    /// </summary>
    public float TransitionPosition()
    {
        return transitionPosition;
    }

    protected void SetTransitionPosition(float value)
    {
        transitionPosition = value;
    }

    /// <summary>
    /// This starts at 1 (fully hidden), so a newly added screen fades in from invisible instead of
    /// appearing at once.
    /// </summary>
    float transitionPosition = 1;


    /// <summary>
    /// Gets the current alpha of the screen transition, ranging
    /// from 255 (totally visible) to 0 (completely hidden).
    /// </summary>
    public byte Alpha()
    {
        // Position 0 gives 255 and 1 gives 0. Position 0.5 gives 127 because the cast truncates
        // 127.5.
        return (byte)(255f - TransitionPosition() * 255f);
    }


    /// <summary>
    /// Gets the current screen transition state.
    /// </summary>
    public ScreenState State()
    {
        return screenState;
    }

    protected void SetState(ScreenState value)
    {
        screenState = value;
    }

    ScreenState screenState;


    /// <summary>
    /// There are two possible reasons why a screen might be transitioning
    /// off. It could be temporarily going away to make room for another
    /// screen that is on top of it, or it could be going away for good.
    /// This indicates whether the screen is exiting for real:
    /// if set, the screen will automatically remove itself as soon as the
    /// transition finishes.
    /// </summary>
    public bool IsExiting()
    {
        return isExiting;
    }

    protected internal void SetExiting(bool value)
    {
        isExiting = value;
    }

    bool isExiting;


    /// <summary>
    /// Checks whether this screen is active and can respond to user input.
    /// </summary>
    public bool IsActive()
    {
        // A screen that is still fading in already counts as active and receives input.
        // TransitionOff and Hidden never do.
        return !otherScreenHasFocus &&
               (screenState == ScreenState.TransitionOn ||
                screenState == ScreenState.Active);
    }

    bool otherScreenHasFocus;

    /// <summary>
    /// Gets the manager that this screen belongs to.
    /// </summary>
    public ComponentLogger ScreenManager()
    {
        return screenManager;
    }

    internal void SetScreenManager(ComponentLogger value)
    {
        screenManager = value;
    }

    ComponentLogger screenManager;


    /// <summary>
    /// Gets the index of the player who is currently controlling this screen,
    /// or null if it is accepting input from any player.
    /// </summary>
    public PlayerIndex? ControllingPlayer()
    {
        return controllingPlayer;
    }

    internal void SetControllingPlayer(PlayerIndex? value)
    {
        controllingPlayer = value;
    }

    PlayerIndex? controllingPlayer;
    #endregion

    #region Methods
    /// <summary>
    /// Allows the screen to create the hardware-dependent graphics resources
    /// when the screen is constructed and whenever the graphics device is
    /// reset, which can happen due to a device loss in Windows.
    /// </summary>
    public virtual void LoadContent() { }


    /// <summary>
    /// Unload content for the screen. This should free up everything
    /// allocated in the LoadContent method. Since the game can sometimes
    /// encounter a device loss and need to reset the graphics hardware,
    /// LoadContent can be called more than once in the life of a screen.
    /// </summary>
    public virtual void UnloadContent() { }

    /// <summary>
    /// This method updates the screen, taking into account whether another
    /// screen has the focus (otherScreenHasFocus), whether it is hidden
    /// (coveredByOtherScreen), or in the middle of a transition.
    /// </summary>
    /// <param name="gameTime">Provides a snapshot of timing values.</param>
    /// <param name="otherScreenHasFocus">Indicates whether another screen has the focus.</param>
    /// <param name="coveredByOtherScreen">Indicates whether the screen is covered by another.</param>
    public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        // This is stored before the state changes, so IsActive reflects this frame's focus.
        this.otherScreenHasFocus = otherScreenHasFocus;
        if (isExiting)
        {
            screenState = ScreenState.TransitionOff;
            // Removal happens on the first update in which the fade-off completes, not when Exit
            // is called.
            if (!UpdateTransition(gameTime, transitionOffTime, +1))
            {
                ScreenManager().RemoveScreen(this);
            }
        }
        else if (coveredByOtherScreen)
        {
            // A covered screen keeps fading out until its position reaches 1, then stays Hidden.
            // It is not removed.
            if (UpdateTransition(gameTime, transitionOffTime, +1))
            {
                screenState = ScreenState.TransitionOff;
            }
            else
            {
                screenState = ScreenState.Hidden;
            }
        }
        else
        {
            if (UpdateTransition(gameTime, transitionOnTime, -1))
            {
                screenState = ScreenState.TransitionOn;
            }
            else
            {
                screenState = ScreenState.Active;
            }
        }
    }

    /// <summary>
    /// Moves transitionPosition one step toward 0 (direction -1) or toward 1 (direction +1).
    /// Returns true while the transition is still running and false once it has reached its end.
    /// </summary>
    bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
    {
        float transitionDelta;
        // A zero duration means a full step of 1, so the transition finishes in one update and the
        // division below never divides by zero.
        if (time == TimeSpan.Zero)
        {
            transitionDelta = 1;
        }
        else
        {
            // This is the fraction of the whole transition covered this frame. For example, 16.7
            // ms elapsed over a 500 ms transition is about 0.033, which takes roughly 30 frames.
            transitionDelta = (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);
        }
        transitionPosition += transitionDelta * direction;
        if (((direction < 0) && (transitionPosition <= 0)) || ((direction > 0) && (transitionPosition >= 1)))
        {
            // Any overshoot is clamped so the position stays in the range 0 to 1 and Alpha stays
            // within the byte range.
            transitionPosition = MathHelper.Clamp(transitionPosition, 0, 1);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Allows the screen to handle user input. This is only called
    /// when the screen is active.
    /// </summary>
    /// <param name="input"></param>
    public virtual void HandleInput(InputState input) { }

    /// <summary>
    /// This is called when the screen should draw itself.
    /// </summary>
    /// <param name="gameTime"></param>
    public virtual void Draw(GameTime gameTime) { }

    #region Hiding and Exiting

    /// <summary>
    /// Tells the screen to go away. The screen will transition off and
    /// then notify the manager to remove it.
    /// </summary>
    public void Exit()
    {
        // With no fade-off time, the screen is removed at once. Otherwise the flag lets Update
        // play the fade before removal.
        if (TransitionOffTime() == TimeSpan.Zero)
        {
            ScreenManager().RemoveScreen(this);
        }
        else
        {
            isExiting = true;
        }
    }


    #endregion
    #endregion

    ~Screen()
    {
    }
}
