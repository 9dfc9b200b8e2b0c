/*
 * Defines two option controls. ValueReadout spawns a LinkedSlider that links back to it. Once
 * armed, it copies one GameSettings value chosen by sourceIndex into currentValue, a single time.
 * ToggleButton is a press-and-release switch: a press inside its bounds sets isHeld, a release
 * inside flips the GameSettings setting chosen by buttonIndex, and a release anywhere clears
 * isHeld. Its OnCollide refreshes the on/off frame and the hover or held sub-frame that
 * DrawAnimated draws, along with one of two labels.
 */
using Microsoft.Xna.Framework;

public sealed class ValueReadout : GameObject
{
    /// <summary>
    /// Created in OnStart at this readout's position, with its Link pointing back here.
    /// </summary>
    private LinkedSlider slider;
    public int storedValue;
    public int currentValue;
    /// <summary>
    /// isArmed starts the one-time copy in OnCollide, and isResolved stops it from repeating.
    /// </summary>
    public bool isArmed;
    public bool isResolved;
    public bool isVisibleForPhase;
    /// <summary>
    /// The default of -1 matches no source, so currentValue keeps its value when the copy runs.
    /// </summary>
    public int sourceIndex = -1;
    public int rangeMax = 100;

    public ValueReadout(Vector2 position) : base(position)
    {
    }

    public ValueReadout(Vector2 position, int id) : base(position, id)
    {
    }

    public override void OnCreated()
    {
        Category = 12;
        Priority = 0;
        Label = ResourceStrings.GetString(1092257979);
        SetFrame(3);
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
        GameState.currentScene.Emitters.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }

    public override void OnStart(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // The readout shows when isVisibleForPhase matches GameSettings.IsPaused, or in scene
            // index 4. For example, with isVisibleForPhase false it is visible only while not
            // paused. This is computed only here.
            Animated = isVisibleForPhase == GameSettings.IsPaused || MouseHelper.GetCurrentSceneIndex() == 4;
            // Each OnStart call creates a new kind 13 object at X, Y and links it to this readout.
            slider = GameUtilities.CreateObjectByKind(X, Y, 13) as LinkedSlider;
            slider.Link = this;
        }
    }

    public override void OnCollide(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // Runs once per arming: it copies while isArmed is set and isResolved is not, then
            // sets isResolved.
            if (isArmed && !isResolved)
            {
                // Sources 0 to 11 are the time-attack values, 12 to 14 are volumes converted with
                // ToInt, and 15 to 23 are CounterAlpha to CounterIota.
                switch (sourceIndex)
                {
                    case 0:
                        currentValue = GameSettings.TimeAttackTarget;
                        break;
                    case 1:
                        currentValue = GameSettings.TimeAttackScaleStart;
                        break;
                    case 2:
                        currentValue = GameSettings.TimeAttackScaleEnd;
                        break;
                    case 3:
                        currentValue = GameSettings.TimeAttackRotationStart;
                        break;
                    case 4:
                        currentValue = GameSettings.TimeAttackRotationEnd;
                        break;
                    case 5:
                        currentValue = GameSettings.TimeAttackAlphaStart;
                        break;
                    case 6:
                        currentValue = GameSettings.TimeAttackAlphaEnd;
                        break;
                    case 7:
                        currentValue = GameSettings.TimeAttackSpeedStart;
                        break;
                    case 8:
                        currentValue = GameSettings.TimeAttackSpeedEnd;
                        break;
                    case 9:
                        currentValue = GameSettings.TimeAttackMoveThreshold;
                        break;
                    case 10:
                        currentValue = GameSettings.TimeAttackTimeStart;
                        break;
                    case 11:
                        currentValue = GameSettings.TimeAttackTimeEnd;
                        break;
                    case 12:
                        currentValue = GameUtilities.ToInt(GameSettings.GetSfxVolume());
                        break;
                    case 13:
                        currentValue = GameUtilities.ToInt(GameSettings.GetMusicVolume());
                        break;
                    case 14:
                        currentValue = GameUtilities.ToInt(GameSettings.GetAmbientVolume());
                        break;
                    case 15:
                        currentValue = GameSettings.CounterAlpha;
                        break;
                    case 16:
                        currentValue = GameSettings.CounterBeta;
                        break;
                    case 17:
                        currentValue = GameSettings.CounterGamma;
                        break;
                    case 18:
                        currentValue = GameSettings.CounterDelta;
                        break;
                    case 19:
                        currentValue = GameSettings.CounterEpsilon;
                        break;
                    case 20:
                        currentValue = GameSettings.CounterZeta;
                        break;
                    case 21:
                        currentValue = GameSettings.CounterEta;
                        break;
                    case 22:
                        currentValue = GameSettings.CounterTheta;
                        break;
                    case 23:
                        currentValue = GameSettings.CounterIota;
                        break;
                }
                // Set even when sourceIndex matched no case, which still ends the copy.
                isResolved = true;
            }
        }
    }

    public override void DrawAnimated(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 8)
        {
            if (Animated)
            {
                // Uses a fixed tile 3 with no scaling or tint.
                GameUtilities.DrawTile(3, 0f, X, Y);
            }
        }
    }
}

