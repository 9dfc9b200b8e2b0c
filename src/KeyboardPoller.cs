/*
 * Turns XNA Framework keyboard polling into per-key edge flags for a fixed set of keys: arrows,
 * left-hand modifiers, Space, Enter, Keys.None, keypad digits and operators, top-row digits,
 * letters A to Z, F1 to F12 and editing keys. Each tracked key has three public static booleans.
 * Held stores the state read on the most recent poll. Pressed and Released are true only for the
 * poll on which the key went from up to down or from down to up. PollKeys alone writes them: it
 * compares each stored Held with a fresh Keyboard.GetState() reading and then overwrites Held, so
 * those stored values are the only memory between calls. Keys.None also has a second, inverted
 * trio that tracks its not-down state the same way.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// All state lives in static fields, so the whole program shares one set of flags and the class
/// cannot be instantiated. Every field starts false before the first PollKeys call. That first call
/// therefore treats every key as previously up, and a key already down at that moment reports
/// Pressed on it.
/// </summary>
public static class KeyboardPoller
{
    #region arrows

    /// <summary>
    /// Held is the level signal: after PollKeys it equals whether Keys.Left read down. It is also
    /// the baseline the next call compares against, so writing to it from outside changes what that
    /// call reports. For example, setting it to false while the key stays down makes the next call
    /// report LeftKeyPressed again.
    /// </summary>
    public static bool LeftKeyHeld;
    /// <summary>
    /// Rising edge: true only for the one PollKeys call on which Keys.Left read down while
    /// LeftKeyHeld was still false from the previous call. Holding the key across polls 1 to 4
    /// gives true on poll 1 and false on polls 2 to 4.
    /// </summary>
    public static bool LeftKeyPressed;
    /// <summary>
    /// Falling edge: true only for the call on which Keys.Left reads up after LeftKeyHeld was true.
    /// It is never true together with LeftKeyPressed, because the stored Held value lets at most
    /// one of the two checks in PollKeys run its body.
    /// </summary>
    public static bool LeftKeyReleased;

    /// <summary>
    /// Same Held, Pressed and Released layout as the left arrow, driven by Keys.Right. Every later
    /// trio follows this layout and differs only in the Keys value its PollKeys block reads.
    /// </summary>
    public static bool RightKeyHeld;
    public static bool RightKeyPressed;
    public static bool RightKeyReleased;

    /// <summary>
    /// Driven by Keys.Up. Opposing keys such as Up and Down are tracked independently, so both can
    /// be Held at once if the keyboard reports both down.
    /// </summary>
    public static bool UpKeyHeld;
    public static bool UpKeyPressed;
    public static bool UpKeyReleased;

    /// <summary>
    /// Driven by Keys.Down. Pressing Down while Up is held sets DownKeyPressed without touching any
    /// Up flag.
    /// </summary>
    public static bool DownKeyHeld;
    public static bool DownKeyPressed;
    public static bool DownKeyReleased;

    #endregion
    #region modifiers

    /// <summary>
    /// Only the left-hand Control, Alt and Shift keys are read, through Keys.LeftControl,
    /// Keys.LeftAlt and Keys.LeftShift. The right-hand keys have no fields here, so pressing only
    /// the right-hand one leaves all of these flags false.
    /// </summary>
    public static bool LeftControlKeyHeld;
    public static bool LeftControlKeyPressed;
    public static bool LeftControlKeyReleased;

    /// <summary>
    /// Driven by Keys.LeftAlt, with the same one-poll edges as every other key.
    /// </summary>
    public static bool LeftAltKeyHeld;
    public static bool LeftAltKeyPressed;
    public static bool LeftAltKeyReleased;

    /// <summary>
    /// LeftShiftKeyHeld reflects only the physical left Shift key. The letter and digit flags
    /// ignore it, so a Shift+A combination has to be detected by a caller checking LeftShiftKeyHeld
    /// together with LetterAKeyPressed.
    /// </summary>
    public static bool LeftShiftKeyHeld;
    public static bool LeftShiftKeyPressed;
    public static bool LeftShiftKeyReleased;

    #endregion
    #region space and enter

    /// <summary>
    /// Space is driven by Keys.Space. The flags come from polled up/down state, not from key
    /// events, so holding the key gives one SpaceKeyPressed followed only by SpaceKeyHeld.
    /// </summary>
    public static bool SpaceKeyHeld;
    public static bool SpaceKeyPressed;
    public static bool SpaceKeyReleased;

    /// <summary>
    /// Driven by Keys.Enter.
    /// </summary>
    public static bool EnterKeyHeld;
    public static bool EnterKeyPressed;
    public static bool EnterKeyReleased;

    #endregion
    #region none

    /// <summary>
    /// Trio for Keys.None, updated exactly like the other keys from the result of
    /// IsKeyDown(Keys.None).
    /// </summary>
    public static bool NoneKeyHeld;
    public static bool NoneKeyPressed;
    public static bool NoneKeyReleased;

    /// <summary>
    /// Inverted companion trio for Keys.None. NoneKeyNotHeld stores the negated reading,
    /// NoneKeyLetGo is set when the reading goes from down to up, and NoneKeyRePressed is set when
    /// it goes from up to down. Because NoneKeyNotHeld starts false, the first PollKeys call sets
    /// NoneKeyLetGo whenever Keys.None reads up at that moment.
    /// </summary>
    public static bool NoneKeyNotHeld;
    /// <summary>
    /// Matches NoneKeyReleased except on the first call. NoneKeyReleased needs a previous Held of
    /// true, but NoneKeyLetGo needs only NoneKeyNotHeld to be false, which is its default.
    /// </summary>
    public static bool NoneKeyLetGo;
    /// <summary>
    /// On the first call this stays false even if Keys.None reads down, because NoneKeyNotHeld is
    /// still false, whereas NoneKeyPressed becomes true. From the second call on, the two flags
    /// agree.
    /// </summary>
    public static bool NoneKeyRePressed;

    #endregion
    #region numpad

    /// <summary>
    /// Keypad digits use Keys.NumPad0 to Keys.NumPad9. These are separate Keys values from the
    /// top-row Keys.D0 to Keys.D9 tracked under digits, so the same digit typed on the two parts of
    /// the keyboard sets different flags.
    /// </summary>
    public static bool NumPad0KeyHeld;
    public static bool NumPad0KeyPressed;
    public static bool NumPad0KeyReleased;

    public static bool NumPad1KeyHeld;
    public static bool NumPad1KeyPressed;
    public static bool NumPad1KeyReleased;

    public static bool NumPad2KeyHeld;
    public static bool NumPad2KeyPressed;
    public static bool NumPad2KeyReleased;

    public static bool NumPad3KeyHeld;
    public static bool NumPad3KeyPressed;
    public static bool NumPad3KeyReleased;

    public static bool NumPad4KeyHeld;
    public static bool NumPad4KeyPressed;
    public static bool NumPad4KeyReleased;

    public static bool NumPad5KeyHeld;
    public static bool NumPad5KeyPressed;
    public static bool NumPad5KeyReleased;

    public static bool NumPad6KeyHeld;
    public static bool NumPad6KeyPressed;
    public static bool NumPad6KeyReleased;

    public static bool NumPad7KeyHeld;
    public static bool NumPad7KeyPressed;
    public static bool NumPad7KeyReleased;

    public static bool NumPad8KeyHeld;
    public static bool NumPad8KeyPressed;
    public static bool NumPad8KeyReleased;

    public static bool NumPad9KeyHeld;
    public static bool NumPad9KeyPressed;
    public static bool NumPad9KeyReleased;

    public static bool DivideKeyHeld;
    public static bool DivideKeyPressed;
    public static bool DivideKeyReleased;

    public static bool MultiplyKeyHeld;
    public static bool MultiplyKeyPressed;
    public static bool MultiplyKeyReleased;

    public static bool SubtractKeyHeld;
    public static bool SubtractKeyPressed;
    public static bool SubtractKeyReleased;

    /// <summary>
    /// Driven by Keys.Add.
    /// </summary>
    public static bool AddKeyHeld;
    public static bool AddKeyPressed;
    public static bool AddKeyReleased;

    /// <summary>
    /// Driven by Keys.Decimal; it is the last keypad trio.
    /// </summary>
    public static bool DecimalKeyHeld;
    public static bool DecimalKeyPressed;
    public static bool DecimalKeyReleased;

    #endregion
    #region digits

    /// <summary>
    /// Top-row digits map Digit0 through Digit9 to Keys.D0 through Keys.D9. Keys.D on its own is
    /// the letter D and is tracked as LetterD, not here.
    /// </summary>
    public static bool Digit0KeyHeld;
    public static bool Digit0KeyPressed;
    public static bool Digit0KeyReleased;

    public static bool Digit1KeyHeld;
    public static bool Digit1KeyPressed;
    public static bool Digit1KeyReleased;

    public static bool Digit2KeyHeld;
    public static bool Digit2KeyPressed;
    public static bool Digit2KeyReleased;

    public static bool Digit3KeyHeld;
    public static bool Digit3KeyPressed;
    public static bool Digit3KeyReleased;

    public static bool Digit4KeyHeld;
    public static bool Digit4KeyPressed;
    public static bool Digit4KeyReleased;

    public static bool Digit5KeyHeld;
    public static bool Digit5KeyPressed;
    public static bool Digit5KeyReleased;

    public static bool Digit6KeyHeld;
    public static bool Digit6KeyPressed;
    public static bool Digit6KeyReleased;

    public static bool Digit7KeyHeld;
    public static bool Digit7KeyPressed;
    public static bool Digit7KeyReleased;

    public static bool Digit8KeyHeld;
    public static bool Digit8KeyPressed;
    public static bool Digit8KeyReleased;

    /// <summary>
    /// Driven by Keys.D9; it closes the ten digit trios.
    /// </summary>
    public static bool Digit9KeyHeld;
    public static bool Digit9KeyPressed;
    public static bool Digit9KeyReleased;

    #endregion
    #region letters

    /// <summary>
    /// Letters map LetterA through LetterZ to Keys.A through Keys.Z. The flags report physical key
    /// state only, with no letter case or Shift state folded in.
    /// </summary>
    public static bool LetterAKeyHeld;
    public static bool LetterAKeyPressed;
    public static bool LetterAKeyReleased;

    public static bool LetterBKeyHeld;
    public static bool LetterBKeyPressed;
    public static bool LetterBKeyReleased;

    public static bool LetterCKeyHeld;
    public static bool LetterCKeyPressed;
    public static bool LetterCKeyReleased;

    public static bool LetterDKeyHeld;
    public static bool LetterDKeyPressed;
    public static bool LetterDKeyReleased;

    public static bool LetterEKeyHeld;
    public static bool LetterEKeyPressed;
    public static bool LetterEKeyReleased;

    public static bool LetterFKeyHeld;
    public static bool LetterFKeyPressed;
    public static bool LetterFKeyReleased;

    public static bool LetterGKeyHeld;
    public static bool LetterGKeyPressed;
    public static bool LetterGKeyReleased;

    public static bool LetterHKeyHeld;
    public static bool LetterHKeyPressed;
    public static bool LetterHKeyReleased;

    public static bool LetterIKeyHeld;
    public static bool LetterIKeyPressed;
    public static bool LetterIKeyReleased;

    public static bool LetterJKeyHeld;
    public static bool LetterJKeyPressed;
    public static bool LetterJKeyReleased;

    public static bool LetterKKeyHeld;
    public static bool LetterKKeyPressed;
    public static bool LetterKKeyReleased;

    public static bool LetterLKeyHeld;
    public static bool LetterLKeyPressed;
    public static bool LetterLKeyReleased;

    public static bool LetterMKeyHeld;
    public static bool LetterMKeyPressed;
    public static bool LetterMKeyReleased;

    public static bool LetterNKeyHeld;
    public static bool LetterNKeyPressed;
    public static bool LetterNKeyReleased;

    public static bool LetterOKeyHeld;
    public static bool LetterOKeyPressed;
    public static bool LetterOKeyReleased;

    public static bool LetterPKeyHeld;
    public static bool LetterPKeyPressed;
    public static bool LetterPKeyReleased;

    public static bool LetterQKeyHeld;
    public static bool LetterQKeyPressed;
    public static bool LetterQKeyReleased;

    public static bool LetterRKeyHeld;
    public static bool LetterRKeyPressed;
    public static bool LetterRKeyReleased;

    public static bool LetterSKeyHeld;
    public static bool LetterSKeyPressed;
    public static bool LetterSKeyReleased;

    public static bool LetterTKeyHeld;
    public static bool LetterTKeyPressed;
    public static bool LetterTKeyReleased;

    public static bool LetterUKeyHeld;
    public static bool LetterUKeyPressed;
    public static bool LetterUKeyReleased;

    public static bool LetterVKeyHeld;
    public static bool LetterVKeyPressed;
    public static bool LetterVKeyReleased;

    public static bool LetterWKeyHeld;
    public static bool LetterWKeyPressed;
    public static bool LetterWKeyReleased;

    /// <summary>
    /// Driven by Keys.X.
    /// </summary>
    public static bool LetterXKeyHeld;
    public static bool LetterXKeyPressed;
    public static bool LetterXKeyReleased;

    public static bool LetterYKeyHeld;
    public static bool LetterYKeyPressed;
    public static bool LetterYKeyReleased;

    public static bool LetterZKeyHeld;
    public static bool LetterZKeyPressed;
    public static bool LetterZKeyReleased;

    #endregion
    #region function keys

    /// <summary>
    /// Function keys F1 through F12 map to the Keys values of the same names. F13 and above have no
    /// fields.
    /// </summary>
    public static bool F1KeyHeld;
    public static bool F1KeyPressed;
    public static bool F1KeyReleased;

    public static bool F2KeyHeld;
    public static bool F2KeyPressed;
    public static bool F2KeyReleased;

    public static bool F3KeyHeld;
    public static bool F3KeyPressed;
    public static bool F3KeyReleased;

    public static bool F4KeyHeld;
    public static bool F4KeyPressed;
    public static bool F4KeyReleased;

    public static bool F5KeyHeld;
    public static bool F5KeyPressed;
    public static bool F5KeyReleased;

    public static bool F6KeyHeld;
    public static bool F6KeyPressed;
    public static bool F6KeyReleased;

    public static bool F7KeyHeld;
    public static bool F7KeyPressed;
    public static bool F7KeyReleased;

    public static bool F8KeyHeld;
    public static bool F8KeyPressed;
    public static bool F8KeyReleased;

    public static bool F9KeyHeld;
    public static bool F9KeyPressed;
    public static bool F9KeyReleased;

    /// <summary>
    /// Driven by Keys.F10.
    /// </summary>
    public static bool F10KeyHeld;
    public static bool F10KeyPressed;
    public static bool F10KeyReleased;

    public static bool F11KeyHeld;
    public static bool F11KeyPressed;
    public static bool F11KeyReleased;

    public static bool F12KeyHeld;
    public static bool F12KeyPressed;
    public static bool F12KeyReleased;

    #endregion
    #region editing keys

    /// <summary>
    /// Backspace is read through Keys.Back. The other editing keys use Keys values named like their
    /// fields.
    /// </summary>
    public static bool BackspaceKeyHeld;
    public static bool BackspaceKeyPressed;
    public static bool BackspaceKeyReleased;

    /// <summary>
    /// Driven by Keys.Escape. To act once per press, a caller reads EscapeKeyPressed rather than
    /// EscapeKeyHeld, which stays true on every poll while the key is down.
    /// </summary>
    public static bool EscapeKeyHeld;
    public static bool EscapeKeyPressed;
    public static bool EscapeKeyReleased;

    public static bool HomeKeyHeld;
    public static bool HomeKeyPressed;
    public static bool HomeKeyReleased;

    /// <summary>
    /// Driven by Keys.End.
    /// </summary>
    public static bool EndKeyHeld;
    public static bool EndKeyPressed;
    public static bool EndKeyReleased;

    public static bool PageUpKeyHeld;
    public static bool PageUpKeyPressed;
    public static bool PageUpKeyReleased;

    public static bool PageDownKeyHeld;
    public static bool PageDownKeyPressed;
    public static bool PageDownKeyReleased;

    public static bool DeleteKeyHeld;
    public static bool DeleteKeyPressed;
    public static bool DeleteKeyReleased;

    /// <summary>
    /// Insert closes the tracked set. A key not listed in these regions is never polled and has no
    /// flags.
    /// </summary>
    public static bool InsertKeyHeld;
    public static bool InsertKeyPressed;
    public static bool InsertKeyReleased;

    #endregion

    /// <summary>
    /// Advances every trio by one step. For each key it clears Pressed and Released, sets one of
    /// them if the current reading differs from the stored Held, and then stores the reading in
    /// Held. Calling it twice within one update makes the second call clear the edges the first
    /// call found, because Held already matches. Calling it less than once per update merges all
    /// changes in between into one comparison, so a key pressed and released between two calls
    /// produces no flags at all.
    /// </summary>
    public static void PollKeys()
    {
        #region arrows

        // Clearing first makes each edge flag last exactly one call. If the key is still down on
        // the next call, Held is already true and nothing sets Pressed again.
        LeftKeyPressed = false;
        LeftKeyReleased = false;

        // Compares the stored previous state with the current reading. Trace: Held false and Left
        // down gives Pressed true. On the next call, Held true and Left down gives neither flag.
        // Then Left up gives Released true, and after that Held false and Left up gives neither.
        if (LeftKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Left))
                LeftKeyPressed = true;

        // The release check must also run before Held is overwritten. If the assignment below came
        // first, Held would already equal the current reading and neither check could succeed.
        if (LeftKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Left))
                LeftKeyReleased = true;

        // Stores this call's reading as the baseline for the next call. It is the only value
        // carried over, apart from the inverted Keys.None trio.
        LeftKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Left);

        // Each key block reads and writes only its own fields. Blocks can therefore be reordered,
        // or new ones added, without affecting the others, as long as each block keeps the clear,
        // compare, store order within itself.
        RightKeyPressed = false;
        RightKeyReleased = false;

        if (RightKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Right))
                RightKeyPressed = true;

        if (RightKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Right))
                RightKeyReleased = true;

        RightKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Right);

        UpKeyPressed = false;
        UpKeyReleased = false;

        // A block must name the same Keys value in all three of its reads. If one read used a
        // different key, the block would compare that key's state against another key's history.
        if (UpKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Up))
                UpKeyPressed = true;

        if (UpKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Up))
                UpKeyReleased = true;

        UpKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Up);

        DownKeyPressed = false;
        DownKeyReleased = false;

        if (DownKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Down))
                DownKeyPressed = true;

        if (DownKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Down))
                DownKeyReleased = true;

        DownKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Down);

        #endregion
        #region modifiers

        // All blocks finish before PollKeys returns. So a caller reading LeftControlKeyHeld and,
        // for example, LetterSKeyPressed afterwards sees both from the same poll, whatever order
        // the blocks run in.
        LeftControlKeyPressed = false;
        LeftControlKeyReleased = false;

        if (LeftControlKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.LeftControl))
                LeftControlKeyPressed = true;

        if (LeftControlKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.LeftControl))
                LeftControlKeyReleased = true;

        LeftControlKeyHeld = Keyboard.GetState().IsKeyDown(Keys.LeftControl);

        LeftAltKeyPressed = false;
        LeftAltKeyReleased = false;

        if (LeftAltKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.LeftAlt))
                LeftAltKeyPressed = true;

        if (LeftAltKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.LeftAlt))
                LeftAltKeyReleased = true;

        LeftAltKeyHeld = Keyboard.GetState().IsKeyDown(Keys.LeftAlt);

        LeftShiftKeyPressed = false;
        LeftShiftKeyReleased = false;

        if (LeftShiftKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.LeftShift))
                LeftShiftKeyPressed = true;

        if (LeftShiftKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.LeftShift))
                LeftShiftKeyReleased = true;

        LeftShiftKeyHeld = Keyboard.GetState().IsKeyDown(Keys.LeftShift);

        #endregion
        #region space and enter

        // Holding Space through many polls sets SpaceKeyPressed only on the first one, because
        // every later comparison finds SpaceKeyHeld already true.
        SpaceKeyPressed = false;
        SpaceKeyReleased = false;

        if (SpaceKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Space))
                SpaceKeyPressed = true;

        if (SpaceKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Space))
                SpaceKeyReleased = true;

        SpaceKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Space);

        // Same three steps for Keys.Enter. A press and release that both happen between two
        // PollKeys calls leave EnterKeyPressed and EnterKeyReleased false.
        EnterKeyPressed = false;
        EnterKeyReleased = false;

        if (EnterKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Enter))
                EnterKeyPressed = true;

        if (EnterKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Enter))
                EnterKeyReleased = true;

        EnterKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Enter);

        #endregion
        #region none

        // The Keys.None block runs the same three steps as every other key, using the standard
        // NoneKeyHeld field as its baseline.
        NoneKeyPressed = false;
        NoneKeyReleased = false;

        if (NoneKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.None))
                NoneKeyPressed = true;

        if (NoneKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.None))
                NoneKeyReleased = true;

        NoneKeyHeld = Keyboard.GetState().IsKeyDown(Keys.None);

        // The second Keys.None trio is recomputed after NoneKeyHeld has been updated, but it does
        // not use NoneKeyHeld. Its baseline is NoneKeyNotHeld, so the two trios keep separate
        // histories.
        NoneKeyLetGo = false;
        NoneKeyRePressed = false;

        // LetGo needs a previous NotHeld of false and Keys.None now up. Trace from the start: on
        // call one NotHeld is false and the reading is up, so LetGo is true. On call two NotHeld
        // is true and the reading is up, so LetGo is false.
        if (NoneKeyNotHeld == false)
            if (!Keyboard.GetState().IsKeyDown(Keys.None))
                NoneKeyLetGo = true;

        // RePressed needs a previous NotHeld of true and Keys.None now down. It mirrors the
        // Pressed check, with the stored value inverted.
        if (NoneKeyNotHeld == true)
            if (Keyboard.GetState().IsKeyDown(Keys.None))
                NoneKeyRePressed = true;

        // Stores the negated reading, so NoneKeyNotHeld is true whenever Keys.None read up on this
        // call.
        NoneKeyNotHeld = !Keyboard.GetState().IsKeyDown(Keys.None);

        #endregion
        #region numpad

        // The keypad region runs NumPad0 through NumPad9 and then the operator keys. That order
        // has no effect on results, because each block touches only its own three fields.
        NumPad0KeyPressed = false;
        NumPad0KeyReleased = false;

        if (NumPad0KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad0))
                NumPad0KeyPressed = true;

        if (NumPad0KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.NumPad0))
                NumPad0KeyReleased = true;

        NumPad0KeyHeld = Keyboard.GetState().IsKeyDown(Keys.NumPad0);

        NumPad1KeyPressed = false;
        NumPad1KeyReleased = false;

        if (NumPad1KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad1))
                NumPad1KeyPressed = true;

        if (NumPad1KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.NumPad1))
                NumPad1KeyReleased = true;

        NumPad1KeyHeld = Keyboard.GetState().IsKeyDown(Keys.NumPad1);

        NumPad2KeyPressed = false;
        NumPad2KeyReleased = false;

        if (NumPad2KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad2))
                NumPad2KeyPressed = true;

        if (NumPad2KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.NumPad2))
                NumPad2KeyReleased = true;

        NumPad2KeyHeld = Keyboard.GetState().IsKeyDown(Keys.NumPad2);

        NumPad3KeyPressed = false;
        NumPad3KeyReleased = false;

        if (NumPad3KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad3))
                NumPad3KeyPressed = true;

        if (NumPad3KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.NumPad3))
                NumPad3KeyReleased = true;

        NumPad3KeyHeld = Keyboard.GetState().IsKeyDown(Keys.NumPad3);

        NumPad4KeyPressed = false;
        NumPad4KeyReleased = false;

        if (NumPad4KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad4))
                NumPad4KeyPressed = true;

        if (NumPad4KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.NumPad4))
                NumPad4KeyReleased = true;

        NumPad4KeyHeld = Keyboard.GetState().IsKeyDown(Keys.NumPad4);

        NumPad5KeyPressed = false;
        NumPad5KeyReleased = false;

        if (NumPad5KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad5))
                NumPad5KeyPressed = true;

        if (NumPad5KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.NumPad5))
                NumPad5KeyReleased = true;

        NumPad5KeyHeld = Keyboard.GetState().IsKeyDown(Keys.NumPad5);

        NumPad6KeyPressed = false;
        NumPad6KeyReleased = false;

        if (NumPad6KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad6))
                NumPad6KeyPressed = true;

        if (NumPad6KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.NumPad6))
                NumPad6KeyReleased = true;

        NumPad6KeyHeld = Keyboard.GetState().IsKeyDown(Keys.NumPad6);

        NumPad7KeyPressed = false;
        NumPad7KeyReleased = false;

        if (NumPad7KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad7))
                NumPad7KeyPressed = true;

        if (NumPad7KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.NumPad7))
                NumPad7KeyReleased = true;

        NumPad7KeyHeld = Keyboard.GetState().IsKeyDown(Keys.NumPad7);

        NumPad8KeyPressed = false;
        NumPad8KeyReleased = false;

        if (NumPad8KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad8))
                NumPad8KeyPressed = true;

        if (NumPad8KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.NumPad8))
                NumPad8KeyReleased = true;

        NumPad8KeyHeld = Keyboard.GetState().IsKeyDown(Keys.NumPad8);

        NumPad9KeyPressed = false;
        NumPad9KeyReleased = false;

        if (NumPad9KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad9))
                NumPad9KeyPressed = true;

        if (NumPad9KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.NumPad9))
                NumPad9KeyReleased = true;

        NumPad9KeyHeld = Keyboard.GetState().IsKeyDown(Keys.NumPad9);

        // Keys.Divide, Keys.Multiply, Keys.Subtract, Keys.Add and Keys.Decimal are Keys values
        // distinct from the main-row minus, plus and period keys. Typing those characters on the
        // main row does not set these flags.
        DivideKeyPressed = false;
        DivideKeyReleased = false;

        if (DivideKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Divide))
                DivideKeyPressed = true;

        if (DivideKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Divide))
                DivideKeyReleased = true;

        DivideKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Divide);

        MultiplyKeyPressed = false;
        MultiplyKeyReleased = false;

        if (MultiplyKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Multiply))
                MultiplyKeyPressed = true;

        if (MultiplyKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Multiply))
                MultiplyKeyReleased = true;

        MultiplyKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Multiply);

        SubtractKeyPressed = false;
        SubtractKeyReleased = false;

        if (SubtractKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Subtract))
                SubtractKeyPressed = true;

        if (SubtractKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Subtract))
                SubtractKeyReleased = true;

        SubtractKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Subtract);

        AddKeyPressed = false;
        AddKeyReleased = false;

        if (AddKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Add))
                AddKeyPressed = true;

        if (AddKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Add))
                AddKeyReleased = true;

        AddKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Add);

        DecimalKeyPressed = false;
        DecimalKeyReleased = false;

        if (DecimalKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Decimal))
                DecimalKeyPressed = true;

        if (DecimalKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Decimal))
                DecimalKeyReleased = true;

        DecimalKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Decimal);

        #endregion
        #region digits

        // Digit blocks read Keys.D0 to Keys.D9. A digit typed on the keypad sets the NumPad fields
        // instead, so a caller accepting both must check both sets.
        Digit0KeyPressed = false;
        Digit0KeyReleased = false;

        if (Digit0KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.D0))
                Digit0KeyPressed = true;

        if (Digit0KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.D0))
                Digit0KeyReleased = true;

        Digit0KeyHeld = Keyboard.GetState().IsKeyDown(Keys.D0);

        Digit1KeyPressed = false;
        Digit1KeyReleased = false;

        if (Digit1KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.D1))
                Digit1KeyPressed = true;

        if (Digit1KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.D1))
                Digit1KeyReleased = true;

        Digit1KeyHeld = Keyboard.GetState().IsKeyDown(Keys.D1);

        Digit2KeyPressed = false;
        Digit2KeyReleased = false;

        if (Digit2KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.D2))
                Digit2KeyPressed = true;

        if (Digit2KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.D2))
                Digit2KeyReleased = true;

        Digit2KeyHeld = Keyboard.GetState().IsKeyDown(Keys.D2);

        Digit3KeyPressed = false;
        Digit3KeyReleased = false;

        if (Digit3KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.D3))
                Digit3KeyPressed = true;

        if (Digit3KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.D3))
                Digit3KeyReleased = true;

        Digit3KeyHeld = Keyboard.GetState().IsKeyDown(Keys.D3);

        Digit4KeyPressed = false;
        Digit4KeyReleased = false;

        if (Digit4KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.D4))
                Digit4KeyPressed = true;

        if (Digit4KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.D4))
                Digit4KeyReleased = true;

        Digit4KeyHeld = Keyboard.GetState().IsKeyDown(Keys.D4);

        Digit5KeyPressed = false;
        Digit5KeyReleased = false;

        if (Digit5KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.D5))
                Digit5KeyPressed = true;

        if (Digit5KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.D5))
                Digit5KeyReleased = true;

        Digit5KeyHeld = Keyboard.GetState().IsKeyDown(Keys.D5);

        Digit6KeyPressed = false;
        Digit6KeyReleased = false;

        if (Digit6KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.D6))
                Digit6KeyPressed = true;

        if (Digit6KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.D6))
                Digit6KeyReleased = true;

        Digit6KeyHeld = Keyboard.GetState().IsKeyDown(Keys.D6);

        Digit7KeyPressed = false;
        Digit7KeyReleased = false;

        if (Digit7KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.D7))
                Digit7KeyPressed = true;

        if (Digit7KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.D7))
                Digit7KeyReleased = true;

        Digit7KeyHeld = Keyboard.GetState().IsKeyDown(Keys.D7);

        Digit8KeyPressed = false;
        Digit8KeyReleased = false;

        if (Digit8KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.D8))
                Digit8KeyPressed = true;

        if (Digit8KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.D8))
                Digit8KeyReleased = true;

        Digit8KeyHeld = Keyboard.GetState().IsKeyDown(Keys.D8);

        Digit9KeyPressed = false;
        Digit9KeyReleased = false;

        if (Digit9KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.D9))
                Digit9KeyPressed = true;

        if (Digit9KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.D9))
                Digit9KeyReleased = true;

        Digit9KeyHeld = Keyboard.GetState().IsKeyDown(Keys.D9);

        #endregion
        #region letters

        // Letter blocks do not exclude one another. Pressing A and B together sets
        // LetterAKeyPressed and LetterBKeyPressed on the same call.
        LetterAKeyPressed = false;
        LetterAKeyReleased = false;

        if (LetterAKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.A))
                LetterAKeyPressed = true;

        if (LetterAKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.A))
                LetterAKeyReleased = true;

        LetterAKeyHeld = Keyboard.GetState().IsKeyDown(Keys.A);

        LetterBKeyPressed = false;
        LetterBKeyReleased = false;

        if (LetterBKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.B))
                LetterBKeyPressed = true;

        if (LetterBKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.B))
                LetterBKeyReleased = true;

        LetterBKeyHeld = Keyboard.GetState().IsKeyDown(Keys.B);

        LetterCKeyPressed = false;
        LetterCKeyReleased = false;

        if (LetterCKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.C))
                LetterCKeyPressed = true;

        if (LetterCKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.C))
                LetterCKeyReleased = true;

        LetterCKeyHeld = Keyboard.GetState().IsKeyDown(Keys.C);

        LetterDKeyPressed = false;
        LetterDKeyReleased = false;

        // Keys.D here is the letter key, not one of the Keys.D0 to Keys.D9 digit values read in
        // the digits region.
        if (LetterDKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.D))
                LetterDKeyPressed = true;

        if (LetterDKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.D))
                LetterDKeyReleased = true;

        LetterDKeyHeld = Keyboard.GetState().IsKeyDown(Keys.D);

        LetterEKeyPressed = false;
        LetterEKeyReleased = false;

        if (LetterEKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.E))
                LetterEKeyPressed = true;

        if (LetterEKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.E))
                LetterEKeyReleased = true;

        LetterEKeyHeld = Keyboard.GetState().IsKeyDown(Keys.E);

        LetterFKeyPressed = false;
        LetterFKeyReleased = false;

        if (LetterFKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.F))
                LetterFKeyPressed = true;

        if (LetterFKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.F))
                LetterFKeyReleased = true;

        LetterFKeyHeld = Keyboard.GetState().IsKeyDown(Keys.F);

        LetterGKeyPressed = false;
        LetterGKeyReleased = false;

        if (LetterGKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.G))
                LetterGKeyPressed = true;

        if (LetterGKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.G))
                LetterGKeyReleased = true;

        LetterGKeyHeld = Keyboard.GetState().IsKeyDown(Keys.G);

        LetterHKeyPressed = false;
        LetterHKeyReleased = false;

        if (LetterHKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.H))
                LetterHKeyPressed = true;

        if (LetterHKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.H))
                LetterHKeyReleased = true;

        LetterHKeyHeld = Keyboard.GetState().IsKeyDown(Keys.H);

        LetterIKeyPressed = false;
        LetterIKeyReleased = false;

        if (LetterIKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.I))
                LetterIKeyPressed = true;

        if (LetterIKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.I))
                LetterIKeyReleased = true;

        LetterIKeyHeld = Keyboard.GetState().IsKeyDown(Keys.I);

        LetterJKeyPressed = false;
        LetterJKeyReleased = false;

        if (LetterJKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.J))
                LetterJKeyPressed = true;

        if (LetterJKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.J))
                LetterJKeyReleased = true;

        LetterJKeyHeld = Keyboard.GetState().IsKeyDown(Keys.J);

        LetterKKeyPressed = false;
        LetterKKeyReleased = false;

        if (LetterKKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.K))
                LetterKKeyPressed = true;

        if (LetterKKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.K))
                LetterKKeyReleased = true;

        LetterKKeyHeld = Keyboard.GetState().IsKeyDown(Keys.K);

        LetterLKeyPressed = false;
        LetterLKeyReleased = false;

        if (LetterLKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.L))
                LetterLKeyPressed = true;

        if (LetterLKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.L))
                LetterLKeyReleased = true;

        LetterLKeyHeld = Keyboard.GetState().IsKeyDown(Keys.L);

        LetterMKeyPressed = false;
        LetterMKeyReleased = false;

        if (LetterMKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.M))
                LetterMKeyPressed = true;

        if (LetterMKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.M))
                LetterMKeyReleased = true;

        LetterMKeyHeld = Keyboard.GetState().IsKeyDown(Keys.M);

        LetterNKeyPressed = false;
        LetterNKeyReleased = false;

        if (LetterNKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.N))
                LetterNKeyPressed = true;

        if (LetterNKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.N))
                LetterNKeyReleased = true;

        LetterNKeyHeld = Keyboard.GetState().IsKeyDown(Keys.N);

        LetterOKeyPressed = false;
        LetterOKeyReleased = false;

        if (LetterOKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.O))
                LetterOKeyPressed = true;

        if (LetterOKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.O))
                LetterOKeyReleased = true;

        LetterOKeyHeld = Keyboard.GetState().IsKeyDown(Keys.O);

        LetterPKeyPressed = false;
        LetterPKeyReleased = false;

        if (LetterPKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.P))
                LetterPKeyPressed = true;

        if (LetterPKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.P))
                LetterPKeyReleased = true;

        LetterPKeyHeld = Keyboard.GetState().IsKeyDown(Keys.P);

        LetterQKeyPressed = false;
        LetterQKeyReleased = false;

        if (LetterQKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Q))
                LetterQKeyPressed = true;

        if (LetterQKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Q))
                LetterQKeyReleased = true;

        LetterQKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Q);

        LetterRKeyPressed = false;
        LetterRKeyReleased = false;

        if (LetterRKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.R))
                LetterRKeyPressed = true;

        if (LetterRKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.R))
                LetterRKeyReleased = true;

        LetterRKeyHeld = Keyboard.GetState().IsKeyDown(Keys.R);

        LetterSKeyPressed = false;
        LetterSKeyReleased = false;

        if (LetterSKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.S))
                LetterSKeyPressed = true;

        if (LetterSKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.S))
                LetterSKeyReleased = true;

        LetterSKeyHeld = Keyboard.GetState().IsKeyDown(Keys.S);

        LetterTKeyPressed = false;
        LetterTKeyReleased = false;

        if (LetterTKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.T))
                LetterTKeyPressed = true;

        if (LetterTKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.T))
                LetterTKeyReleased = true;

        LetterTKeyHeld = Keyboard.GetState().IsKeyDown(Keys.T);

        LetterUKeyPressed = false;
        LetterUKeyReleased = false;

        if (LetterUKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.U))
                LetterUKeyPressed = true;

        if (LetterUKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.U))
                LetterUKeyReleased = true;

        LetterUKeyHeld = Keyboard.GetState().IsKeyDown(Keys.U);

        LetterVKeyPressed = false;
        LetterVKeyReleased = false;

        if (LetterVKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.V))
                LetterVKeyPressed = true;

        if (LetterVKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.V))
                LetterVKeyReleased = true;

        LetterVKeyHeld = Keyboard.GetState().IsKeyDown(Keys.V);

        LetterWKeyPressed = false;
        LetterWKeyReleased = false;

        if (LetterWKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.W))
                LetterWKeyPressed = true;

        if (LetterWKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.W))
                LetterWKeyReleased = true;

        LetterWKeyHeld = Keyboard.GetState().IsKeyDown(Keys.W);

        LetterXKeyPressed = false;
        LetterXKeyReleased = false;

        if (LetterXKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.X))
                LetterXKeyPressed = true;

        if (LetterXKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.X))
                LetterXKeyReleased = true;

        LetterXKeyHeld = Keyboard.GetState().IsKeyDown(Keys.X);

        LetterYKeyPressed = false;
        LetterYKeyReleased = false;

        if (LetterYKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Y))
                LetterYKeyPressed = true;

        if (LetterYKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Y))
                LetterYKeyReleased = true;

        LetterYKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Y);

        // Last letter block. After it, all 26 letter trios reflect the current poll.
        LetterZKeyPressed = false;
        LetterZKeyReleased = false;

        if (LetterZKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Z))
                LetterZKeyPressed = true;

        if (LetterZKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Z))
                LetterZKeyReleased = true;

        LetterZKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Z);

        #endregion
        #region function keys

        // Function keys use the same one-call edges. A caller toggling a setting on F1 should read
        // F1KeyPressed, so one tap changes the setting once instead of on every poll while the key
        // is down.
        F1KeyPressed = false;
        F1KeyReleased = false;

        if (F1KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.F1))
                F1KeyPressed = true;

        if (F1KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.F1))
                F1KeyReleased = true;

        F1KeyHeld = Keyboard.GetState().IsKeyDown(Keys.F1);

        F2KeyPressed = false;
        F2KeyReleased = false;

        if (F2KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.F2))
                F2KeyPressed = true;

        if (F2KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.F2))
                F2KeyReleased = true;

        F2KeyHeld = Keyboard.GetState().IsKeyDown(Keys.F2);

        F3KeyPressed = false;
        F3KeyReleased = false;

        if (F3KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.F3))
                F3KeyPressed = true;

        if (F3KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.F3))
                F3KeyReleased = true;

        F3KeyHeld = Keyboard.GetState().IsKeyDown(Keys.F3);

        F4KeyPressed = false;
        F4KeyReleased = false;

        if (F4KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.F4))
                F4KeyPressed = true;

        if (F4KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.F4))
                F4KeyReleased = true;

        F4KeyHeld = Keyboard.GetState().IsKeyDown(Keys.F4);

        F5KeyPressed = false;
        F5KeyReleased = false;

        if (F5KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.F5))
                F5KeyPressed = true;

        if (F5KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.F5))
                F5KeyReleased = true;

        F5KeyHeld = Keyboard.GetState().IsKeyDown(Keys.F5);

        F6KeyPressed = false;
        F6KeyReleased = false;

        if (F6KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.F6))
                F6KeyPressed = true;

        if (F6KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.F6))
                F6KeyReleased = true;

        F6KeyHeld = Keyboard.GetState().IsKeyDown(Keys.F6);

        F7KeyPressed = false;
        F7KeyReleased = false;

        if (F7KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.F7))
                F7KeyPressed = true;

        if (F7KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.F7))
                F7KeyReleased = true;

        F7KeyHeld = Keyboard.GetState().IsKeyDown(Keys.F7);

        F8KeyPressed = false;
        F8KeyReleased = false;

        if (F8KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.F8))
                F8KeyPressed = true;

        if (F8KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.F8))
                F8KeyReleased = true;

        F8KeyHeld = Keyboard.GetState().IsKeyDown(Keys.F8);

        F9KeyPressed = false;
        F9KeyReleased = false;

        if (F9KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.F9))
                F9KeyPressed = true;

        if (F9KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.F9))
                F9KeyReleased = true;

        F9KeyHeld = Keyboard.GetState().IsKeyDown(Keys.F9);

        F10KeyPressed = false;
        F10KeyReleased = false;

        if (F10KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.F10))
                F10KeyPressed = true;

        if (F10KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.F10))
                F10KeyReleased = true;

        F10KeyHeld = Keyboard.GetState().IsKeyDown(Keys.F10);

        F11KeyPressed = false;
        F11KeyReleased = false;

        if (F11KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.F11))
                F11KeyPressed = true;

        if (F11KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.F11))
                F11KeyReleased = true;

        F11KeyHeld = Keyboard.GetState().IsKeyDown(Keys.F11);

        // Driven by Keys.F12; it ends the function-key region.
        F12KeyPressed = false;
        F12KeyReleased = false;

        if (F12KeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.F12))
                F12KeyPressed = true;

        if (F12KeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.F12))
                F12KeyReleased = true;

        F12KeyHeld = Keyboard.GetState().IsKeyDown(Keys.F12);

        #endregion
        #region editing keys

        // Backspace reads Keys.Back. Holding it gives a single BackspaceKeyPressed. Repeated
        // deletion while held has to be built by the caller from BackspaceKeyHeld and its own
        // timing, because no repeat is generated here.
        BackspaceKeyPressed = false;
        BackspaceKeyReleased = false;

        if (BackspaceKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Back))
                BackspaceKeyPressed = true;

        if (BackspaceKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Back))
                BackspaceKeyReleased = true;

        BackspaceKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Back);

        EscapeKeyPressed = false;
        EscapeKeyReleased = false;

        if (EscapeKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
                EscapeKeyPressed = true;

        if (EscapeKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Escape))
                EscapeKeyReleased = true;

        EscapeKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Escape);

        // Home, End, PageUp and PageDown each read the Keys value of the same name.
        HomeKeyPressed = false;
        HomeKeyReleased = false;

        if (HomeKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Home))
                HomeKeyPressed = true;

        if (HomeKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Home))
                HomeKeyReleased = true;

        HomeKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Home);

        EndKeyPressed = false;
        EndKeyReleased = false;

        if (EndKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.End))
                EndKeyPressed = true;

        if (EndKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.End))
                EndKeyReleased = true;

        EndKeyHeld = Keyboard.GetState().IsKeyDown(Keys.End);

        PageUpKeyPressed = false;
        PageUpKeyReleased = false;

        if (PageUpKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.PageUp))
                PageUpKeyPressed = true;

        if (PageUpKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.PageUp))
                PageUpKeyReleased = true;

        PageUpKeyHeld = Keyboard.GetState().IsKeyDown(Keys.PageUp);

        PageDownKeyPressed = false;
        PageDownKeyReleased = false;

        if (PageDownKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.PageDown))
                PageDownKeyPressed = true;

        if (PageDownKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.PageDown))
                PageDownKeyReleased = true;

        PageDownKeyHeld = Keyboard.GetState().IsKeyDown(Keys.PageDown);

        DeleteKeyPressed = false;
        DeleteKeyReleased = false;

        if (DeleteKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Delete))
                DeleteKeyPressed = true;

        if (DeleteKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Delete))
                DeleteKeyReleased = true;

        DeleteKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Delete);

        // Insert is the final block. Once it finishes, every Pressed, Released and Held field in
        // the class has been rewritten for this call. PollKeys returns nothing, so callers read
        // the results from the fields.
        InsertKeyPressed = false;
        InsertKeyReleased = false;

        if (InsertKeyHeld == false)
            if (Keyboard.GetState().IsKeyDown(Keys.Insert))
                InsertKeyPressed = true;

        if (InsertKeyHeld == true)
            if (!Keyboard.GetState().IsKeyDown(Keys.Insert))
                InsertKeyReleased = true;

        InsertKeyHeld = Keyboard.GetState().IsKeyDown(Keys.Insert);

        #endregion
    }
}
