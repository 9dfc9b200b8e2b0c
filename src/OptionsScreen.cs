/*
 * Three scene objects that share one lifecycle: an options menu that moves a selection over twenty
 * entries (indices 0 to 19) and edits clamped GameSettings values, an overlay that starts and
 * stops sounds by GameSettings.FlagAlpha, polls input and can draw a border, and a high-score
 * table drawn from eleven GameSettings slots. Each registers itself in the scene's TileList and
 * one other scene list in OnCreated, and runs OnStart right there if the scene is already loaded.
 * Each handler acts only when eventIndex is -1 or its own index, so -1 runs every branch.
 * OptionsScreen's logic and drawing share selectedIndex and the GameSettings enabled flags, so
 * navigation skips exactly the optional rows that drawing hides. Both screens read
 * GameSettings.IsPaused to swap in a paused text and a smaller input set, and change scene through
 * MouseHelper.SetCurrentSceneIndex.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// Options menu with a selection cursor over twenty entries: entries 0 to 17 form the left column
/// and pair one to one with the GameSettings time-attack values and enabled flags, while 18 and 19
/// form a right column of two actions. OnCollide moves and edits, DrawAnimated shows the same
/// entries with the selected one in yellow.
/// </summary>
public sealed class OptionsScreen : GameObject
{
    /// <summary>
    /// Compared with updateInterval in both OnCollide and DrawAnimated; menu logic and menu drawing
    /// run only in frames where the two are equal.
    /// </summary>
    int frameCounter;
    bool isSuspended;
    /// <summary>
    /// Public, so whoever creates the screen can set it; the menu works only while it equals
    /// frameCounter.
    /// </summary>
    public int updateInterval;
    /// <summary>
    /// Cursor position, kept in the range 0 to 19 by the wrap rules in OnCollide. It starts at 0x13
    /// (19), the last entry in the right column.
    /// </summary>
    public int selectedIndex = 0x13;
    /// <summary>
    /// These four lists stay empty until OnStart, which appends twenty entries to each when the
    /// subtitle check matches; the entries are appended, so a second OnStart makes each list longer
    /// by another twenty.
    /// </summary>
    public List<float> itemPositionsX = new List<float>();
    public List<float> itemPositionsY = new List<float>();
    public List<float> itemVelocitiesX = new List<float>();
    public List<float> itemVelocitiesY = new List<float>();
    public OptionsScreen(Vector2 position)
          : base(position)
    {
    }
    public OptionsScreen(Vector2 position, int id)
          : base(position, id)
    {
    }
    /// <summary>
    /// Registers the screen in TileList and in its own list. When the scene has already started,
    /// OnStart runs here at once and IsMoving is set, so a screen created mid-scene still gets its
    /// start step.
    /// </summary>
    public override void OnCreated()
    {
        Category = 3;
        Priority = 0;
        Label = ResourceStrings.GetString(1092256039);
        SetFrame(-1);
        SetFrameOverride(-1);
        // Hidden, yet DrawAnimated still draws the menu, because that method checks Animated
        // rather than Visible.
        Visible = false;
        FrameStep = 1f;
        // Copies the spawn position into X and Y and then into the four fields below, so all of
        // them begin with position values.
        X = Position.X;
        Y = Position.Y;
        Radius = X;
        Weight = Y;
        Deceleration = X;
        TurnRate = Y;
        Solid = false;
        Animated = true;
        // Clears every slot so a reused object starts with no leftover slot values.
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i] = 0;
        }
        GameState.currentScene.TileList.Add(this);
        // Beside TileList, the menu is stored in the scene's Doors list; the other two classes
        // here use Bullets and Switches instead.
        GameState.currentScene.Doors.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }
    /// <summary>
    /// Builds the menu's child objects: six ToggleButtons (kind 14) with buttonIndex 0 to 5, one
    /// kind-46 object, and twelve ValueReadouts (kind 12) with sourceIndex 0 to 11. Each child is
    /// placed at a fixed screen coordinate.
    /// </summary>
    public override void OnStart(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // Only when the localized subtitle equals this resource string are the mouse deltas
            // copied into the timing fields and the four item lists filled.
            if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
            {
                // The current mouse deltas are stored as they are, with no scaling, into
                // ElapsedSeconds and TotalSeconds.
                GameSettings.ElapsedSeconds = MouseHelper.mouseDeltaX;
                GameSettings.TotalSeconds = MouseHelper.mouseDeltaY;
                // Appends twenty items, one for each menu index 0 to 19. Each starts at X 0 and Y
                // 300 with zero velocity in both axes.
                for (int item = 0; item < 20; item++)
                {
                    this.itemPositionsX.Add(0f);
                    this.itemPositionsY.Add(300f);
                    this.itemVelocitiesX.Add(0f);
                    this.itemVelocitiesY.Add(0f);
                }
            }
            // The as-cast relies on kind 14 producing a ToggleButton; if it produced anything
            // else, as would give null and the next field write would throw
            // NullReferenceException. The same holds for every toggle and readout below.
            ToggleButton firstToggle = GameUtilities.CreateObjectByKind(253f, 166f, 14) as ToggleButton;
            firstToggle.buttonIndex = 0;
            // Every toggle gets usesStoredState = true; only the buttonIndex and the position
            // differ between the six.
            firstToggle.usesStoredState = true;
            ToggleButton secondToggle = GameUtilities.CreateObjectByKind(311f, 259f, 14) as ToggleButton;
            secondToggle.buttonIndex = 1;
            secondToggle.usesStoredState = true;
            ToggleButton thirdToggle = GameUtilities.CreateObjectByKind(256f, 347f, 14) as ToggleButton;
            thirdToggle.buttonIndex = 2;
            thirdToggle.usesStoredState = true;
            ToggleButton fourthToggle = GameUtilities.CreateObjectByKind(273f, 436f, 14) as ToggleButton;
            fourthToggle.buttonIndex = 3;
            fourthToggle.usesStoredState = true;
            ToggleButton fifthToggle = GameUtilities.CreateObjectByKind(253f, 526f, 14) as ToggleButton;
            fifthToggle.buttonIndex = 4;
            fifthToggle.usesStoredState = true;
            ToggleButton sixthToggle = GameUtilities.CreateObjectByKind(317f, 586f, 14) as ToggleButton;
            sixthToggle.buttonIndex = 5;
            sixthToggle.usesStoredState = true;
            // The kind-46 object is created at (800, 247) and its reference is dropped, so this
            // method configures nothing on it.
            GameUtilities.CreateObjectByKind(800f, 247f, 46);
            // Each readout gets the bounds of the setting group it sits beside: index 0 uses the
            // Option bounds, 1 and 2 group one, 3 and 4 group two, 5 and 6 group three, 7 and 8
            // group four, 9 group five, and 10 and 11 group six. storedValue begins at that
            // group's minimum and rangeMax at its maximum.
            ValueReadout firstReadout = GameUtilities.CreateObjectByKind(340f, 152f, 12) as ValueReadout;
            firstReadout.sourceIndex = 0;
            firstReadout.storedValue = GameSettings.OptionMinimum;
            firstReadout.rangeMax = GameSettings.OptionMaximum;
            firstReadout.isArmed = true;
            // Readouts 1 and 2 share the group-one bounds, like TimeAttackScaleStart and
            // TimeAttackScaleEnd, which OnCollide clamps to the same group.
            ValueReadout secondReadout = GameUtilities.CreateObjectByKind(395f, 213f, 12) as ValueReadout;
            secondReadout.sourceIndex = 1;
            secondReadout.storedValue = GameSettings.GroupOneMinimum;
            secondReadout.rangeMax = GameSettings.GroupOneMaximum;
            secondReadout.isArmed = true;
            ValueReadout thirdReadout = GameUtilities.CreateObjectByKind(367f, 243f, 12) as ValueReadout;
            thirdReadout.sourceIndex = 2;
            thirdReadout.storedValue = GameSettings.GroupOneMinimum;
            thirdReadout.rangeMax = GameSettings.GroupOneMaximum;
            thirdReadout.isArmed = true;
            ValueReadout fourthReadout = GameUtilities.CreateObjectByKind(452f, 302f, 12) as ValueReadout;
            fourthReadout.sourceIndex = 3;
            fourthReadout.storedValue = GameSettings.GroupTwoMinimum;
            fourthReadout.rangeMax = GameSettings.GroupTwoMaximum;
            fourthReadout.isArmed = true;
            ValueReadout fifthReadout = GameUtilities.CreateObjectByKind(440f, 332f, 12) as ValueReadout;
            fifthReadout.sourceIndex = 4;
            fifthReadout.storedValue = GameSettings.GroupTwoMinimum;
            fifthReadout.rangeMax = GameSettings.GroupTwoMaximum;
            fifthReadout.isArmed = true;
            ValueReadout sixthReadout = GameUtilities.CreateObjectByKind(390f, 393f, 12) as ValueReadout;
            sixthReadout.sourceIndex = 5;
            sixthReadout.storedValue = GameSettings.GroupThreeMinimum;
            sixthReadout.rangeMax = GameSettings.GroupThreeMaximum;
            sixthReadout.isArmed = true;
            ValueReadout seventhReadout = GameUtilities.CreateObjectByKind(384f, 423f, 12) as ValueReadout;
            seventhReadout.sourceIndex = 6;
            seventhReadout.storedValue = GameSettings.GroupThreeMinimum;
            seventhReadout.rangeMax = GameSettings.GroupThreeMaximum;
            seventhReadout.isArmed = true;
            ValueReadout eighthReadout = GameUtilities.CreateObjectByKind(391f, 483f, 12) as ValueReadout;
            eighthReadout.sourceIndex = 7;
            eighthReadout.storedValue = GameSettings.GroupFourMinimum;
            eighthReadout.rangeMax = GameSettings.GroupFourMaximum;
            eighthReadout.isArmed = true;
            ValueReadout ninthReadout = GameUtilities.CreateObjectByKind(377f, 513f, 12) as ValueReadout;
            ninthReadout.sourceIndex = 8;
            ninthReadout.storedValue = GameSettings.GroupFourMinimum;
            ninthReadout.rangeMax = GameSettings.GroupFourMaximum;
            ninthReadout.isArmed = true;
            // Group five has one readout because it bounds one value, TimeAttackMoveThreshold.
            ValueReadout tenthReadout = GameUtilities.CreateObjectByKind(410f, 572f, 12) as ValueReadout;
            tenthReadout.sourceIndex = 9;
            tenthReadout.storedValue = GameSettings.GroupFiveMinimum;
            tenthReadout.rangeMax = GameSettings.GroupFiveMaximum;
            tenthReadout.isArmed = true;
            ValueReadout eleventhReadout = GameUtilities.CreateObjectByKind(465f, 633f, 12) as ValueReadout;
            eleventhReadout.sourceIndex = 10;
            eleventhReadout.storedValue = GameSettings.GroupSixMinimum;
            eleventhReadout.rangeMax = GameSettings.GroupSixMaximum;
            eleventhReadout.isArmed = true;
            ValueReadout twelfthReadout = GameUtilities.CreateObjectByKind(445f, 663f, 12) as ValueReadout;
            twelfthReadout.sourceIndex = 11;
            twelfthReadout.storedValue = GameSettings.GroupSixMinimum;
            twelfthReadout.rangeMax = GameSettings.GroupSixMaximum;
            twelfthReadout.isArmed = true;
        }
    }
    /// <summary>
    /// Per-frame menu logic in a fixed order: move up, move down, decrease, increase, reset on a
    /// changed selection, activate, leave. Each step reads the cursor as the step before left it,
    /// so a move and an edit in the same frame act on the newly selected entry.
    /// </summary>
    public override void OnCollide(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            if (!this.isSuspended)
            {
                if (!GameSettings.IsPaused)
                {
                    // All navigation and editing sits behind this gate; in frames where the
                    // counters differ, the menu ignores input, and so do the paused-mode checks in
                    // the else branch below.
                    if (this.frameCounter == this.updateInterval)
                    {
                        // Saved so that LayerZeroReset.ApplyZero runs only when this frame's moves
                        // actually changed the selection.
                        int previousIndex = this.selectedIndex;
                        // Upward move. The cases below jump over an end-value row whose group is
                        // disabled, because DrawAnimated does not draw that row. Example: from 4
                        // with TimeAttackScaleEnabled false, the cursor lands on 2 and skips 3;
                        // with it true, it lands on 3.
                        if (GameSettings.IsRunning)
                        {
                            switch (this.selectedIndex)
                            {
                                case 4:
                                    this.selectedIndex = GameSettings.TimeAttackScaleEnabled ? 3 : 2;
                                    break;
                                case 7:
                                    this.selectedIndex = GameSettings.TimeAttackRotationEnabled ? 6 : 5;
                                    break;
                                case 10:
                                    this.selectedIndex = GameSettings.TimeAttackAlphaEnabled ? 9 : 8;
                                    break;
                                case 13:
                                    this.selectedIndex = GameSettings.TimeAttackSpeedEnabled ? 12 : 11;
                                    break;
                                // The move group has only one dependent row (14), so from 15 the
                                // cursor goes to 14 if moves are enabled and straight to 13 if
                                // not.
                                case 15:
                                    this.selectedIndex = GameSettings.TimeAttackMoveEnabled ? 14 : 13;
                                    break;
                                case 18:
                                    this.selectedIndex = GameSettings.TimeAttackTimeEnabled ? 0x11 : 0x10;
                                    break;
                                // Every other entry steps up by one; stepping up from 0 gives -1,
                                // which wraps to 0x13 (19), the last right-column entry.
                                default:
                                    this.selectedIndex -= 1;
                                    if (this.selectedIndex < 0)
                                    {
                                        this.selectedIndex = 0x13;
                                    }
                                    break;
                            }
                        }
                        // Downward move, the mirror of the upward one: from a start row, or from
                        // the move header at 13, it goes to the dependent row only when the group
                        // is enabled. Example: from 2 with scale disabled the result is 4. If
                        // IsRunning and IsPending are both set, this starts from the index the
                        // upward move produced.
                        if (GameSettings.IsPending)
                        {
                            switch (this.selectedIndex)
                            {
                                case 2:
                                    this.selectedIndex = GameSettings.TimeAttackScaleEnabled ? 3 : 4;
                                    break;
                                case 5:
                                    this.selectedIndex = GameSettings.TimeAttackRotationEnabled ? 6 : 7;
                                    break;
                                case 8:
                                    this.selectedIndex = GameSettings.TimeAttackAlphaEnabled ? 9 : 10;
                                    break;
                                case 11:
                                    this.selectedIndex = GameSettings.TimeAttackSpeedEnabled ? 12 : 13;
                                    break;
                                case 13:
                                    this.selectedIndex = GameSettings.TimeAttackMoveEnabled ? 14 : 15;
                                    break;
                                case 16:
                                    this.selectedIndex = GameSettings.TimeAttackTimeEnabled ? 0x11 : 0x12;
                                    break;
                                // Plain step down; from 19 the index passes 0x13 and wraps to 0.
                                default:
                                    this.selectedIndex++;
                                    if (this.selectedIndex > 0x13)
                                    {
                                        this.selectedIndex = 0;
                                    }
                                    break;
                            }
                        }
                        // Decrease step for the entry now selected: numeric entries drop by one
                        // and are clamped to their group's minimum, and a group's header entry
                        // sets that group's enabled flag to false. Entries 18 and 19 have no case
                        // here, so nothing happens on them.
                        if (GameSettings.FlagKappa)
                        {
                            switch (this.selectedIndex)
                            {
                                // Example: with TimeAttackTarget equal to OptionMinimum, the value
                                // drops one below the minimum and is set back, so it stays at
                                // OptionMinimum.
                                case 0:
                                    GameSettings.TimeAttackTarget -= 1;
                                    if (GameSettings.TimeAttackTarget < GameSettings.OptionMinimum)
                                    {
                                        GameSettings.TimeAttackTarget = GameSettings.OptionMinimum;
                                    }
                                    break;
                                // Entry 1 is the scale header; this step only ever sets the flag
                                // to false, while FlagMu below flips it.
                                case 1:
                                    GameSettings.TimeAttackScaleEnabled = false;
                                    break;
                                // Start and end values of a group share one range; nothing here
                                // keeps start below end, since each is clamped on its own.
                                case 2:
                                    GameSettings.TimeAttackScaleStart -= 1;
                                    if (GameSettings.TimeAttackScaleStart < GameSettings.GroupOneMinimum)
                                    {
                                        GameSettings.TimeAttackScaleStart = GameSettings.GroupOneMinimum;
                                    }
                                    break;
                                case 3:
                                    GameSettings.TimeAttackScaleEnd -= 1;
                                    if (GameSettings.TimeAttackScaleEnd < GameSettings.GroupOneMinimum)
                                    {
                                        GameSettings.TimeAttackScaleEnd = GameSettings.GroupOneMinimum;
                                    }
                                    break;
                                case 4:
                                    GameSettings.TimeAttackRotationEnabled = false;
                                    break;
                                case 5:
                                    GameSettings.TimeAttackRotationStart -= 1;
                                    if (GameSettings.TimeAttackRotationStart < GameSettings.GroupTwoMinimum)
                                    {
                                        GameSettings.TimeAttackRotationStart = GameSettings.GroupTwoMinimum;
                                    }
                                    break;
                                case 6:
                                    GameSettings.TimeAttackRotationEnd -= 1;
                                    if (GameSettings.TimeAttackRotationEnd < GameSettings.GroupTwoMinimum)
                                    {
                                        GameSettings.TimeAttackRotationEnd = GameSettings.GroupTwoMinimum;
                                    }
                                    break;
                                case 7:
                                    GameSettings.TimeAttackAlphaEnabled = false;
                                    break;
                                case 8:
                                    GameSettings.TimeAttackAlphaStart -= 1;
                                    if (GameSettings.TimeAttackAlphaStart < GameSettings.GroupThreeMinimum)
                                    {
                                        GameSettings.TimeAttackAlphaStart = GameSettings.GroupThreeMinimum;
                                    }
                                    break;
                                case 9:
                                    GameSettings.TimeAttackAlphaEnd -= 1;
                                    if (GameSettings.TimeAttackAlphaEnd < GameSettings.GroupThreeMinimum)
                                    {
                                        GameSettings.TimeAttackAlphaEnd = GameSettings.GroupThreeMinimum;
                                    }
                                    break;
                                case 10:
                                    GameSettings.TimeAttackSpeedEnabled = false;
                                    break;
                                case 11:
                                    GameSettings.TimeAttackSpeedStart -= 1;
                                    if (GameSettings.TimeAttackSpeedStart < GameSettings.GroupFourMinimum)
                                    {
                                        GameSettings.TimeAttackSpeedStart = GameSettings.GroupFourMinimum;
                                    }
                                    break;
                                case 12:
                                    GameSettings.TimeAttackSpeedEnd -= 1;
                                    if (GameSettings.TimeAttackSpeedEnd < GameSettings.GroupFourMinimum)
                                    {
                                        GameSettings.TimeAttackSpeedEnd = GameSettings.GroupFourMinimum;
                                    }
                                    break;
                                case 13:
                                    GameSettings.TimeAttackMoveEnabled = false;
                                    break;
                                // The move threshold is the only value in group five.
                                case 14:
                                    GameSettings.TimeAttackMoveThreshold -= 1;
                                    if (GameSettings.TimeAttackMoveThreshold < GameSettings.GroupFiveMinimum)
                                    {
                                        GameSettings.TimeAttackMoveThreshold = GameSettings.GroupFiveMinimum;
                                    }
                                    break;
                                case 15:
                                    GameSettings.TimeAttackTimeEnabled = false;
                                    break;
                                case 16:
                                    GameSettings.TimeAttackTimeStart -= 1;
                                    if (GameSettings.TimeAttackTimeStart < GameSettings.GroupSixMinimum)
                                    {
                                        GameSettings.TimeAttackTimeStart = GameSettings.GroupSixMinimum;
                                    }
                                    break;
                                case 17:
                                    GameSettings.TimeAttackTimeEnd -= 1;
                                    if (GameSettings.TimeAttackTimeEnd < GameSettings.GroupSixMinimum)
                                    {
                                        GameSettings.TimeAttackTimeEnd = GameSettings.GroupSixMinimum;
                                    }
                                    break;
                            }
                        }
                        // Increase step, the mirror of the decrease step: numeric entries rise by
                        // one and are clamped to their group's maximum, and header entries set the
                        // enabled flag to true. Example: TimeAttackScaleEnd at GroupOneMaximum
                        // rises to maximum + 1 and is set back to the maximum.
                        if (GameSettings.FlagLambda)
                        {
                            switch (this.selectedIndex)
                            {
                                case 0:
                                    GameSettings.TimeAttackTarget++;
                                    if (GameSettings.TimeAttackTarget > GameSettings.OptionMaximum)
                                    {
                                        GameSettings.TimeAttackTarget = GameSettings.OptionMaximum;
                                    }
                                    break;
                                case 1:
                                    GameSettings.TimeAttackScaleEnabled = true;
                                    break;
                                case 2:
                                    GameSettings.TimeAttackScaleStart++;
                                    if (GameSettings.TimeAttackScaleStart > GameSettings.GroupOneMaximum)
                                    {
                                        GameSettings.TimeAttackScaleStart = GameSettings.GroupOneMaximum;
                                    }
                                    break;
                                case 3:
                                    GameSettings.TimeAttackScaleEnd++;
                                    if (GameSettings.TimeAttackScaleEnd > GameSettings.GroupOneMaximum)
                                    {
                                        GameSettings.TimeAttackScaleEnd = GameSettings.GroupOneMaximum;
                                    }
                                    break;
                                case 4:
                                    GameSettings.TimeAttackRotationEnabled = true;
                                    break;
                                case 5:
                                    GameSettings.TimeAttackRotationStart++;
                                    if (GameSettings.TimeAttackRotationStart > GameSettings.GroupTwoMaximum)
                                    {
                                        GameSettings.TimeAttackRotationStart = GameSettings.GroupTwoMaximum;
                                    }
                                    break;
                                case 6:
                                    GameSettings.TimeAttackRotationEnd++;
                                    if (GameSettings.TimeAttackRotationEnd > GameSettings.GroupTwoMaximum)
                                    {
                                        GameSettings.TimeAttackRotationEnd = GameSettings.GroupTwoMaximum;
                                    }
                                    break;
                                case 7:
                                    GameSettings.TimeAttackAlphaEnabled = true;
                                    break;
                                case 8:
                                    GameSettings.TimeAttackAlphaStart++;
                                    if (GameSettings.TimeAttackAlphaStart > GameSettings.GroupThreeMaximum)
                                    {
                                        GameSettings.TimeAttackAlphaStart = GameSettings.GroupThreeMaximum;
                                    }
                                    break;
                                case 9:
                                    GameSettings.TimeAttackAlphaEnd++;
                                    if (GameSettings.TimeAttackAlphaEnd > GameSettings.GroupThreeMaximum)
                                    {
                                        GameSettings.TimeAttackAlphaEnd = GameSettings.GroupThreeMaximum;
                                    }
                                    break;
                                case 10:
                                    GameSettings.TimeAttackSpeedEnabled = true;
                                    break;
                                case 11:
                                    GameSettings.TimeAttackSpeedStart++;
                                    if (GameSettings.TimeAttackSpeedStart > GameSettings.GroupFourMaximum)
                                    {
                                        GameSettings.TimeAttackSpeedStart = GameSettings.GroupFourMaximum;
                                    }
                                    break;
                                case 12:
                                    GameSettings.TimeAttackSpeedEnd++;
                                    if (GameSettings.TimeAttackSpeedEnd > GameSettings.GroupFourMaximum)
                                    {
                                        GameSettings.TimeAttackSpeedEnd = GameSettings.GroupFourMaximum;
                                    }
                                    break;
                                case 13:
                                    GameSettings.TimeAttackMoveEnabled = true;
                                    break;
                                case 14:
                                    GameSettings.TimeAttackMoveThreshold++;
                                    if (GameSettings.TimeAttackMoveThreshold > GameSettings.GroupFiveMaximum)
                                    {
                                        GameSettings.TimeAttackMoveThreshold = GameSettings.GroupFiveMaximum;
                                    }
                                    break;
                                case 15:
                                    GameSettings.TimeAttackTimeEnabled = true;
                                    break;
                                case 0x10:
                                    GameSettings.TimeAttackTimeStart++;
                                    if (GameSettings.TimeAttackTimeStart > GameSettings.GroupSixMaximum)
                                    {
                                        GameSettings.TimeAttackTimeStart = GameSettings.GroupSixMaximum;
                                    }
                                    break;
                                case 0x11:
                                    GameSettings.TimeAttackTimeEnd++;
                                    if (GameSettings.TimeAttackTimeEnd > GameSettings.GroupSixMaximum)
                                    {
                                        GameSettings.TimeAttackTimeEnd = GameSettings.GroupSixMaximum;
                                    }
                                    break;
                            }
                        }
                        // Runs after the edit steps and before activation, and only when the moves
                        // left the cursor somewhere other than where this frame began; a full wrap
                        // that returns to the same index does not trigger it.
                        if (this.selectedIndex != previousIndex)
                        {
                            LayerZeroReset.ApplyZero();
                        }
                        // Activation of the selected entry: on the six group headers it flips that
                        // group's enabled flag; on 18 and 19 it runs the two right-column actions.
                        // Numeric entries have no case and ignore activation.
                        if (GameSettings.FlagMu)
                        {
                            switch (this.selectedIndex)
                            {
                                case 1:
                                    GameSettings.TimeAttackScaleEnabled = !GameSettings.TimeAttackScaleEnabled;
                                    break;
                                case 4:
                                    GameSettings.TimeAttackRotationEnabled = !GameSettings.TimeAttackRotationEnabled;
                                    break;
                                case 7:
                                    GameSettings.TimeAttackAlphaEnabled = !GameSettings.TimeAttackAlphaEnabled;
                                    break;
                                case 10:
                                    GameSettings.TimeAttackSpeedEnabled = !GameSettings.TimeAttackSpeedEnabled;
                                    break;
                                case 13:
                                    GameSettings.TimeAttackMoveEnabled = !GameSettings.TimeAttackMoveEnabled;
                                    break;
                                case 15:
                                    GameSettings.TimeAttackTimeEnabled = !GameSettings.TimeAttackTimeEnabled;
                                    break;
                                // 0x12 is entry 18, the upper item of the right column.
                                case 0x12:
                                    SecondarySettingsCopier.CopySecondary();
                                    break;
                                // 0x13 is entry 19. The storage device is made ready and the
                                // footer text is set before the scene changes to index 2.
                                case 0x13:
                                    GameUtilities.EnsureStorageDevice();
                                    GameSettings.LocalizedFooter = ResourceStrings.GetString(1092269064);
                                    MouseHelper.SetCurrentSceneIndex(2);
                                    break;
                            }
                        }
                        // Switches to scene 1. When FlagMu has already picked scene 2 in this
                        // frame, this call runs after it.
                        if (GameSettings.FlagNu)
                        {
                            MouseHelper.SetCurrentSceneIndex(1);
                            return;
                        }
                    }
                }
                else
                {
                    // Paused input: FlagMu or FlagXi ends the handler after a do-nothing call, so
                    // in the same frame FlagNu is checked only when neither of them is set.
                    if (GameSettings.FlagMu || GameSettings.FlagXi)
                    {
                        NoOpAction.DoNothing();
                        return;
                    }
                    if (GameSettings.FlagNu)
                    {
                        MouseHelper.SetCurrentSceneIndex(1);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Draws either the paused text or the menu. Font, colour and alignment are set through
    /// separate calls before each DrawTextAt, so they are state that outlives each call; the paused
    /// branch puts them back to alignment 0/0, white and font 1 when it is done.
    /// </summary>
    public override void DrawAnimated(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 8)
        {
            if (this.Animated)
            {
                // Paused text: three lines centred on half the scene width, a heading in font 7 at
                // y 150 and two lines in font 8 at y 250 and 280.
                if (GameSettings.IsPaused)
                {
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(1);
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(7);
                    GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, 150, ResourceStrings.GetString(1092256434));
                    GameUtilities.SetFont(8);
                    GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, 250, ResourceStrings.GetString(1092256422));
                    GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, 280, ResourceStrings.GetString(1092256389));
                    // Resets the alignment, colour and font set above, so later drawing does not
                    // inherit font 8 and the centred alignment.
                    GameUtilities.SetTextAlignX(0);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(1);
                }
                else
                {
                    // The same counter gate as OnCollide, so the menu is drawn only in frames
                    // where its logic runs.
                    if (this.frameCounter == this.updateInterval)
                    {
                        GameUtilities.SetTextAlignX(1);
                        GameUtilities.SetTextAlignY(0);
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.SetFont(0x18);
                        // Title at 150 px left of the horizontal centre and at y 0x4b (75).
                        GameUtilities.DrawTextAt((GameState.currentScene.Width / 2) - 150, 0x4b, ResourceStrings.GetString(1092256004));
                        // Help text for the two right-column entries is drawn in light green at
                        // (700, 450) and (700, 470), only under this subtitle, and the two entries
                        // share the second line's string.
                        if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092266806))
                        {
                            GameUtilities.SetTextAlignX(1);
                            GameUtilities.SetTextAlignY(0);
                            GameUtilities.SetFont(0x17);
                            GameUtilities.SetDrawColor(Color.LightGreen);
                            if (this.selectedIndex == 0x13)
                            {
                                GameUtilities.DrawTextAt(700, 450, ResourceStrings.GetString(1092255981));
                                GameUtilities.DrawTextAt(700, 470, ResourceStrings.GetString(1092255940));
                            }
                            if (this.selectedIndex == 0x12)
                            {
                                GameUtilities.DrawTextAt(700, 450, ResourceStrings.GetString(1092255898));
                                GameUtilities.DrawTextAt(700, 470, ResourceStrings.GetString(1092255940));
                            }
                        }
                        // Layout of the left column: each row is drawn at y = top + row ×
                        // rowHeight, so row 0 is at 140 and row 3 is at 140 + 3 × 30 = 230. Row
                        // numbers match selectedIndex for entries 0 to 17.
                        int row = 0;
                        int columnX = 120;
                        int rowHeight = 30;
                        int top = 140;
                        GameUtilities.SetTextAlignX(0);
                        GameUtilities.SetTextAlignY(0);
                        GameUtilities.SetFont(0x17);
                        GameUtilities.SetDrawColor(Color.White);
                        // Every row is first set to white and turns yellow only when it is the
                        // selected entry, so exactly one row is highlighted.
                        if (this.selectedIndex == 0)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        // The numeric value is added to the label text with GameUtilities.ToText
                        // and drawn as one string.
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092255859) + GameUtilities.ToText(GameSettings.TimeAttackTarget));
                        row += 1;
                        GameUtilities.SetDrawColor(Color.White);
                        if (this.selectedIndex == 1)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092255843));
                        row += 1;
                        GameUtilities.SetDrawColor(Color.White);
                        if (this.selectedIndex == 2)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092255823) + GameUtilities.ToText(GameSettings.TimeAttackScaleStart));
                        row += 1;
                        // The end-value row is drawn only while its group is enabled, matching the
                        // entries that navigation skips.
                        if (GameSettings.TimeAttackScaleEnabled)
                        {
                            GameUtilities.SetDrawColor(Color.White);
                            if (this.selectedIndex == 3)
                            {
                                GameUtilities.SetDrawColor(Color.Yellow);
                            }
                            GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092255797) + GameUtilities.ToText(GameSettings.TimeAttackScaleEnd));
                        }
                        // The row counter moves on even when the end row was not drawn, so later
                        // rows keep fixed positions and a gap is left instead.
                        row += 1;
                        // Each group also drives scene emitters: scale uses 1 and 2, rotation 3
                        // and 4, alpha 5 and 6, speed 7 and 8, move 9, and time 10 and 11. These
                        // writes need the Emitters collection to hold at least twelve entries, and
                        // they run on every frame the menu is drawn.
                        GameState.currentScene.Emitters[1].Animated = GameSettings.TimeAttackScaleEnabled;
                        GameState.currentScene.Emitters[2].Animated = GameSettings.TimeAttackScaleEnabled;
                        GameUtilities.SetDrawColor(Color.White);
                        if (this.selectedIndex == 4)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092255777));
                        row += 1;
                        GameUtilities.SetDrawColor(Color.White);
                        if (this.selectedIndex == 5)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092255753) + GameUtilities.ToText(GameSettings.TimeAttackRotationStart));
                        row += 1;
                        if (GameSettings.TimeAttackRotationEnabled)
                        {
                            GameUtilities.SetDrawColor(Color.White);
                            if (this.selectedIndex == 6)
                            {
                                GameUtilities.SetDrawColor(Color.Yellow);
                            }
                            GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256755) + GameUtilities.ToText(GameSettings.TimeAttackRotationEnd));
                        }
                        row += 1;
                        GameState.currentScene.Emitters[3].Animated = GameSettings.TimeAttackRotationEnabled;
                        GameState.currentScene.Emitters[4].Animated = GameSettings.TimeAttackRotationEnabled;
                        GameUtilities.SetDrawColor(Color.White);
                        if (this.selectedIndex == 7)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256731));
                        row += 1;
                        GameUtilities.SetDrawColor(Color.White);
                        if (this.selectedIndex == 8)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256711) + GameUtilities.ToText(GameSettings.TimeAttackAlphaStart));
                        row += 1;
                        if (GameSettings.TimeAttackAlphaEnabled)
                        {
                            GameUtilities.SetDrawColor(Color.White);
                            if (this.selectedIndex == 9)
                            {
                                GameUtilities.SetDrawColor(Color.Yellow);
                            }
                            GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256685) + GameUtilities.ToText(GameSettings.TimeAttackAlphaEnd));
                        }
                        row += 1;
                        GameState.currentScene.Emitters[5].Animated = GameSettings.TimeAttackAlphaEnabled;
                        GameState.currentScene.Emitters[6].Animated = GameSettings.TimeAttackAlphaEnabled;
                        GameUtilities.SetDrawColor(Color.White);
                        if (this.selectedIndex == 10)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256665));
                        row += 1;
                        GameUtilities.SetDrawColor(Color.White);
                        if (this.selectedIndex == 11)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256644) + GameUtilities.ToText(GameSettings.TimeAttackSpeedStart));
                        row += 1;
                        if (GameSettings.TimeAttackSpeedEnabled)
                        {
                            GameUtilities.SetDrawColor(Color.White);
                            if (this.selectedIndex == 12)
                            {
                                GameUtilities.SetDrawColor(Color.Yellow);
                            }
                            GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256621) + GameUtilities.ToText(GameSettings.TimeAttackSpeedEnd));
                        }
                        row += 1;
                        GameState.currentScene.Emitters[7].Animated = GameSettings.TimeAttackSpeedEnabled;
                        GameState.currentScene.Emitters[8].Animated = GameSettings.TimeAttackSpeedEnabled;
                        GameUtilities.SetDrawColor(Color.White);
                        if (this.selectedIndex == 13)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256600));
                        row += 1;
                        // Unlike the other groups, the move group's only value row (14) is the one
                        // that hides when moves are disabled.
                        if (GameSettings.TimeAttackMoveEnabled)
                        {
                            GameUtilities.SetDrawColor(Color.White);
                            if (this.selectedIndex == 14)
                            {
                                GameUtilities.SetDrawColor(Color.Yellow);
                            }
                            GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256580) + GameUtilities.ToText(GameSettings.TimeAttackMoveThreshold));
                        }
                        row += 1;
                        // Only one emitter follows the move flag, since the group has one value.
                        GameState.currentScene.Emitters[9].Animated = GameSettings.TimeAttackMoveEnabled;
                        GameUtilities.SetDrawColor(Color.White);
                        if (this.selectedIndex == 15)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256557));
                        row += 1;
                        GameUtilities.SetDrawColor(Color.White);
                        if (this.selectedIndex == 0x10)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256534) + GameUtilities.ToText(GameSettings.TimeAttackTimeStart));
                        row += 1;
                        if (GameSettings.TimeAttackTimeEnabled)
                        {
                            GameUtilities.SetDrawColor(Color.White);
                            if (this.selectedIndex == 0x11)
                            {
                                GameUtilities.SetDrawColor(Color.Yellow);
                            }
                            GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256501) + GameUtilities.ToText(GameSettings.TimeAttackTimeEnd));
                        }
                        row += 1;
                        GameState.currentScene.Emitters[10].Animated = GameSettings.TimeAttackTimeEnabled;
                        GameState.currentScene.Emitters[11].Animated = GameSettings.TimeAttackTimeEnabled;
                        // Right column: entries 18 and 19 at x 620, drawn at y 250 and 280.
                        row = 0;
                        columnX = 620;
                        rowHeight = 30;
                        top = 250;
                        GameUtilities.SetDrawColor(Color.White);
                        if (this.selectedIndex == 0x12)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256478));
                        row += 1;
                        GameUtilities.SetDrawColor(Color.White);
                        if (this.selectedIndex == 0x13)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                        }
                        GameUtilities.DrawTextAt(columnX, top + (row * rowHeight), ResourceStrings.GetString(1092256455));
                        row += 1;
                    }
                }
            }
        }
    }
}
/// <summary>
/// Global overlay object: it resets GameSettings sample arrays when it starts, turns sounds on and
/// off by GameSettings.FlagAlpha, polls input and timers each frame, and draws a two-colour border
/// while GameSettings.IsMuted is set.
/// </summary>
public sealed class FrameOverlay : GameObject
{
    public bool showBorder;
    /// <summary>
    /// Id of the sound the overlay is playing or will play; it starts at 4 and StepMapper.NextValue
    /// replaces it each time a new sound is started.
    /// </summary>
    public int displayModeId = 4;
    /// <summary>
    /// Evaluated when the object is constructed, so it holds the scene index from before OnStart
    /// may change it to 1.
    /// </summary>
    public int startSeed = MouseHelper.GetCurrentSceneIndex();
    public FrameOverlay(Vector2 position)
          : base(position)
    {
    }
    public FrameOverlay(Vector2 position, int id)
          : base(position, id)
    {
    }
    public override void OnCreated()
    {
        Category = 0;
        // Priority -10000 compared with 0 for the two screens in this document.
        Priority = -10000;
        Label = ResourceStrings.GetString(1092256356);
        SetFrame(-1);
        SetFrameOverride(-1);
        // Visible, unlike the two screens, which are created hidden.
        Visible = true;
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
        // Beside TileList, the overlay goes in the scene's Bullets list.
        GameState.currentScene.Bullets.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            // As in the screens, a late-created overlay runs OnStart at once instead of waiting
            // for the scene start.
            OnStart(-1, false);
            IsMoving = true;
        }
    }
    /// <summary>
    /// Resets entries 1 to 4 of four GameSettings sample arrays and, when the scene index is 0,
    /// moves it to 1, starting the current sound first if FlagAlpha is set.
    /// </summary>
    public override void OnStart(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // The loop covers indices 1 to 4 and leaves index 0 untouched, so each array needs a
            // length of at least 5.
            for (int i = 1; i <= 4; i++)
            {
                GameSettings.SpeedSamplesOne[i] = 20;
                GameSettings.SpeedSamplesTwo[i] = 20;
                GameSettings.SpeedSamplesThree[i] = 0;
                GameSettings.SpeedSamplesFour[i] = 0;
            }
            // This branch runs only while the scene index is 0, so the sound and the move to scene
            // 1 happen at most once for a given start in scene 0.
            if (MouseHelper.GetCurrentSceneIndex() == 0)
            {
                if (GameSettings.FlagAlpha)
                {
                    GameUtilities.PlaySound(this.displayModeId);
                }
                MouseHelper.SetCurrentSceneIndex(1);
            }
        }
    }
    /// <summary>
    /// Two separate events: index 4 clears GameSettings.IsLocked and index 5 calls the mode-icon
    /// drawer; -1 runs both, clearing first.
    /// </summary>
    public override void Init(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 4)
        {
            GameSettings.IsLocked = false;
        }
        if (eventIndex == -1 || eventIndex == 5)
        {
            ModeIconDrawer.DrawModeIcon();
        }
    }
    /// <summary>
    /// Event 0 keeps the sound in step with FlagAlpha; events 1 and 2 update input and timers. With
    /// eventIndex -1 all three run in that order.
    /// </summary>
    public override void OnCollide(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // With FlagAlpha cleared, a sound still playing under the current id is stopped at
            // once.
            if (!GameSettings.FlagAlpha && GameUtilities.IsSoundPlaying(displayModeId))
            {
                GameUtilities.StopSoundImmediately(this.displayModeId);
            }
            // With FlagAlpha set and nothing playing, the id is advanced before playing, so each
            // new start after a sound ends uses the next id. Example: OnStart plays id 4; while it
            // plays nothing happens here, and once it stops, StepMapper.NextValue(4) becomes the
            // id that plays.
            if (GameSettings.FlagAlpha && !GameUtilities.IsSoundPlaying(displayModeId))
            {
                this.displayModeId = StepMapper.NextValue(this.displayModeId);
                GameUtilities.PlaySound(this.displayModeId);
            }
        }
        if (eventIndex == -1 || eventIndex == 1)
        {
            // Both updates get true when GameSettings.SelectedIndex is 0 or below, and false
            // otherwise.
            InputPoller.UpdateInput(GameSettings.SelectedIndex <= 0);
        }
        if (eventIndex == -1 || eventIndex == 2)
        {
            InputTimers.UpdateTimers(GameSettings.SelectedIndex <= 0);
        }
    }
    /// <summary>
    /// Draws two nested outlines only while IsMuted is set: white at 10% and 90% of the scene size,
    /// then red at 5% and 95%. Example: for an 800 × 600 scene the white call gets 80, 60, 720, 540
    /// and the red one 40, 30, 760, 570.
    /// </summary>
    public override void DrawAnimated(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 8)
        {
            if (this.Animated)
            {
                if (GameSettings.IsMuted)
                {
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.DrawBoxOutline(GameState.currentScene.Width * 0.1f, GameState.currentScene.Height * 0.1f, GameState.currentScene.Width * 0.9f, GameState.currentScene.Height * 0.9f, true);
                    GameUtilities.SetDrawColor(Color.Red);
                    GameUtilities.DrawBoxOutline(GameState.currentScene.Width * 0.05f, GameState.currentScene.Height * 0.05f, GameState.currentScene.Width * 0.95f, GameState.currentScene.Height * 0.95f, true);
                }
            }
        }
    }
}
/// <summary>
/// High-score table: it shows a heading and four columns of eleven rows from
/// GameSettings.NameSlots, CountSlots and TimeSlots, or a paused text while paused. FlagNu switches
/// to scene 1 in either state.
/// </summary>
public sealed class HighScoreScreen : GameObject
{
    public HighScoreScreen(Vector2 position)
          : base(position)
    {
    }
    public HighScoreScreen(Vector2 position, int id)
          : base(position, id)
    {
    }
    public override void OnCreated()
    {
        Category = 4;
        Priority = 0;
        Label = ResourceStrings.GetString(1092256830);
        SetFrame(-1);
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
        // Beside TileList, the table goes in the scene's Switches list.
        GameState.currentScene.Switches.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }
    /// <summary>
    /// Empty, so the OnStart call in OnCreated does nothing for this class.
    /// </summary>
    public override void OnStart(int eventIndex, bool inherited)
    {
    }
    /// <summary>
    /// Paused or not, FlagNu leads to scene 1; while paused, FlagMu or FlagXi ends the handler
    /// first, so FlagNu is ignored in that frame.
    /// </summary>
    public override void OnCollide(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            if (!GameSettings.IsPaused)
            {
                if (GameSettings.FlagNu)
                {
                    MouseHelper.SetCurrentSceneIndex(1);
                }
            }
            else
            {
                if (GameSettings.FlagMu || GameSettings.FlagXi)
                {
                    NoOpAction.DoNothing();
                    return;
                }
                if (GameSettings.FlagNu)
                {
                    MouseHelper.SetCurrentSceneIndex(1);
                    return;
                }
            }
        }
    }
    /// <summary>
    /// Same paused layout as OptionsScreen with a different middle line; otherwise a title and four
    /// columns with eleven rows each, 44 px apart.
    /// </summary>
    public override void DrawAnimated(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 8)
        {
            if (this.Animated)
            {
                if (GameSettings.IsPaused)
                {
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(1);
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(7);
                    GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, 150, ResourceStrings.GetString(1092256434));
                    GameUtilities.SetFont(8);
                    // Only this middle line differs from the options screen's paused text.
                    GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, 250, ResourceStrings.GetString(1092257782));
                    GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, 280, ResourceStrings.GetString(1092256389));
                    GameUtilities.SetTextAlignX(0);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(1);
                }
                else
                {
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(12);
                    // Title at 100 px left of the horizontal centre and y 0x37 (55), in font 12.
                    GameUtilities.DrawTextAt((GameState.currentScene.Width / 2) - 100, 0x37, ResourceStrings.GetString(1092256798));
                    float columnX = GameState.currentScene.Width / 2;
                    float rowTop = 20f;
                    int row = 0;
                    // Row step 0x2c (44 px); with rows 0 to 10, the last row of the first three
                    // columns sits at 214 + 10 × 44 = 654.
                    int rowHeight = 0x2c;
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.Green);
                    GameUtilities.SetFont(3);
                    // Each column header is drawn at y 170 and at the same x as its column: 0x97
                    // is 151 here, and 0x132, 0x20d and 0x254 are 306, 525 and 596 below.
                    GameUtilities.DrawTextAt(0x97, 170, ResourceStrings.GetString(1092256776));
                    columnX = 151f;
                    rowTop = 214f;
                    row = 0;
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.LightGreen);
                    GameUtilities.SetFont(2);
                    // Rank numbers are i + 1, so the column reads 1 to 11.
                    for (int i = 0; i < 11; i++)
                    {
                        GameUtilities.DrawTextAt(columnX, rowTop + (rowHeight * row), GameUtilities.ToText(i + 1));
                        row++;
                    }
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.Green);
                    GameUtilities.SetFont(3);
                    GameUtilities.DrawTextAt(0x132, 170, ResourceStrings.GetString(1092257789));
                    columnX = 306;
                    rowTop = 214f;
                    row = 0;
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.LightGreen);
                    GameUtilities.SetFont(2);
                    for (int i = 0; i < 11; i++)
                    {
                        // Reads NameSlots[0] to NameSlots[10], so the array needs at least eleven
                        // entries; the same holds for CountSlots and TimeSlots.
                        GameUtilities.DrawTextAt(columnX, rowTop + (rowHeight * row), GameSettings.NameSlots[i]);
                        row++;
                    }
                    // The count column uses alignment 2, while rank and name use 1 and time uses
                    // 0.
                    GameUtilities.SetTextAlignX(2);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.Green);
                    GameUtilities.SetFont(3);
                    GameUtilities.DrawTextAt(0x20d, 170, ResourceStrings.GetString(1092257089));
                    columnX = 525;
                    rowTop = 214f;
                    row = 0;
                    GameUtilities.SetTextAlignX(2);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.LightGreen);
                    GameUtilities.SetFont(2);
                    for (int i = 0; i < 11; i++)
                    {
                        // Counts are turned into text with IntFormatter.Format, not with
                        // GameUtilities.ToText as in the other columns.
                        GameUtilities.DrawTextAt(columnX, rowTop + (rowHeight * row), IntFormatter.Format(GameSettings.CountSlots[i]));
                        row++;
                    }
                    GameUtilities.SetTextAlignX(0);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.Green);
                    GameUtilities.SetFont(3);
                    GameUtilities.DrawTextAt(0x254, 170, ResourceStrings.GetString(1092257077));
                    columnX = 596;
                    // The time column starts at 220, 6 px lower than the other columns, and uses
                    // font 30 instead of font 2.
                    rowTop = 220f;
                    row = 0;
                    GameUtilities.SetTextAlignX(0);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.LightGreen);
                    GameUtilities.SetFont(30);
                    for (int i = 0; i < 11; i++)
                    {
                        GameUtilities.DrawTextAt(columnX, rowTop + (rowHeight * row), GameUtilities.ToText(GameSettings.TimeSlots[i]));
                        row++;
                    }
                }
            }
        }
    }
}