public sealed class ToggleButton : GameObject
{
    /// <summary>
    /// When true, OnCollide re-reads isOn from the GameSettings value chosen by buttonIndex on each
    /// call. When false, isOn keeps whatever value it was given.
    /// </summary>
    public bool usesStoredState;
    public bool isOn;
    public bool isHeld;
    public bool isHovered;
    public float pointerX;
    public float pointerY;
    /// <summary>
    /// 0 to 5 select the time-attack switches, which also call SlotReplacer.ReplaceSlot, and 6 to 8
    /// select FlagAlpha, FlagBeta and FlagGamma. The default of -1 selects nothing.
    /// </summary>
    public int buttonIndex = -1;

    public ToggleButton(Vector2 position) : base(position)
    {
    }

    public ToggleButton(Vector2 position, int id) : base(position, id)
    {
    }

    public override void OnCreated()
    {
        Category = 14;
        Priority = 0;
        Label = ResourceStrings.GetString(1092258031);
        SetFrame(5);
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
        GameState.currentScene.Hazards.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }

    public override void OnStart(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // FrameStep 0 stops automatic animation so that OnCollide can set FrameTimer to
            // sub-frame 0, 1 or 2 by hand.
            FrameStep = 0f;
            FrameTimer = 0f;
            Animated = !GameSettings.IsPaused || MouseHelper.GetCurrentSceneIndex() == 4;
        }
    }

    public override void OnEnter(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 4)
        {
            // The button counts as held only when pad button 1 is pressed, the pointer is inside
            // the button, and GameSettings.LocalizedSubtitle equals the given resource string.
            if (GameUtilities.IsPadButtonPressed(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
            {
                isHeld = true;
            }
        }
        if (eventIndex == -1 || eventIndex == 7)
        {
            // The setting flips only if the release happens inside the button after a press that
            // began inside it.
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && isHeld)
            {
                switch (buttonIndex)
                {
                    case 0:
                        GameSettings.TimeAttackScaleEnabled = !GameSettings.TimeAttackScaleEnabled;
                        // Each time-attack switch passes its own three numbers to ReplaceSlot: 1
                        // to 3, 4 to 6, and so on up to 15 to 17.
                        SlotReplacer.ReplaceSlot(1, 2, 3);
                        break;
                    case 1:
                        GameSettings.TimeAttackRotationEnabled = !GameSettings.TimeAttackRotationEnabled;
                        SlotReplacer.ReplaceSlot(4, 5, 6);
                        break;
                    case 2:
                        GameSettings.TimeAttackAlphaEnabled = !GameSettings.TimeAttackAlphaEnabled;
                        SlotReplacer.ReplaceSlot(7, 8, 9);
                        break;
                    case 3:
                        GameSettings.TimeAttackSpeedEnabled = !GameSettings.TimeAttackSpeedEnabled;
                        SlotReplacer.ReplaceSlot(10, 11, 12);
                        break;
                    case 4:
                        GameSettings.TimeAttackMoveEnabled = !GameSettings.TimeAttackMoveEnabled;
                        SlotReplacer.ReplaceSlot(13, 14, 14);
                        break;
                    case 5:
                        GameSettings.TimeAttackTimeEnabled = !GameSettings.TimeAttackTimeEnabled;
                        SlotReplacer.ReplaceSlot(15, 16, 17);
                        break;
                    case 6:
                        GameSettings.FlagAlpha = !GameSettings.FlagAlpha;
                        break;
                    case 7:
                        GameSettings.FlagBeta = !GameSettings.FlagBeta;
                        break;
                    case 8:
                        GameSettings.FlagGamma = !GameSettings.FlagGamma;
                        break;
                }
                isHeld = false;
            }
        }
        // A release anywhere clears isHeld, so pressing inside and releasing outside changes
        // nothing. With eventIndex -1 the three blocks run in the order press, release inside,
        // release anywhere.
        if (eventIndex == -1 || eventIndex == 56)
        {
            if (GameUtilities.IsPadButtonReleased(1))
            {
                isHeld = false;
            }
        }
    }

    public override void OnCollide(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // Unlike ValueReadout, the visibility rule is re-evaluated on every call: hidden while
            // paused unless the scene index is 4.
            Animated = !GameSettings.IsPaused || MouseHelper.GetCurrentSceneIndex() == 4;
            if (usesStoredState)
            {
                switch (buttonIndex)
                {
                    case 0:
                        isOn = GameSettings.TimeAttackScaleEnabled;
                        break;
                    case 1:
                        isOn = GameSettings.TimeAttackRotationEnabled;
                        break;
                    case 2:
                        isOn = GameSettings.TimeAttackAlphaEnabled;
                        break;
                    case 3:
                        isOn = GameSettings.TimeAttackSpeedEnabled;
                        break;
                    case 4:
                        isOn = GameSettings.TimeAttackMoveEnabled;
                        break;
                    case 5:
                        isOn = GameSettings.TimeAttackTimeEnabled;
                        break;
                    case 6:
                        isOn = GameSettings.FlagAlpha;
                        break;
                    case 7:
                        isOn = GameSettings.FlagBeta;
                        break;
                    case 8:
                        isOn = GameSettings.FlagGamma;
                        break;
                }
            }
            // Frame 15 shows the off state and frame 30 the on state.
            if (!isOn)
            {
                SetFrame(15);
            }
            else
            {
                SetFrame(30);
            }
            // Hover and held feedback update only while the subtitle matches. Otherwise FrameTimer
            // keeps its last value.
            if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
            {
                float left = X;
                float top = Y;
                float right = X + GetSpriteColumn();
                float bottom = Y + GetSpriteRow();
                pointerX = MouseHelper.mouseDeltaX;
                pointerY = MouseHelper.mouseDeltaY;
                // The comparisons are strict, so a pointer exactly on an edge, such as pointerX
                // equal to X, does not count as hovering.
                if (pointerX > left && pointerX < right && pointerY > top && pointerY < bottom)
                {
                    isHovered = true;
                }
                else
                {
                    isHovered = false;
                }
                // Held takes priority over hovered because it is assigned last: held gives 2,
                // hovered gives 1, and neither gives 0.
                FrameTimer = 0f;
                if (isHovered)
                {
                    FrameTimer = 1f;
                }
                if (isHeld)
                {
                    FrameTimer = 2f;
                }
            }
        }
    }

    public override void DrawAnimated(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 8)
        {
            if (Animated)
            {
                // Draws the frame chosen in OnCollide with FrameTimer as its sub-frame, unscaled
                // and untinted.
                GameUtilities.DrawTileWithAlpha(GetFrame(), FrameTimer, X, Y, 1f, 1f, 0f, Color.White, 1f);
                GameUtilities.SetFont(15);
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.SetTextAlignX(1);
                GameUtilities.SetTextAlignY(1);
                // The label is centred at X plus half of GetSpriteColumn() and Y plus half of
                // GetSpriteRow(), the same extents the hover test uses.
                float centerX = X + GetSpriteColumn() / 2;
                float centerY = Y + GetSpriteRow() / 2;
                if (!isOn)
                {
                    GameUtilities.DrawTextAt(centerX, centerY, ResourceStrings.GetString(1092258004));
                    return;
                }
                GameUtilities.DrawTextAt(centerX, centerY, ResourceStrings.GetString(1092257989));
            }
        }
    }
}
