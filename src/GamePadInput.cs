/*
 * Answers per-player gamepad queries from two shared arrays of XNA GamePadState snapshots, one for
 * the current frame and one for the frame before. LoadStates is the only code here that assigns
 * both arrays, so it must run before any query, or the query throws a NullReferenceException. Held
 * queries and the analog readers look only at the current snapshot. Pressed and Released queries
 * compare the same control across the two snapshots to detect an edge. Vibrate bypasses the stored
 * snapshots and drives the motors directly through GamePad.SetVibration.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

public static class GamePadInput
{
    /// <summary>
    /// Snapshots for the frame being processed, indexed by the playerIndex every query takes; an
    /// index outside the array throws IndexOutOfRangeException rather than returning false.
    /// </summary>
    public static GamePadState[] CurrentStates;

    /// <summary>
    /// Snapshots from the frame before, read only by the Pressed and Released queries; if this
    /// references the same array as CurrentStates, no control can be down now and up before, so
    /// every Pressed and Released query returns false.
    /// </summary>
    public static GamePadState[] PreviousStates;

    /// <summary>
    /// Convert.ToBoolean maps the ButtonState enum through its underlying value, so Pressed yields
    /// true and Released yields false; Held stays true on every frame the direction is down.
    /// </summary>
    public static bool IsDPadDownHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(
                GamePadInput.CurrentStates[playerIndex].DPad.Down);
    }

    public static bool IsDPadDownPressed(int playerIndex)
    {
        // Rising edge, true only on the first frame the direction is down: previous Released and
        // current Pressed gives true, and on the next frame both are Pressed, so the result drops
        // back to false.
        GamePadDPad dpad = GamePadInput.CurrentStates[playerIndex].DPad;
        // The previous snapshot is consulted only when the current one is down, so the result
        // equals current down and previous not down.
        if (System.Convert.ToBoolean(dpad.Down))
        {
            return
                !System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].DPad.Down);
        }
        return
            false;
    }

    public static bool IsDPadDownReleased(int playerIndex)
    {
        // Falling edge, the mirror of IsDPadDownPressed: true only when the direction was down in
        // the previous snapshot and is up now; a direction that is never pressed returns false on
        // every frame.
        GamePadDPad dpad = GamePadInput.CurrentStates[playerIndex].DPad;
        if (!System.Convert.ToBoolean(dpad.Down))
        {
            return
                System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].DPad.Down);
        }
        return
            false;
    }

    /// <summary>
    /// Each direction is a separate ButtonState read on its own, so a diagonal on the pad reports
    /// two Held directions at once.
    /// </summary>
    public static bool IsDPadLeftHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(
                GamePadInput.CurrentStates[playerIndex].DPad.Left);
    }

    /// <summary>
    /// A press and release that both fall between two LoadStates calls leave both snapshots
    /// Released, so this edge test never sees them.
    /// </summary>
    public static bool IsDPadLeftPressed(int playerIndex)
    {
        GamePadDPad dpad = GamePadInput.CurrentStates[playerIndex].DPad;
        if (System.Convert.ToBoolean(dpad.Left))
        {
            return
                !System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].DPad.Left);
        }
        return
            false;
    }

    /// <summary>
    /// Returns true for one frame after the left direction lifts, provided LoadStates advances both
    /// arrays once per frame.
    /// </summary>
    public static bool IsDPadLeftReleased(int playerIndex)
    {
        GamePadDPad dpad = GamePadInput.CurrentStates[playerIndex].DPad;
        if (!System.Convert.ToBoolean(dpad.Left))
        {
            return
                System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].DPad.Left);
        }
        return
            false;
    }

    public static bool IsDPadRightHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(
                GamePadInput.CurrentStates[playerIndex].DPad.Right);
    }

    /// <summary>
    /// Holding right across frames gives true on the first frame only; use IsDPadRightHeld for a
    /// result that stays true while held.
    /// </summary>
    public static bool IsDPadRightPressed(int playerIndex)
    {
        GamePadDPad dpad = GamePadInput.CurrentStates[playerIndex].DPad;
        if (System.Convert.ToBoolean(dpad.Right))
        {
            return
                !System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].DPad.Right);
        }
        return
            false;
    }

    public static bool IsDPadRightReleased(int playerIndex)
    {
        GamePadDPad dpad = GamePadInput.CurrentStates[playerIndex].DPad;
        if (!System.Convert.ToBoolean(dpad.Right))
        {
            return
                System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].DPad.Right);
        }
        return
            false;
    }

    public static bool IsDPadUpHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(GamePadInput.CurrentStates[playerIndex].DPad.Up);
    }

    public static bool IsDPadUpPressed(int playerIndex)
    {
        GamePadDPad dpad = GamePadInput.CurrentStates[playerIndex].DPad;
        if (System.Convert.ToBoolean(dpad.Up))
        {
            return
                !System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].DPad.Up);
        }
        return
            false;
    }

    /// <summary>
    /// Pressed and Released can never both be true for the same control in one frame, because they
    /// require opposite current states.
    /// </summary>
    public static bool IsDPadUpReleased(int playerIndex)
    {
        GamePadDPad dpad = GamePadInput.CurrentStates[playerIndex].DPad;
        if (!System.Convert.ToBoolean(dpad.Up))
        {
            return
                System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].DPad.Up);
        }
        return
            false;
    }

    /// <summary>
    /// IsConnected is already a bool, so the conversion returns it unchanged; none of the other
    /// queries check it, and they read whatever the stored snapshot holds for an unconnected pad.
    /// </summary>
    public static bool IsConnected(int playerIndex)
    {
        return
            System.Convert.ToBoolean(
                GamePadInput.CurrentStates[playerIndex].IsConnected);
    }

    public static bool IsAHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(GamePadInput.CurrentStates[playerIndex].Buttons.A);
    }

    public static bool IsAPressed(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (System.Convert.ToBoolean(buttons.A))
        {
            return
                !System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].Buttons.A);
        }
        return
            false;
    }

    public static bool IsAReleased(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (!System.Convert.ToBoolean(buttons.A))
        {
            return
                System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].Buttons.A);
        }
        return
            false;
    }

    public static bool IsBHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(GamePadInput.CurrentStates[playerIndex].Buttons.B);
    }

    /// <summary>
    /// Acting on this rather than IsBHeld gives one response per press instead of one per frame the
    /// button stays down.
    /// </summary>
    public static bool IsBPressed(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (System.Convert.ToBoolean(buttons.B))
        {
            return
                !System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].Buttons.B);
        }
        return
            false;
    }

    public static bool IsBReleased(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (!System.Convert.ToBoolean(buttons.B))
        {
            return
                System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].Buttons.B);
        }
        return
            false;
    }

    public static bool IsBackHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(
                GamePadInput.CurrentStates[playerIndex].Buttons.Back);
    }

    public static bool IsBackPressed(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (System.Convert.ToBoolean(buttons.Back))
        {
            return
                !System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].Buttons.Back);
        }
        return
            false;
    }

    /// <summary>
    /// Only the two stored snapshots matter here, so a button that was already down when the first
    /// snapshot was taken still reports Released on the frame it lifts.
    /// </summary>
    public static bool IsBackReleased(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (!System.Convert.ToBoolean(buttons.Back))
        {
            return
                System.Convert.ToBoolean(
                    GamePadInput.PreviousStates[playerIndex].Buttons.Back);
        }
        return
            false;
    }

    public static bool IsBigButtonHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(
                GamePadInput.CurrentStates[playerIndex].Buttons.BigButton);
    }

    public static bool IsBigButtonPressed(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (System.Convert.ToBoolean(buttons.BigButton))
        {
            return
                !System.Convert.ToBoolean(
                    GamePadInput.PreviousStates[playerIndex].Buttons.BigButton);
        }
        return
            false;
    }

    public static bool IsBigButtonReleased(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (!System.Convert.ToBoolean(buttons.BigButton))
        {
            return
                System.Convert.ToBoolean(
                    GamePadInput.PreviousStates[playerIndex].Buttons.BigButton);
        }
        return
            false;
    }

    public static bool IsLeftShoulderHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(
                GamePadInput.CurrentStates[playerIndex].Buttons.LeftShoulder);
    }

    public static bool IsLeftShoulderPressed(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (System.Convert.ToBoolean(buttons.LeftShoulder))
        {
            return
                !System.Convert.ToBoolean(
                    GamePadInput.PreviousStates[playerIndex].Buttons.LeftShoulder);
        }
        return
            false;
    }

    public static bool IsLeftShoulderReleased(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (!System.Convert.ToBoolean(buttons.LeftShoulder))
        {
            return
                System.Convert.ToBoolean(
                    GamePadInput.PreviousStates[playerIndex].Buttons.LeftShoulder);
        }
        return
            false;
    }

    public static bool IsRightShoulderHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(
                GamePadInput.CurrentStates[playerIndex].Buttons.RightShoulder);
    }

    /// <summary>
    /// Three frames with RightShoulder Released, Pressed, Pressed give Pressed results of false,
    /// true, false for the second and third frames' comparisons, in order: true, then false.
    /// </summary>
    public static bool IsRightShoulderPressed(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (System.Convert.ToBoolean(buttons.RightShoulder))
        {
            return
                !System.Convert.ToBoolean(
                    GamePadInput.PreviousStates[playerIndex].Buttons.RightShoulder);
        }
        return
            false;
    }

    /// <summary>
    /// With the previous snapshot Pressed and the current one Released this returns true; on the
    /// following frame, with both Released, it returns false.
    /// </summary>
    public static bool IsRightShoulderReleased(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (!System.Convert.ToBoolean(buttons.RightShoulder))
        {
            return
                System.Convert.ToBoolean(
                    GamePadInput.PreviousStates[playerIndex].Buttons.RightShoulder);
        }
        return
            false;
    }

    public static bool IsStartHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(GamePadInput.CurrentStates[playerIndex].Buttons.Start);
    }

    public static bool IsStartPressed(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (System.Convert.ToBoolean(buttons.Start))
        {
            return
                !System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].Buttons.Start);
        }
        return
            false;
    }

    public static bool IsStartReleased(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (!System.Convert.ToBoolean(buttons.Start))
        {
            return
                System.Convert.ToBoolean(
                    GamePadInput.PreviousStates[playerIndex].Buttons.Start);
        }
        return
            false;
    }

    public static bool IsXHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(GamePadInput.CurrentStates[playerIndex].Buttons.X);
    }

    public static bool IsXPressed(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (System.Convert.ToBoolean(buttons.X))
        {
            return
                !System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].Buttons.X);
        }
        return
            false;
    }

    public static bool IsXReleased(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (!System.Convert.ToBoolean(buttons.X))
        {
            return
                System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].Buttons.X);
        }
        return
            false;
    }

    public static bool IsYHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(GamePadInput.CurrentStates[playerIndex].Buttons.Y);
    }

    public static bool IsYPressed(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (System.Convert.ToBoolean(buttons.Y))
        {
            return
                !System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].Buttons.Y);
        }
        return
            false;
    }

    public static bool IsYReleased(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (!System.Convert.ToBoolean(buttons.Y))
        {
            return
                System.Convert.ToBoolean(GamePadInput.PreviousStates[playerIndex].Buttons.Y);
        }
        return
            false;
    }

    /// <summary>
    /// Raw analog value from the current snapshot only, with no previous-frame comparison; XNA
    /// reports stick axes from -1 to 1.
    /// </summary>
    public static float LeftThumbStickX(int playerIndex)
    {
        return GamePadInput.CurrentStates[playerIndex].ThumbSticks.Left.X;
    }

    /// <summary>
    /// XNA's positive Y points up, while screen coordinates grow downward, so moving a sprite by
    /// this value without negating it moves it the wrong way vertically.
    /// </summary>
    public static float LeftThumbStickY(int playerIndex)
    {
        return GamePadInput.CurrentStates[playerIndex].ThumbSticks.Left.Y;
    }

    /// <summary>
    /// LeftStick is the click made by pushing the stick in, a digital button separate from the X
    /// and Y axes above.
    /// </summary>
    public static bool IsLeftStickHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(
                GamePadInput.CurrentStates[playerIndex].Buttons.LeftStick);
    }

    /// <summary>
    /// A click counts only on its first frame, and tilting the stick has no effect on this result.
    /// </summary>
    public static bool IsLeftStickPressed(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (System.Convert.ToBoolean(buttons.LeftStick))
        {
            return
                !System.Convert.ToBoolean(
                    GamePadInput.PreviousStates[playerIndex].Buttons.LeftStick);
        }
        return
            false;
    }

    public static bool IsLeftStickReleased(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (!System.Convert.ToBoolean(buttons.LeftStick))
        {
            return
                System.Convert.ToBoolean(
                    GamePadInput.PreviousStates[playerIndex].Buttons.LeftStick);
        }
        return
            false;
    }

    /// <summary>
    /// Same -1 to 1 range as the left stick; no dead zone is applied in this method, so any
    /// filtering is only what the stored snapshot already carries.
    /// </summary>
    public static float RightThumbStickX(int playerIndex)
    {
        return GamePadInput.CurrentStates[playerIndex].ThumbSticks.Right.X;
    }

    public static float RightThumbStickY(int playerIndex)
    {
        return GamePadInput.CurrentStates[playerIndex].ThumbSticks.Right.Y;
    }

    public static bool IsRightStickHeld(int playerIndex)
    {
        return
            System.Convert.ToBoolean(
                GamePadInput.CurrentStates[playerIndex].Buttons.RightStick);
    }

    public static bool IsRightStickPressed(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (System.Convert.ToBoolean(buttons.RightStick))
        {
            return
                !System.Convert.ToBoolean(
                    GamePadInput.PreviousStates[playerIndex].Buttons.RightStick);
        }
        return
            false;
    }

    public static bool IsRightStickReleased(int playerIndex)
    {
        GamePadButtons buttons = GamePadInput.CurrentStates[playerIndex].Buttons;
        if (!System.Convert.ToBoolean(buttons.RightStick))
        {
            return
                System.Convert.ToBoolean(
                    GamePadInput.PreviousStates[playerIndex].Buttons.RightStick);
        }
        return
            false;
    }

    /// <summary>
    /// Trigger pull runs from 0 when released to 1 when fully pulled; there is no Pressed or
    /// Released edge test for triggers here.
    /// </summary>
    public static float LeftTrigger(int playerIndex)
    {
        return GamePadInput.CurrentStates[playerIndex].Triggers.Left;
    }

    public static float RightTrigger(int playerIndex)
    {
        return GamePadInput.CurrentStates[playerIndex].Triggers.Right;
    }

    /// <summary>
    /// Casts playerIndex straight to PlayerIndex, so 0 addresses PlayerIndex.One, matching the
    /// array index the queries use; the motor speeds pass to XNA unchanged, where 0 stops a motor
    /// and 1 is full strength.
    /// </summary>
    public static void Vibrate(int playerIndex, float leftMotor, float rightMotor)
    {
        GamePad.SetVibration((PlayerIndex)playerIndex, leftMotor, rightMotor);
    }

    /// <summary>
    /// Call once per frame before any query: replaces both array references with the ones
    /// inputState exposes, so Pressed and Released compare its previous pads with its current pads;
    /// no elements are copied.
    /// </summary>
    public static void LoadStates(InputState inputState)
    {
        GamePadInput.CurrentStates = inputState.CurrentPads;
        GamePadInput.PreviousStates = inputState.PreviousPads;
    }
}
