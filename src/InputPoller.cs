/*
 * Turns keyboard, mouse and gamepad state into flags on GameSettings that hold for one UpdateInput
 * call, and throttles held directions with repeat counters. UpdateInput clears the flags, then
 * runs PollKeyboard or PollGamepad depending on which of two resource strings LocalizedSubtitle
 * equals. InputTimers.UpdateTimers advances the counters and accumulators that the polls compare
 * against and zero on each fire, so repeat timing depends on it running between polls. Small
 * helpers share the file: a held-letter scan, an ordinal suffixer, an eleven-slot high-score
 * insert, a flag-gated PlaySound call and a keyed byte transform.
 */
using System;
using Microsoft.Xna.Framework.Input;
public static class InputPoller
{
    public static void UpdateInput(bool All)
    {
        // Clearing first means each flag reflects only this call; if LocalizedSubtitle matches
        // neither string, nothing is polled and every flag stays false. IsEnabled and
        // SelectedIndex are left alone because they carry over between calls.
        GameSettings.IsRunning = false;
        GameSettings.IsPending = false;
        GameSettings.FlagKappa = false;
        GameSettings.FlagLambda = false;
        GameSettings.FlagMu = false;
        GameSettings.FlagNu = false;
        GameSettings.FlagXi = false;
        GameSettings.FlagOmicron = false;
        GameSettings.FlagPi = false;
        GameSettings.FlagRho = false;

        if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
            PollKeyboard();

        // The else below pairs with if (All == true), so both pad branches run only when this
        // second string matches.
        if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092266806))
            if(All==true)
            {
                // Polls pads 1 to 4 and stops at the first one PollGamepad reports as
                // selected, so later pads are not read on that call.
                for (int Gamepad = 1; Gamepad <= 4; Gamepad++)
                    if (PollGamepad(Gamepad) == true)
                        return;
            }
            else
            PollGamepad(GameSettings.SelectedIndex);
    }

    /// <summary>
    /// A direction fires when IsKeyHeld is true, or when IsKeyPressed is true and its counter plus
    /// accumulator exceeds DelayTwo. A fire zeroes the counter but not the accumulator, so repeats
    /// come faster the longer a key stays pressed.
    /// </summary>
    private static void PollKeyboard()
    {
        if (GameSettings.IsLocked == false)
        {
            // Worked example with DelayTwo taken as 10, counting UpdateKeyboardTimers calls while
            // the key stays pressed and starting from a fire with AccumulatorOne at 0: the next
            // repeat needs 10 calls (10 + 1.0 > 10), then 9 (9 + 1.9), then 8 (8 + 2.7).
            if (GameUtilities.IsKeyHeld((int)Keys.Up) || (GameUtilities.IsKeyPressed((int)Keys.Up) && GameSettings.DelayThree + GameSettings.AccumulatorOne > GameSettings.DelayTwo))
            {
                GameSettings.IsRunning = true; GameSettings.DelayThree = 0;
            }
        }
        // Up and Down share DelayThree. If Up fired just above, the counter is 0, so Down can fire
        // in the same call only through IsKeyHeld or an AccumulatorOne already above DelayTwo.
        if (GameSettings.IsLocked == false)
        {
            if (GameUtilities.IsKeyHeld((int)Keys.Down) || (GameUtilities.IsKeyPressed((int)Keys.Down) && GameSettings.DelayThree + GameSettings.AccumulatorOne > GameSettings.DelayTwo))
            {
                GameSettings.DelayThree = 0;
                GameSettings.IsPending = true;
            }
        }
        if (GameSettings.IsLocked == false)
        {
            if (GameUtilities.IsKeyHeld((int)Keys.Left) || (GameUtilities.IsKeyPressed((int)Keys.Left) && GameSettings.DelayFour + GameSettings.AccumulatorTwo > GameSettings.DelayTwo))
            {
                GameSettings.DelayFour = 0;
                GameSettings.FlagKappa = true;
            }
        }
        if (GameSettings.IsLocked == false)
        {
            if (GameUtilities.IsKeyHeld((int)Keys.Right) || (GameUtilities.IsKeyPressed((int)Keys.Right) && GameSettings.DelayFour + GameSettings.AccumulatorTwo > GameSettings.DelayTwo))
            {
                GameSettings.DelayFour = 0;
                GameSettings.FlagLambda = true;
            }
        }

        // The letter-key alternatives share the arrow keys' timers and flags. On scene 2 they
        // count only when CurrentState and StateEditCode of Pickups[0] differ.
        if (MouseHelper.GetCurrentSceneIndex() != 2 || GameState.currentScene.Pickups[ 0 ].CurrentState != GameState.currentScene.Pickups[ 0 ].StateEditCode)
        {
        if (GameSettings.IsLocked == false)
            {
                if (GameUtilities.IsKeyHeld(GameUtilities.GetCharCode(ResourceStrings.GetString(1092266792))) || (GameUtilities.IsKeyPressed(GameUtilities.GetCharCode(ResourceStrings.GetString(1092266792))) && GameSettings.DelayThree + GameSettings.AccumulatorOne > GameSettings.DelayTwo))
                {
                    GameSettings.IsRunning = true;
                    GameSettings.DelayThree = 0;
                }
            }
        if (GameSettings.IsLocked == false)
            {
                if (GameUtilities.IsKeyHeld(GameUtilities.GetCharCode(ResourceStrings.GetString(1092266784))) || (GameUtilities.IsKeyPressed(GameUtilities.GetCharCode(ResourceStrings.GetString(1092266784))) && GameSettings.DelayThree + GameSettings.AccumulatorOne > GameSettings.DelayTwo))
                {
                    GameSettings.DelayThree = 0;
                    GameSettings.IsPending = true;
                }
            }
        if (GameSettings.IsLocked == false)
            {
                if (GameUtilities.IsKeyHeld(GameUtilities.GetCharCode(ResourceStrings.GetString(1092266776))) || (GameUtilities.IsKeyPressed(GameUtilities.GetCharCode(ResourceStrings.GetString(1092266776))) && GameSettings.DelayFour + GameSettings.AccumulatorTwo > GameSettings.DelayTwo))
                {
                    GameSettings.DelayFour = 0;
                    GameSettings.FlagKappa = true;
                }
            }
        if (GameSettings.IsLocked == false)
            {
                if (GameUtilities.IsKeyHeld(GameUtilities.GetCharCode(ResourceStrings.GetString(1092266768))) || (GameUtilities.IsKeyPressed(GameUtilities.GetCharCode(ResourceStrings.GetString(1092266768))) && GameSettings.DelayFour + GameSettings.AccumulatorTwo > GameSettings.DelayTwo))
                {
                    GameSettings.DelayFour = 0;
                    GameSettings.FlagLambda = true;
                }
            }
        }

        // Confirm wins over cancel: while Enter or Space is held, the cancel keys are not checked.
        // Setting SelectedIndex to 0 means no pad numbered 1 to 4 matches it afterwards.
        if (GameSettings.IsLocked == false)
        {
            if (GameUtilities.IsKeyHeld((int)Keys.Enter) || GameUtilities.IsKeyHeld((int)Keys.Space))
            {
                GameSettings.SelectedIndex = 0;
                GameSettings.FlagMu = true;
            }
            else if (GameUtilities.IsKeyHeld((int)Keys.Back) || GameUtilities.IsKeyHeld(16) || GameUtilities.IsKeyHeld((int)Keys.Escape))
            {
                GameSettings.FlagNu = true;
            }
        }
        // Set when the mouse values differ from those UpdateKeyboardTimers stored on its last call.
        if (GameSettings.IsLocked == false && (GameSettings.ElapsedSeconds != MouseHelper.mouseDeltaX || GameSettings.TotalSeconds != MouseHelper.mouseDeltaY))
            GameSettings.FlagOmicron = true;

        // Unlike the checks above, this ignores IsLocked. FlagPi is set on every call where the
        // button reads as pressed, but FlagRho also needs IsEnabled, which is cleared here and
        // restored only by the release below, so one press yields FlagRho once.
        if (GameUtilities.IsPadButtonPressed(1))
        {
            GameSettings.SelectedIndex = 0;
            GameSettings.FlagPi = true;
            if (GameSettings.IsEnabled == true)
            {
                GameSettings.FlagRho = true;
                GameSettings.IsEnabled = false;
            }
        }
        if (GameUtilities.IsPadButtonReleased(1))
            GameSettings.IsEnabled = true;
    }

    /// <summary>
    /// Returns whether SelectedIndex names this pad. SelectedIndex is not cleared between calls, so
    /// a pad chosen earlier returns true again with nothing pressed, ending UpdateInput's loop at
    /// that pad.
    /// </summary>
    private static bool PollGamepad(int Gamepad)
    {
        // Readings within ±0.15 count as no direction, yet UpdatePadTimers treats only exactly 0
        // as centred, so a stick resting inside the dead zone keeps its counter and accumulator
        // rising.
        float deadZone = 0.15f;

        if (GameSettings.IsLocked == false)
        {
            // A button fires at once. Axis 721 repeats once counter plus accumulator reach
            // DelayOne (>=, where the keyboard uses >). While the axis rests at exactly 0,
            // UpdatePadTimers pins the counter to DelayOne, so the first deflection fires immediately.
            if (GameUtilities.IsPlayerButtonPressed(364, Gamepad) ||
                (GameSettings.SpeedSamplesOne[Gamepad] + GameSettings.SpeedSamplesThree[Gamepad] >= GameSettings.DelayOne && GameUtilities.GetStickValue(721, Gamepad) > deadZone))
            {
                // Only a stick-driven fire restarts the counter; a fire from button 364 alone
                // leaves it running.
                if (GameUtilities.GetStickValue(721, Gamepad) > deadZone)
                    GameSettings.SpeedSamplesOne[Gamepad] = 0;

                GameSettings.IsRunning = true;
            }
        }
        if (GameSettings.IsLocked == false)
        {
            if (GameUtilities.IsPlayerButtonPressed(365, Gamepad) ||
                (GameSettings.SpeedSamplesOne[Gamepad] + GameSettings.SpeedSamplesThree[Gamepad] >= GameSettings.DelayOne && GameUtilities.GetStickValue(721, Gamepad) < -deadZone))
            {
                if (GameUtilities.GetStickValue(721, Gamepad) < -deadZone)
                    GameSettings.SpeedSamplesOne[Gamepad] = 0;

                GameSettings.IsPending = true;
            }
        }
        if (GameSettings.IsLocked == false)
        {
            if (GameUtilities.IsPlayerButtonPressed(362, Gamepad) ||
                (GameSettings.SpeedSamplesTwo[Gamepad] + GameSettings.SpeedSamplesFour[Gamepad] >= GameSettings.DelayOne && GameUtilities.GetStickValue(720, Gamepad) < -deadZone))
            {
                if (GameUtilities.GetStickValue(720, Gamepad) < -deadZone)
                    GameSettings.SpeedSamplesTwo[Gamepad] = 0;

                GameSettings.FlagKappa = true;
            }
        }
        if (GameSettings.IsLocked == false)
        {
            if (GameUtilities.IsPlayerButtonPressed(363, Gamepad) ||
                (GameSettings.SpeedSamplesTwo[Gamepad] + GameSettings.SpeedSamplesFour[Gamepad] >= GameSettings.DelayOne && GameUtilities.GetStickValue(720, Gamepad) > deadZone))
            {
                if (GameUtilities.GetStickValue(720, Gamepad) > deadZone)
                    GameSettings.SpeedSamplesTwo[Gamepad] = 0;

                GameSettings.FlagLambda = true;
            }
        }

        // pressedPrimary blocks the cancel check below, so a pad pressing a confirm and a cancel
        // button together reports only confirm, and becomes the selected pad.
        bool pressedPrimary = false;
        if (GameSettings.FlagMu == false && GameSettings.IsLocked == false)
        {
            if (GameUtilities.IsPlayerButtonPressed(371, Gamepad) ||
                GameUtilities.IsPlayerButtonPressed(366, Gamepad))
            {
                GameSettings.FlagMu = true;
                GameSettings.SelectedIndex = Gamepad;
                pressedPrimary = true;
            }
        }
        if (pressedPrimary == false && GameSettings.IsLocked == false)
        {
            if (GameUtilities.IsPlayerButtonPressed(372, Gamepad) ||
                GameUtilities.IsPlayerButtonPressed(367, Gamepad))
                GameSettings.FlagNu = true;
        }

        if (GameSettings.FlagXi == false && GameSettings.IsLocked == false && GameUtilities.IsPlayerButtonPressed(369, Gamepad))
            GameSettings.FlagXi = true;

        // Same once-per-press latch as pad button 1 on the keyboard path, sharing IsEnabled: any
        // positive reading on axis 725 sets FlagRho once, and only a reading of exactly 0 re-arms
        // it.
        if (GameUtilities.GetStickValue(725, Gamepad) > 0f && GameSettings.IsEnabled == true)
        {
            GameSettings.FlagRho = true;
            GameSettings.IsEnabled = false;
        }
        if (GameUtilities.GetStickValue(725, Gamepad) == 0f)
            GameSettings.IsEnabled = true;

        return GameSettings.SelectedIndex == Gamepad;
    }
}
public static class LetterKeyFinder
{
    /// <summary>
    /// Checks codes 65 to 90 in ascending order, so with several keys held the lowest code wins; -1
    /// means none is held.
    /// </summary>
    public static int FindPressedLetter()
    {
        for (int Letter = 65; Letter <= 90; Letter++)
            if (GameUtilities.IsKeyHeld(Letter))
                return Letter;

        return -1;
    }
}
public static class OrdinalFormatter
{
    /// <summary>
    /// Only 1 to 11 get a suffix; any other value, including 0, 12, 21 and negatives, comes back as
    /// bare digits, so 3 gives "3rd" and 22 gives "22".
    /// </summary>
    public static string FormatOrdinal(int number)
    {
        string strNumber = number.ToString();

        switch (number)
        {
            case 1:
                strNumber += "st";
                break;
            case 2:
                strNumber += "nd";
                break;
            case 3:
                strNumber += "rd";
                break;
            case 4: case 5: case 6: case 7: case 8: case 9: case 10: case 11:
                strNumber += "th";
                break;
        }

        return strNumber;
    }
}
public static class HighScoreTable
{
    /// <summary>
    /// Expects CountSlots, NameSlots and TimeSlots to hold at least 11 entries, sorted highest
    /// first. A score below slot 10's changes nothing; otherwise the old slot-10 entry is lost, and
    /// a tie places the new entry above the existing equal score.
    /// </summary>
    public static void Insert(string name, DateTime time, int score)
    {
        // Walking up from slot 10, each lower or equal score moves down one slot and the new entry
        // takes its place, so the entry bubbles up to its rank. Example: slots 90, 80, 70 and score =
        // 75. 70 moves to slot 3 and 75 lands in slot 2; 80 is larger, so nothing above changes.
        for (int slot = 10; slot >= 0; slot--)
            if (score >= GameSettings.CountSlots[slot])
            {
                if (slot < 10)
                {
                    GameSettings.CountSlots[slot + 1] = GameSettings.CountSlots[slot];
                    GameSettings.NameSlots[slot + 1] = GameSettings.NameSlots[slot];
                    GameSettings.TimeSlots[slot + 1] = GameSettings.TimeSlots[slot];
                }
                
                GameSettings.CountSlots[slot] = score;
                GameSettings.NameSlots[slot] = name;
                GameSettings.TimeSlots[slot] = time;
            }
    }
}
public static class InputTimers
{
    /// <summary>
    /// All chooses pads 1 to 4 or only the SelectedIndex pad, as in UpdateInput; the keyboard
    /// timers update on every call, gated only by LocalizedSubtitle.
    /// </summary>
    public static void UpdateTimers(bool All)
    {
        if (All == true)
        {
            for (int Gamepad = 1; Gamepad <= 4; Gamepad++)
                UpdatePadTimers(Gamepad);
        }
        else
            UpdatePadTimers(GameSettings.SelectedIndex);

        UpdateKeyboardTimers();
    }

