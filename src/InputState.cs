/*
 * Tracks keyboard and gamepad state for four player slots and turns it into edge-triggered
 * presses. UpdateStates must run once per frame before any query: it shifts the current state into
 * the previous arrays and polls fresh state. A press is a key or button that is down now but was
 * up at the previous update. Queries take an optional player, where null means any of the four,
 * tried in order One to Four. Confirm, cancel and menu-back checks map fixed sets of keys and
 * buttons onto these tests.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

public sealed class InputState
{
    public readonly KeyboardState[] CurrentKeys;
    public readonly GamePadState[] CurrentPads;
    public readonly KeyboardState[] PreviousKeys;
    public readonly GamePadState[] PreviousPads;
    /// <summary>
    /// This class only ever sets an entry to true, so it records that the pad was seen connected at
    /// some update, not that it is connected now.
    /// </summary>
    public readonly bool[] Connected;
    public InputState()
    {
        CurrentKeys = new KeyboardState[4];
        CurrentPads = new GamePadState[4];
        PreviousKeys = new KeyboardState[4];
        PreviousPads = new GamePadState[4];
        Connected = new bool[4];
    }
    public void UpdateStates()
    {
        int i;
        for (i = 0; i < 4; i++)
        {
            PreviousKeys[i] = CurrentKeys[i];
            PreviousPads[i] = CurrentPads[i];
            // Previous state must be copied before polling, or both arrays would hold the same
            // frame and no press would ever register.
            CurrentKeys[i] = Keyboard.GetState((PlayerIndex)i);
            CurrentPads[i] = GamePad.GetState((PlayerIndex)i);
            if (CurrentPads[i].IsConnected)
            {
                Connected[i] = true;
            }
        }
    }
    public bool TryKeyPressed(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
    {
        if (controllingPlayer.HasValue)
        {
            playerIndex = controllingPlayer.Value;
            int k = (int)playerIndex;
            return CurrentKeys[k].IsKeyDown(key) && PreviousKeys[k].IsKeyUp(key);
        }
        // With no player given, the first player with a fresh press wins and is written to
        // playerIndex; if none has one, the result is false and playerIndex is left at Four, the
        // last slot tried.
        return TryKeyPressed(key, PlayerIndex.One, out playerIndex) || TryKeyPressed(key, PlayerIndex.Two, out playerIndex) || TryKeyPressed(key, PlayerIndex.Three, out playerIndex) || TryKeyPressed(key, PlayerIndex.Four, out playerIndex);
    }
    public bool TryButtonPressed(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
    {
        if (controllingPlayer.HasValue)
        {
            playerIndex = controllingPlayer.Value;
            int k = (int)playerIndex;
            return CurrentPads[k].IsButtonDown(button) && PreviousPads[k].IsButtonUp(button);
        }
        return TryButtonPressed(button, PlayerIndex.One, out playerIndex) || TryButtonPressed(button, PlayerIndex.Two, out playerIndex) || TryButtonPressed(button, PlayerIndex.Three, out playerIndex) || TryButtonPressed(button, PlayerIndex.Four, out playerIndex);
    }
    public bool TryConfirmPressed(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
    {
        // The checks short-circuit in this order, so with a null player every slot is tested for
        // Space before any slot is tested for Enter.
        return TryKeyPressed(Keys.Space, controllingPlayer, out playerIndex) || TryKeyPressed(Keys.Enter, controllingPlayer, out playerIndex) || TryButtonPressed(Buttons.A, controllingPlayer, out playerIndex) || TryButtonPressed(Buttons.Start, controllingPlayer, out playerIndex);
    }
    public bool TryCancelPressed(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
    {
        return TryKeyPressed(Keys.Escape, controllingPlayer, out playerIndex) || TryButtonPressed(Buttons.B, controllingPlayer, out playerIndex) || TryButtonPressed(Buttons.Back, controllingPlayer, out playerIndex);
    }
    public bool IsConfirmPressed(PlayerIndex? controllingPlayer)
    {
        PlayerIndex playerIndex;
        return TryConfirmPressed(controllingPlayer, out playerIndex);
    }
    public bool IsCancelPressed(PlayerIndex? controllingPlayer)
    {
        PlayerIndex playerIndex;
        return TryCancelPressed(controllingPlayer, out playerIndex);
    }
    public bool IsMenuBackPressed(PlayerIndex? controllingPlayer)
    {
        PlayerIndex playerIndex;
        return TryKeyPressed(Keys.Escape, controllingPlayer, out playerIndex) || TryButtonPressed(Buttons.Back, controllingPlayer, out playerIndex) || TryButtonPressed(Buttons.Start, controllingPlayer, out playerIndex);
    }
}