    private static void UpdateKeyboardTimers()
    {
        if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
        {
            // Stores the mouse values that PollKeyboard compares against to detect movement.
            GameSettings.ElapsedSeconds = MouseHelper.mouseDeltaX;
            GameSettings.TotalSeconds = MouseHelper.mouseDeltaY;

            GameSettings.DelayThree++; GameSettings.DelayFour++;
            // The vertical group is Up, Down and the two letter keys that PollKeyboard maps to
            // IsRunning and IsPending. With any of them pressed, AccumulatorOne grows by 0.1 per
            // call; with all released, DelayThree is pinned to DelayTwo and the accumulator
            // zeroed.
            if (GameUtilities.IsKeyPressed((int)Keys.Up) == false && GameUtilities.IsKeyPressed((int)Keys.Down) == false
            && GameUtilities.IsKeyPressed(GameUtilities.GetCharCode(ResourceStrings.GetString(1092266792))) == false && GameUtilities.IsKeyPressed(GameUtilities.GetCharCode(ResourceStrings.GetString(1092266784))) == false)
            {
                GameSettings.DelayThree = GameSettings.DelayTwo; GameSettings.AccumulatorOne = 0;
            }
            else
                GameSettings.AccumulatorOne += 0.1;

            if (GameUtilities.IsKeyPressed((int)Keys.Left) == false && GameUtilities.IsKeyPressed((int)Keys.Right) == false 
            && GameUtilities.IsKeyPressed(GameUtilities.GetCharCode(ResourceStrings.GetString(1092266776))) == false && GameUtilities.IsKeyPressed(GameUtilities.GetCharCode(ResourceStrings.GetString(1092266768))) == false)
            {
                GameSettings.DelayFour = GameSettings.DelayTwo; GameSettings.AccumulatorTwo = 0;
            }
            else
                GameSettings.AccumulatorTwo += 0.1;
        }
    }

    /// <summary>
    /// Counters are indexed by pad number, so the arrays need room for index 4: SpeedSamplesOne and
    /// Three follow axis 721, Two and Four follow axis 720.
    /// </summary>
    private static void UpdatePadTimers(int Gamepad)
    {
        GameSettings.SpeedSamplesOne[Gamepad]++; GameSettings.SpeedSamplesTwo[Gamepad]++;
        if (GameUtilities.GetStickValue(721, Gamepad) == 0f)
        {
            GameSettings.SpeedSamplesOne[Gamepad] = GameSettings.DelayOne;
            GameSettings.SpeedSamplesThree[Gamepad] = 0;
        }
        else
            GameSettings.SpeedSamplesThree[Gamepad] += 0.1;

        if (GameUtilities.GetStickValue(720, Gamepad) == 0f)
        {
            GameSettings.SpeedSamplesTwo[Gamepad] = GameSettings.DelayOne;
            GameSettings.SpeedSamplesFour[Gamepad] = 0;
        }
        else
            GameSettings.SpeedSamplesFour[Gamepad] += 0.1;
    }
}
public static class ConditionalSaver
{
    /// <summary>
    /// Calls PlaySound(2) only when FlagGamma is true; otherwise does nothing.
    /// </summary>
    public static void SaveIfEnabled()
    {
        if (GameSettings.FlagGamma == true)
            GameUtilities.PlaySound(2);
    }
}
internal static class XorCipher
{
    /// <summary>
    /// Overwrites data in place and returns the same array; key needs at least three bytes, and an
    /// empty array comes back unchanged. Each byte is XORed with key[1], with the previous input
    /// byte plus 3, and with one byte of a linear congruential sequence.
    /// </summary>
    public static byte[] Apply(byte[] key, byte[] data)
    {
        byte keyByte = key[1];
        int length = data.Length;
        // Precedence makes this (length + 11) ^ (keyByte + 7), cut to a byte: with length 5 and
        // keyByte 1, 16 ^ 8 = 24. It stands in as the previous byte for index 0.
        byte previous = (byte)((int)(length + 11) ^ keyByte + 7);
        // Shift binds before |, so the seed is key[0] | (key[2] << 8) plus previous << 3; with
        // key[0] = 2, key[2] = 1 and previous 24, that gives 258 + 192 = 450.
        uint seed = (uint)(key[0] | key[2] << 8) + ((uint)previous << 3);
        ushort randomBits = 0;
        for (int index = 0; index < length; ++index)
        {
            if ((index & 1) == 0)
            {
                // One generator step serves two bytes: the upper 16 bits give the low byte for the
                // even index and, after the shift below, the high byte for the odd one.
                seed = seed * 214013u + 2531011u;
                randomBits = (ushort)(seed >> 16);
            }

            byte low = (byte)randomBits;
            randomBits >>= 8;
            byte original = data[index];
            // previous + 3 is computed as an int, and the outer cast keeps only the low 8 bits.
            // previous takes the input byte, not the output, so each output depends on the input
            // byte before it.
            data[index] = (byte)(original ^ keyByte ^ (previous + 3) ^ low);
            previous = original;
        }

        return data;
    } 
}
