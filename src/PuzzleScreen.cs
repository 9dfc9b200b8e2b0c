using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

// Screen of a training session: name entry, level selection, play, pause and results.
public sealed class PuzzleScreen : GameObject
{
    public int LastState;
    /// <summary>
    /// Has no initializer, so it is 0, which keeps name entry apart from the other states, numbered
    /// 1 to 5 below. CurrentState is always compared against these fields, never against literals.
    /// </summary>
    public int StateEditCode;
    /// <summary>
    /// Index of the letter being edited during name entry, 0 to 2. Both arrow-style flags and the
    /// typed-letter path wrap it in that range.
    /// </summary>
    private int nameCursor;
    /// <summary>
    /// Highlighted pause item, 0 to pauseCursorMax. It is set to 0 each time a session starts from
    /// the menu, but it is kept when the pause menu is left and entered again.
    /// </summary>
    private int pauseCursor;
    /// <summary>
    /// pauseItem0 to pauseItem2 hold the cursor value that highlights each pause row in
    /// DrawAnimated. They must stay equal to the case numbers in the OnCollide pause switch, or the
    /// yellow row and the chosen action will differ.
    /// </summary>
    private int pauseItem0;
    /// <summary>
    /// Cursor on the ScoreAttack results menu, which has four rows, 0 to scoreResultCursorMax. Like
    /// the other cursors, it survives from one session to the next.
    /// </summary>
    private int scoreResultCursor;
    private int scoreResultItem0;
    /// <summary>
    /// Cursor on the TimeAttack results menu, which has three rows, 0 to timeResultCursorMax.
    /// </summary>
    private int timeResultCursor;
    private int timeResultItem0;
    /// <summary>
    /// Set only when a run ends because secondaryCount passed moveThreshold. The TimeAttack results
    /// screen then shows a fixed line instead of the elapsed seconds.
    /// </summary>
    public bool isCompleted;
    /// <summary>
    /// Counts OnCollide calls spent in the running state. It advances by one per call, and play
    /// paused in StatePaused does not add to it.
    /// </summary>
    public int elapsedTicks;
    /// <summary>
    /// Tick budget for a ScoreAttack session, ScoreAttackSeconds times 60; for example, 30 seconds
    /// gives 1800 ticks. TimeAttack sets it to 0 and never checks it.
    /// </summary>
    public int timeLimitTicks;
    /// <summary>
    /// primaryCount and secondaryCount feed ComputeScore and the progress blend. This class resets
    /// them at session start and otherwise only reads them.
    /// </summary>
    public int primaryCount;
    public int targetValue;
    public int secondaryCount;
    /// <summary>
    /// Current blended values. Each one is recomputed every running tick from its start and end
    /// pair below, but only while the matching Enabled flag is set. Otherwise it keeps the start
    /// value assigned at session start.
    /// </summary>
    public double scaleCurrent;
    public double rotationCurrent;
    public double lastSpeed;
    public double spawnTarget;
    public double alphaCurrent;
    public bool scaleEnabled;
    public double scaleStart;
    public double scaleEnd;
    public bool rotationEnabled;
    public double rotationStart;
    public double rotationEnd;
    public bool alphaEnabled;
    public double alphaStart;
    public double alphaEnd;
    public bool speedEnabled;
    public double speedStart;
    public double speedEnd;
    /// <summary>
    /// When set, a run ends as soon as secondaryCount exceeds moveThreshold. With a threshold of 3,
    /// the fourth count ends it.
    /// </summary>
    public bool isMoving;
    public double moveThreshold;
    public bool timeEnabled;
    public double timeStart;
    public double timeEnd;
    /// <summary>
    /// True only when the last recorded score's timestamp was found in GameSettings.TimeSlots. It
    /// picks which result text the ScoreAttack results screen draws.
    /// </summary>
    private bool isRanked;
    /// <summary>
    /// True while the running state is being processed and false after a pause or at the start of a
    /// session. Other code can read it to tell live play apart.
    /// </summary>
    public bool isTicking;
    /// <summary>
    /// -1 matches no state, so neither update nor draw does anything until OnStart sets a state.
    /// </summary>
    public int CurrentState = -1;
    /// <summary>
    /// State values 1 to 5 must stay distinct from each other and from StateEditCode (0), since
    /// each OnCollide and DrawAnimated branch tests equality with exactly one of them.
    /// </summary>
    public int StateMenu = 1;
    public int StateRunning = 2;
    public int StatePaused = 3;
    public int StateSummary = 4;
    public int StateResults = 5;
    /// <summary>
    /// Character codes of the three name letters. DrawAnimated casts each to char and upper-cases
    /// it, and the edit controls wrap between 65 and 90, the codes for A and Z.
    /// </summary>
    public int FirstLetter = 97;
    public int SecondLetter = 97;
    public int ThirdLetter = 97;
    /// <summary>
    /// Taken from GameSettings.MaxCombo when the object is constructed. The menu clamps it to
    /// SliderMinimum..SliderMaximum and writes it back to MaxCombo while the level is selectable.
    /// </summary>
    public int SelectedLevel = GameSettings.MaxCombo;
    private int pauseItem1 = 1;
    private int pauseItem2 = 2;
    /// <summary>
    /// pauseCursorMax, scoreResultCursorMax and timeResultCursorMax are the last row index of each
    /// menu. The wrap logic sends the cursor from this value to 0 and from 0 to this value.
    /// </summary>
    private int pauseCursorMax = 2;
    private int scoreResultItem1 = 1;
    private int scoreResultItem2 = 2;
    private int scoreResultItem3 = 3;
    private int scoreResultCursorMax = 3;
    private int timeResultItem1 = 1;
    private int timeResultItem2 = 2;
    private int timeResultCursorMax = 2;
    public List<float> ValueBuffer01 = new List<float>();
    public List<float> ValueBuffer02 = new List<float>();
    public List<float> ValueBuffer03 = new List<float>();
    public List<float> ValueBuffer04 = new List<float>();
    public List<float> ValueBuffer05 = new List<float>();
    public List<float> ValueBuffer06 = new List<float>();
    public List<float> ValueBuffer07 = new List<float>();
    public List<float> ValueBuffer08 = new List<float>();
    public List<float> ValueBuffer09 = new List<float>();
    public List<float> ValueBuffer10 = new List<float>();
    public List<float> ValueBuffer11 = new List<float>();
    public List<float> ValueBuffer12 = new List<float>();
    public List<float> ValueBuffer13 = new List<float>();
    public List<float> ValueBuffer14 = new List<float>();
    public List<float> ValueBuffer15 = new List<float>();
    public List<float> ValueBuffer16 = new List<float>();
    public List<float> ValueBuffer17 = new List<float>();
    public List<float> ValueBuffer18 = new List<float>();
    public List<float> ValueBuffer19 = new List<float>();
    public List<float> ValueBuffer20 = new List<float>();
    /// <summary>
    /// -1 means no TimeAttack completion has been timed yet. Otherwise it holds the fewest ticks in
    /// which this object has reached targetValue, kept across sessions for the lifetime of the
    /// object.
    /// </summary>
    public int BestTicks = -1;
    /// <summary>
    /// Value shown at the bottom left during play and used to set Projectiles[0].ChaseFactor. It
    /// comes from SelectedLevel or from the blended TimeAttack time.
    /// </summary>
    public double displayedTime = 100d;
    /// <summary>
    /// rankPosition is the 1-based place of the last recorded score, and scoreGap is the difference
    /// from GameSettings.CountSlots[10] to that score. Both start at -500 and are set back to -500
    /// before each ScoreAttack session and each recording.
    /// </summary>
    private int rankPosition = -500;
    private int scoreGap = -500;

    public PuzzleScreen(Vector2 position) : base(position)
    {
    }
    public PuzzleScreen(Vector2 position, int id) : base(position, id)
    {
    }

    /// <summary>
    /// Weighted sum of the two counters. For example, with UpperBound 100 and LowerBound 10, a
    /// primaryCount of 5 and a secondaryCount of 2 give 520. The result decides whether a
    /// ScoreAttack run is recorded (it must be above 0) and is shown during play and on the results
    /// screen.
    /// </summary>
    public int ComputeScore()
    {
        return primaryCount * GameSettings.UpperBound + secondaryCount * GameSettings.LowerBound;
    }

    /// <summary>
    /// Registers this object with the scene's objects and input receivers. When the scene starts
    /// immediately, it runs OnStart at once.
    /// </summary>
    public override void OnCreated()
    {
        // Sets fixed properties on the base GameObject: category, priority, label, hidden and with
        // no frame, and Animated on. DrawAnimated draws nothing unless Animated stays true.
        Category = 2;
        Priority = -10;
        Label = ResourceStrings.GetString(1092270794);
        SetFrame(-1);
        SetFrameOverride(-1);
        Visible = false;
        FrameStep = 1f;
        // The start position is copied into X and Y and then into Radius, Weight, Deceleration and
        // TurnRate, so those four fields start equal to the spawn coordinates.
        X = Position.X;
        Y = Position.Y;
        Radius = X;
        Weight = Y;
        Deceleration = X;
        TurnRate = Y;
        Solid = false;
        Animated = true;
        // Clears every entry of Slots, whatever its length, so no value from a reused array
        // carries over.
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i] = 0;
        }
        // The object joins two scene lists, TileList and Pickups. Other code that walks those
        // lists is how this screen gets its OnCollide and DrawAnimated calls.
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Pickups.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            // Passes -1, which OnStart accepts like 0, so the start logic runs exactly as for a
            // regular start event before IsMoving is set.
            OnStart(-1, false);
            IsMoving = true;
        }
    }

    /// <summary>
    /// Runs only for eventIndex -1 or 0. The three path sets are rebuilt on every appearance, then the
    /// screen enters name entry or the level menu.
    /// </summary>
    public override void OnStart(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // The three path sets are rebuilt here, ahead of the state choice, so they exist
            // before either name entry or the menu is shown.
            ShortPathBuilder.BuildShortPaths();
            MediumPathBuilder.BuildMediumPaths();
            LongPathBuilder.BuildLongPaths();
            if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581))
            {
                // letters of the last entered name
                FirstLetter = GameUtilities.GetCharCode(GameSettings.LastMessage.Substring(0, 1));
                SecondLetter = GameUtilities.GetCharCode(GameSettings.LastMessage.Substring(1, 1));
                ThirdLetter = GameUtilities.GetCharCode(GameSettings.LastMessage.Substring(2, 1));
                // next state
                CurrentState = StateEditCode;
                // The mouse is left visible for name entry. The early return skips recentring
                // Projectiles[0], which only the menu path below does.
                MouseHelper.SetMouseVisible(true);
                return;
            }
            MouseHelper.SetMouseVisible(false);
            // The menu path hides the mouse and puts Projectiles[0] at the scene centre with a
            // delay of two frames. For an 1280 by 720 scene that is (640, 360), using integer
            // division.
            GameState.currentScene.Projectiles[0].delayFrames = 2;
            GameState.currentScene.Projectiles[0].X = GameState.currentScene.Width / 2;
            GameState.currentScene.Projectiles[0].Y = GameState.currentScene.Height / 2;
            // next state
            CurrentState = StateMenu;
        }
    }

    public override void Init(int eventIndex, bool inherited)
    {
    }

    /// <summary>
    /// Input and logic for every state; it acts only when eventIndex is -1 or 0. Each branch sets
    /// CurrentState for the next call, and most branches fall through to the end of the method
    /// after that.
    /// </summary>
    public override void OnCollide(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            if (CurrentState == StateEditCode)
            {
                // <- controller input
                if (GameSettings.IsRunning)
                {
                    // A left input steps the letter under nameCursor back by one, and code 65
                    // wraps to 90.
                    switch (nameCursor)
                    {
                    case 0: FirstLetter -= 1; if (FirstLetter < 65) FirstLetter = 90; break;
                    case 1: SecondLetter -= 1; if (SecondLetter < 65) SecondLetter = 90; break;
                    case 2: ThirdLetter -= 1; if (ThirdLetter < 65) ThirdLetter = 90; break;
                    }
                }
                // -> controller input
                if (GameSettings.IsPending)
                {
                    // A right input steps the letter forward, and code 90 wraps to 65.
                    switch (nameCursor)
                    {
                    case 0: FirstLetter += 1; if (FirstLetter > 90) FirstLetter = 65; break;
                    case 1: SecondLetter += 1; if (SecondLetter > 90) SecondLetter = 65; break;
                    case 2: ThirdLetter += 1; if (ThirdLetter > 90) ThirdLetter = 65; break;
                    }
                }
                // typed letter
                if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
                {
                    var pressed = LetterKeyFinder.FindPressedLetter();
                    switch (nameCursor)
                    {
                    case 0: FirstLetter = (pressed != -1 ? pressed : FirstLetter); break;
                    case 1: SecondLetter = (pressed != -1 ? pressed : SecondLetter); break;
                    case 2: ThirdLetter = (pressed != -1 ? pressed : ThirdLetter); break;
                    }
                    // Setting FlagLambda here makes the FlagLambda check a few lines below move
                    // the cursor to the next letter in the same call. After the third letter it
                    // wraps to the first.
                    if (pressed != -1)
                    {
                        GameSettings.FlagLambda = true;
                    }
                }
                // FlagKappa moves the cursor left and FlagLambda moves it right, each wrapping
                // within 0 to 2. If both are set in one call, the cursor ends where it started.
                if (GameSettings.FlagKappa)
                {
                    nameCursor -= 1;
                    if (nameCursor < 0)
                    {
                        nameCursor = 2;
                    }
                }
                if (GameSettings.FlagLambda)
                {
                    nameCursor += 1;
                    if (nameCursor > 2)
                    {
                        nameCursor = 0;
                    }
                }
                // Confirming the name hides the mouse and moves Projectiles[0] to the current
                // mouse coordinates instead of the centre. The three codes are then combined by
                // KeyBuilder into LastMessage, which OnStart reads back as the three letters next
                // time.
                if (GameSettings.FlagMu)
                {
                    MouseHelper.SetMouseVisible(false);
                    GameState.currentScene.Projectiles[0].delayFrames = 2;
                    GameState.currentScene.Projectiles[0].X = MouseHelper.mouseDeltaX;
                    GameState.currentScene.Projectiles[0].Y = MouseHelper.mouseDeltaY;
                    GameSettings.LastMessage = KeyBuilder.BuildKey(FirstLetter, SecondLetter, ThirdLetter);
                    // next state
                    CurrentState = StateMenu;
                }
                // Leaving name entry switches to scene index 1 and returns at once, so nothing
                // after this in the method runs in this call.
                if (GameSettings.FlagNu)
                {
                    MouseHelper.SetCurrentSceneIndex(1);
                    return;
                }
            }
            else if (CurrentState == StateMenu)
            {
                // These two blocks choose what the menu shows. With TimeAttack and its time
                // setting on, displayedTime follows TimeAttackTimeStart. Otherwise it follows
                // SelectedLevel, and MaxCombo is kept equal to SelectedLevel on every menu call.
                if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092269064) && GameSettings.TimeAttackTimeEnabled)
                {
                    timeStart = GameSettings.TimeAttackTimeStart;
                    displayedTime = timeStart;
                }
                if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581) || !GameSettings.TimeAttackTimeEnabled)
                {
                    displayedTime = SelectedLevel;
                    GameSettings.MaxCombo = SelectedLevel;
                }
                if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581) || !GameSettings.TimeAttackTimeEnabled)
                {
                    // The level is clamped to SliderMinimum..SliderMaximum, not wrapped. It can only change
                    // when the time setting does not drive displayedTime.
                    if (GameSettings.FlagKappa)
                    {
                        SelectedLevel -= 1;
                        if (SelectedLevel < GameSettings.SliderMinimum)
                        {
                            SelectedLevel = GameSettings.SliderMinimum;
                        }
                    }
                }
                if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581) || !GameSettings.TimeAttackTimeEnabled)
                {
                    // Example: with SliderMaximum 10 and SelectedLevel 10, a FlagLambda input
                    // leaves the level at 10 instead of wrapping to SliderMinimum.
                    if (GameSettings.FlagLambda)
                    {
                        SelectedLevel += 1;
                        if (SelectedLevel > GameSettings.SliderMaximum)
                        {
                            SelectedLevel = GameSettings.SliderMaximum;
                        }
                    }
                }
                // For ScoreAttack, going back returns to name entry, with the mouse shown at
                // Projectiles[0]'s position. For TimeAttack it switches to scene index 1 instead.
                // There is no return here, so the FlagMu check below still runs in this call.
                if (GameSettings.FlagNu)
                {
                    if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581))
                    {
                        MouseHelper.SetMouseVisible(true);
                        Mouse.SetPosition(GameUtilities.ToInt(GameState.currentScene.Projectiles[0].X), GameUtilities.ToInt(GameState.currentScene.Projectiles[0].Y));
                        // next state
                        CurrentState = StateEditCode;
                    }
                    else
                    {
                        MouseHelper.SetMouseVisible(true);
                        Mouse.SetPosition(GameUtilities.ToInt(GameState.currentScene.Projectiles[0].X), GameUtilities.ToInt(GameState.currentScene.Projectiles[0].Y));
                        MouseHelper.SetCurrentSceneIndex(1);
                    }
                }
                // Starting a session resets the pause cursor and loads the start and end pairs for
                // the chosen session kind. Every current value begins at its start value, so the
                // first running tick blends from there.
                if (GameSettings.FlagMu)
                {
                    pauseCursor = 0;
                    isTicking = false;
                    // ScoreAttack turns on all four blends and never the move or time limits. Its
                    // length comes only from timeLimitTicks.
                    if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581))
                    {
                        isRanked = false;
                        rankPosition = -500;
                        scoreGap = -500;
                        primaryCount = 0;
                        targetValue = GameSettings.ScoreAttackTarget;
                        secondaryCount = 0;
                        GameSettings.MaxCombo = SelectedLevel;
                        scaleEnabled = true;
                        // Settings are scaled before use: a scale setting of 75 becomes 0.75 and a
                        // rotation setting of 45 becomes 4.5. Alpha and speed values are used as
                        // they are.
                        scaleStart = GameUtilities.ToNumber(GameSettings.ScoreAttackScaleStart) / 100d;
                        scaleEnd = GameUtilities.ToNumber(GameSettings.ScoreAttackScaleEnd) / 100d;
                        rotationEnabled = true;
                        rotationStart = GameUtilities.ToNumber(GameSettings.ScoreAttackRotationStart) / 10d;
                        rotationEnd = GameUtilities.ToNumber(GameSettings.ScoreAttackRotationEnd) / 10d;
                        alphaEnabled = true;
                        alphaStart = GameSettings.ScoreAttackAlphaStart;
                        alphaEnd = GameSettings.ScoreAttackAlphaEnd;
                        speedEnabled = true;
                        speedStart = GameSettings.ScoreAttackSpeedStart;
                        speedEnd = GameSettings.ScoreAttackSpeedEnd;
                        isMoving = false;
                        moveThreshold = 0d;
                        // timeEnabled is off here, so displayedTime keeps the selected level
                        // for the whole session.
                        timeEnabled = false;
                        scaleCurrent = scaleStart;
                        rotationCurrent = rotationStart;
                        alphaCurrent = alphaStart;
                        spawnTarget = speedStart;
                        displayedTime = SelectedLevel;
                        elapsedTicks = 0;
                        timeLimitTicks = GameSettings.ScoreAttackSeconds * 60;
                        primaryCount = 0;
                        targetValue = GameSettings.ScoreAttackTarget;
                    }
                    // TimeAttack copies each enable flag from its settings, so any blend can stay
                    // fixed at its start value. timeLimitTicks is 0 because this kind ends on
                    // targetValue, not on a time limit.
                    if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092269064))
                    {
                        primaryCount = 0;
                        targetValue = GameSettings.TimeAttackTarget;
                        secondaryCount = 0;
                        scaleEnabled = GameSettings.TimeAttackScaleEnabled;
                        scaleStart = GameUtilities.ToNumber(GameSettings.TimeAttackScaleStart) / 100d;
                        scaleEnd = GameUtilities.ToNumber(GameSettings.TimeAttackScaleEnd) / 100d;
                        rotationEnabled = GameSettings.TimeAttackRotationEnabled;
                        rotationStart = GameUtilities.ToNumber(GameSettings.TimeAttackRotationStart) / 10d;
                        rotationEnd = GameUtilities.ToNumber(GameSettings.TimeAttackRotationEnd) / 10d;
                        alphaEnabled = GameSettings.TimeAttackAlphaEnabled;
                        alphaStart = GameSettings.TimeAttackAlphaStart;
                        alphaEnd = GameSettings.TimeAttackAlphaEnd;
                        speedEnabled = GameSettings.TimeAttackSpeedEnabled;
                        speedStart = GameSettings.TimeAttackSpeedStart;
                        speedEnd = GameSettings.TimeAttackSpeedEnd;
                        isMoving = GameSettings.TimeAttackMoveEnabled;
                        moveThreshold = GameSettings.TimeAttackMoveThreshold;
                        timeEnabled = GameSettings.TimeAttackTimeEnabled;
                        timeStart = GameSettings.TimeAttackTimeStart;
                        timeEnd = GameSettings.TimeAttackTimeEnd;
                        scaleCurrent = scaleStart;
                        rotationCurrent = rotationStart;
                        alphaCurrent = alphaStart;
                        spawnTarget = speedStart;
                        // If the time blend is off, displayedTime keeps the value the menu gave it
                        // from SelectedLevel.
                        if (GameSettings.TimeAttackTimeEnabled)
                        {
                            displayedTime = timeStart;
                            GameSettings.MaxCombo = SelectedLevel;
                        }
                        isCompleted = false;
                        elapsedTicks = 0;
                        timeLimitTicks = 0;
                    }
                    // Play always starts with Projectiles[0] recentred after a delay of two
                    // frames. The return keeps the running branch from acting until the next call.
                    GameState.currentScene.Projectiles[0].delayFrames = 2;
                    GameState.currentScene.Projectiles[0].X = GameState.currentScene.Width / 2;
                    GameState.currentScene.Projectiles[0].Y = GameState.currentScene.Height / 2;
                    // next state
                    CurrentState = StateRunning;
                    return;
                }
            }
            else if (CurrentState == StateRunning)
            {
                isTicking = true;
                // remaining is the share of targetValue not yet reached and done is the share
                // reached, with primaryCount capped at targetValue. For example, with a target of
                // 20 and a count of 5, remaining is 0.75 and done is 0.25; from a count of 20
                // onwards they are 0 and 1.
                double[] remainingPair = new double[] { primaryCount, targetValue };
                double remaining = GameUtilities.ToNumber(GameUtilities.ToSingle(targetValue - GameUtilities.MinOf(remainingPair)) / GameUtilities.ToSingle(targetValue));
                double[] donePair = new double[] { primaryCount, targetValue };
                double done = GameUtilities.ToNumber(GameUtilities.ToSingle(targetValue - (targetValue - GameUtilities.MinOf(donePair))) / GameUtilities.ToSingle(targetValue));
                if (scaleEnabled)
                {
                    // Each enabled value moves linearly from start to end as progress grows. With
                    // a scaleStart of 1.0, a scaleEnd of 0.5 and done at 0.25, scaleCurrent is
                    // 0.875.
                    scaleCurrent = scaleStart * remaining + scaleEnd * done;
                }
                if (rotationEnabled)
                {
                    rotationCurrent = rotationStart * remaining + rotationEnd * done;
                }
                if (speedEnabled)
                {
                    spawnTarget = speedStart * remaining + speedEnd * done;
                }
                if (alphaEnabled)
                {
                    alphaCurrent = alphaStart * remaining + alphaEnd * done;
                }
                // Passing the miss threshold marks the run complete and moves to results. The rest
                // of this branch still runs in this call, including the tick increment.
                if (isMoving && secondaryCount > moveThreshold)
                {
                    isCompleted = true;
                    MouseHelper.SetMouseVisible(true);
                    Mouse.SetPosition(GameUtilities.ToInt(GameState.currentScene.Projectiles[0].X), GameUtilities.ToInt(GameState.currentScene.Projectiles[0].Y));
                    // next state
                    CurrentState = StateResults;
                }
                if (timeEnabled)
                {
                    displayedTime = timeStart * remaining + timeEnd * done;
                }
                // spawn targets up to the wanted count
                for (int wanted = GameUtilities.ToInt(spawnTarget), count = GameState.currentScene.Triggers.Count; count < wanted; count++)
                {
                    // The radius is half of 240 times the current scale; a scale of 0.5 gives 60.
                    // It is added back at the low edge, and twice the radius is removed from the
                    // span, so the spawn point keeps a radius-wide margin inside the play area.
                    float radius = 240f * GameUtilities.ToSingle(scaleCurrent) / 2f;
                    float spawnX = GameUtilities.NextRandom(GameUtilities.ToInt(GameSettings.WorldWidth - GameSettings.PlayAreaWidth - radius * 2f)) + radius + GameSettings.PlayAreaWidth;
                    // heightRange[0] stays 0, so the MaxOf call compares the vertical span against
                    // 0 before it is passed to NextRandom.
                    double[] heightRange = new double[2];
                    heightRange[1] = GameUtilities.ToInt(GameSettings.WorldHeight - GameSettings.PlayAreaHeight - radius * 2f);
                    float spawnY = GameUtilities.NextRandom(GameUtilities.ToInt(GameUtilities.MaxOf(heightRange))) + radius + GameSettings.PlayAreaHeight;
                    // Object kind 8 is cast to RicochetSpawner with as, so a different type would
                    // leave spawner null. It takes the current scale, rotation as speed, a random
                    // angle, and alphaCurrent as IdleTimer, and MoveSpeed is copied from the speed
                    // just set.
                    RicochetSpawner spawner = GameUtilities.CreateObjectByKind(spawnX, spawnY, 8) as RicochetSpawner;
                    spawner.ScaleX = GameUtilities.ToSingle(scaleCurrent);
                    spawner.ScaleY = GameUtilities.ToSingle(scaleCurrent);
                    spawner.SetSpeed(GameUtilities.ToSingle(rotationCurrent));
                    spawner.SetAngle(GameUtilities.NextRandom(360));
                    spawner.IdleTimer = alphaCurrent;
                    spawner.MoveSpeed = spawner.GetSpeed();
                }
                // The chase factor grows with displayedTime; a displayedTime of 5 gives 51. It is
                // updated on every running tick.
                GameState.currentScene.Projectiles[0].ChaseFactor = displayedTime * 10d + 1d;
                // Either FlagMu or FlagNu pauses the game, stops ticking and puts the mouse at
                // Projectiles[0]. The completion checks below still run in this same call.
                if (GameSettings.FlagMu || GameSettings.FlagNu)
                {
                    isTicking = false;
                    MouseHelper.SetMouseVisible(true);
                    Mouse.SetPosition(GameUtilities.ToInt(GameState.currentScene.Projectiles[0].X), GameUtilities.ToInt(GameState.currentScene.Projectiles[0].Y));
                    // next state
                    CurrentState = StatePaused;
                }
                // time increment
                elapsedTicks++;
                // A TimeAttack run is finished once primaryCount reaches targetValue. BestTicks
                // keeps the lowest finishing tick count, and the first finish always sets it
                // because -1 stands for none.
                if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092269064) && primaryCount >= targetValue)
                {
                    if (elapsedTicks < BestTicks || BestTicks == -1)
                    {
                        BestTicks = elapsedTicks;
                    }
                    MouseHelper.SetMouseVisible(true);
                    Mouse.SetPosition(GameUtilities.ToInt(GameState.currentScene.Projectiles[0].X), GameUtilities.ToInt(GameState.currentScene.Projectiles[0].Y));
                    // next state
                    CurrentState = StateResults;
                }
                // ScoreAttack ends when elapsedTicks reaches timeLimitTicks. A score of 0 or less
                // skips recording and goes straight to results, where the not-ranked text is
                // chosen by ComputeScore.
                if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581) && elapsedTicks >= timeLimitTicks)
                {
                    if (ComputeScore() <= 0)
                    {
                        ItemIconDrawer.DrawItemIcon();
                        MouseHelper.SetMouseVisible(true);
                        Mouse.SetPosition(GameUtilities.ToInt(GameState.currentScene.Projectiles[0].X), GameUtilities.ToInt(GameState.currentScene.Projectiles[0].Y));
                        // next state
                        CurrentState = StateResults;
                        return;
                    }
                    // The same DateTime value is passed to both ScoreRecorder and HighScoreTable.
                    // The loop below then finds this run by comparing it exactly against
                    // GameSettings.TimeSlots.
                    var recordTime = DateTime.Now;
                    ScoreRecorder.Record(GameSettings.LastMessage, recordTime, ComputeScore());
                    HighScoreTable.Insert(GameSettings.LastMessage, recordTime, ComputeScore());
                    isRanked = false;
                    rankPosition = -500;
                    // scoreGap is taken from CountSlots[10] after the Insert call. The loop then
                    // checks TimeSlots 0 to 10 and stores a 1-based rank, so a match at index 0
                    // gives a rankPosition of 1.
                    scoreGap = GameSettings.CountSlots[10] - ComputeScore();
                    for (int i = 0; i < 11; i++)
                    {
                        if (GameSettings.TimeSlots[i] == recordTime)
                        {
                            isRanked = true;
                            rankPosition = i + 1;
                        }
                    }
                    MouseHelper.SetMouseVisible(true);
                    Mouse.SetPosition(GameUtilities.ToInt(GameState.currentScene.Projectiles[0].X), GameUtilities.ToInt(GameState.currentScene.Projectiles[0].Y));
                    // next state
                    CurrentState = StateSummary;
                    return;
                }
            }
            else if (CurrentState == StatePaused)
            {
                // The cursor is remembered so a change, whether from the mouse or from input, can
                // trigger LayerZeroReset once at the end of this branch.
                var previousCursor = pauseCursor;
                // check mouse over
                for (int i = 0; i < GameSettings.SeriesFive.Count; i++)
                {
                    var x0 = GameSettings.SeriesFive[i];
                    var y0 = GameSettings.SeriesSix[i];
                    var x1 = GameSettings.SeriesSeven[i];
                    var y1 = GameSettings.SeriesEight[i];
                    if (x0 <= MouseHelper.mouseDeltaX && x1 >= MouseHelper.mouseDeltaX && y0 <= MouseHelper.mouseDeltaY && y1 >= MouseHelper.mouseDeltaY)
                    {
                        if (GameSettings.FlagOmicron)
                        {
                            pauseCursor = i;
                        }
                        if (GameSettings.FlagPi)
                        {
                            GameSettings.FlagMu = true;
                        }
                    }
                }
                // <- controller input
                if (GameSettings.IsRunning)
                {
                    // Left and right inputs cycle the cursor through 0 to pauseCursorMax and wrap
                    // at both ends.
                    pauseCursor -= 1;
                    if (pauseCursor < 0)
                    {
                        pauseCursor = pauseCursorMax;
                    }
                }
                // -> controller input
                if (GameSettings.IsPending)
                {
                    pauseCursor += 1;
                    if (pauseCursor > pauseCursorMax)
                    {
                        pauseCursor = 0;
                    }
                }
                if (GameSettings.FlagMu)
                {
                    switch (pauseCursor)
                    {
                    // Resuming places Projectiles[0] at random within the middle 60% of the scene
                    // on each axis. For a width of 1280 that is NextRandom(768) plus 256. FlagPi
                    // and FlagRho are cleared so a click held from the menu does not carry into
                    // play.
                    case 0:
                        MouseHelper.SetMouseVisible(false);
                        GameState.currentScene.Projectiles[0].delayFrames = 2;
                        float width = GameUtilities.ToSingle(GameState.currentScene.Width);
                        float height = GameUtilities.ToSingle(GameState.currentScene.Height);
                        GameState.currentScene.Projectiles[0].X = GameUtilities.NextRandom(GameUtilities.ToInt(width * 0.6f)) + GameState.currentScene.Width * 0.2f;
                        GameState.currentScene.Projectiles[0].Y = GameUtilities.NextRandom(GameUtilities.ToInt(height * 0.6f)) + GameState.currentScene.Height * 0.2f;
                        GameSettings.FlagPi = false;
                        GameSettings.FlagRho = false;
                        // next state
                        CurrentState = StateRunning;
                        break;
                    // The second pause item goes back to name entry for ScoreAttack, or to the
                    // recentred menu for TimeAttack.
                    case 1:
                        if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581))
                        {
                            CurrentState = StateEditCode;
                        }
                        if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092269064))
                        {
                            MouseHelper.SetMouseVisible(false);
                            GameState.currentScene.Projectiles[0].delayFrames = 2;
                            GameState.currentScene.Projectiles[0].X = GameState.currentScene.Width / 2;
                            GameState.currentScene.Projectiles[0].Y = GameState.currentScene.Height / 2;
                            // next state
                            CurrentState = StateMenu;
                        }
                        break;
                    case 2:
                        MouseHelper.SetCurrentSceneIndex(1);
                        break;
                    }
                }
                // Runs only when this call changed the highlighted row, whether from the mouse or
                // from input.
                if (pauseCursor != previousCursor)
                {
                    LayerZeroReset.ApplyZero();
                }
            }
            else if (CurrentState == StateSummary)
            {
                // EnsureStorageDevice is called once per recorded ScoreAttack run, between the
                // recording and the results screen.
                GameUtilities.EnsureStorageDevice();
                // next state
                CurrentState = StateResults;
            }
            else if (CurrentState == StateResults)
            {
                if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581))
                {
                    // The ScoreAttack results menu works like the pause menu, with row boxes from
                    // SeriesNine to SeriesTwelve and four rows wrapping 0 to 3.
                    var previousCursor = scoreResultCursor;
                    // check mouse over
                    for (int i = 0; i < GameSettings.SeriesNine.Count; i++)
                    {
                        var x0 = GameSettings.SeriesNine[i];
                        var y0 = GameSettings.SeriesTen[i];
                        var x1 = GameSettings.SeriesEleven[i];
                        var y1 = GameSettings.SeriesTwelve[i];
                        if (x0 <= MouseHelper.mouseDeltaX && x1 >= MouseHelper.mouseDeltaX && y0 <= MouseHelper.mouseDeltaY && y1 >= MouseHelper.mouseDeltaY)
                        {
                            if (GameSettings.FlagOmicron)
                            {
                                scoreResultCursor = i;
                            }
                            if (GameSettings.FlagPi)
                            {
                                GameSettings.FlagMu = true;
                            }
                        }
                    }
                    if (GameSettings.IsRunning)
                    {
                        scoreResultCursor -= 1;
                        if (scoreResultCursor < 0)
                        {
                            scoreResultCursor = scoreResultCursorMax;
                        }
                    }
                    if (GameSettings.IsPending)
                    {
                        scoreResultCursor += 1;
                        if (scoreResultCursor > scoreResultCursorMax)
                        {
                            scoreResultCursor = 0;
                        }
                    }
                    if (GameSettings.FlagMu)
                    {
                        // Rows 0, 1 and 3 switch scenes, and row 1 also sets IsGameOver first. Row
                        // 2 goes back to name entry without resetting any session values.
                        switch (scoreResultCursor)
                        {
                        case 0:
                            MouseHelper.SetCurrentSceneIndex(5);
                            break;
                        case 1:
                            GameSettings.IsGameOver = true;
                            MouseHelper.SetCurrentSceneIndex(6);
                            break;
                        case 2:
                            CurrentState = StateEditCode;
                            break;
                        case 3:
                            MouseHelper.SetCurrentSceneIndex(1);
                            break;
                        }
                    }
                    if (scoreResultCursor != previousCursor)
                    {
                        LayerZeroReset.ApplyZero();
                    }
                }
                if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092269064))
                {
                    // The TimeAttack results menu uses boxes from SeriesThirteen to SeriesSixteen
                    // and three rows wrapping 0 to 2.
                    var previousCursor = timeResultCursor;
                    // check mouse over
                    for (int i = 0; i < GameSettings.SeriesThirteen.Count; i++)
                    {
                        var x0 = GameSettings.SeriesThirteen[i];
                        var y0 = GameSettings.SeriesFourteen[i];
                        var x1 = GameSettings.SeriesFifteen[i];
                        var y1 = GameSettings.SeriesSixteen[i];
                        if (x0 <= MouseHelper.mouseDeltaX && x1 >= MouseHelper.mouseDeltaX && y0 <= MouseHelper.mouseDeltaY && y1 >= MouseHelper.mouseDeltaY)
                        {
                            if (GameSettings.FlagOmicron)
                            {
                                timeResultCursor = i;
                            }
                            if (GameSettings.FlagPi)
                            {
                                GameSettings.FlagMu = true;
                            }
                        }
                    }
                    if (GameSettings.IsRunning)
                    {
                        timeResultCursor -= 1;
                        if (timeResultCursor < 0)
                        {
                            timeResultCursor = timeResultCursorMax;
                        }
                    }
                    if (GameSettings.IsPending)
                    {
                        timeResultCursor += 1;
                        if (timeResultCursor > timeResultCursorMax)
                        {
                            timeResultCursor = 0;
                        }
                    }
                    if (GameSettings.FlagMu)
                    {
                        // Row 0 returns to the recentred menu for another run. Rows 1 and 2 switch
                        // to scene indexes 3 and 1.
                        switch (timeResultCursor)
                        {
                        case 0:
                            MouseHelper.SetMouseVisible(false);
                            GameState.currentScene.Projectiles[0].delayFrames = 2;
                            GameState.currentScene.Projectiles[0].X = GameState.currentScene.Width / 2;
                            GameState.currentScene.Projectiles[0].Y = GameState.currentScene.Height / 2;
                            // next state
                            CurrentState = StateMenu;
                            break;
                        case 1:
                            MouseHelper.SetCurrentSceneIndex(3);
                            break;
                        case 2:
                            MouseHelper.SetCurrentSceneIndex(1);
                            break;
                        }
                    }
                    if (timeResultCursor != previousCursor)
                    {
                        LayerZeroReset.ApplyZero();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws only for eventIndex -1 or 8 and while Animated is set. Each state draws its own screen.
    /// </summary>
    public override void DrawAnimated(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 8)
        {
            if (Animated)
            {
                // centerX is half the scene width, using integer division. The text calls align
                // horizontally on it, except the titles, which are drawn 100 pixels to its left.
                int centerX = GameState.currentScene.Width / 2;
                if (CurrentState == StateEditCode)
                {
                    // title
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(16);
                    GameUtilities.DrawTextAt(centerX - 100, 55, ResourceStrings.GetString(1092270760));
                    // body
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(18);
                    // The body and help lines depend on LocalizedSubtitle. If it matches neither
                    // resource string, those lines are not drawn while the title and letters still
                    // are.
                    if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
                    {
                        GameUtilities.DrawTextAt(centerX, 250, ResourceStrings.GetString(1092270745));
                        GameUtilities.DrawTextAt(centerX, 286, ResourceStrings.GetString(1092270699));
                    }
                    else if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092266806))
                    {
                        GameUtilities.DrawTextAt(centerX, 250, ResourceStrings.GetString(1092270657));
                        GameUtilities.DrawTextAt(centerX, 286, ResourceStrings.GetString(1092270613));
                    }
                    // letters
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetFont(17);
                    GameUtilities.SetDrawColor(Color.White);
                    // Each letter is drawn white unless nameCursor points at it, when it turns
                    // yellow. The color is set back to white after each one so the next letter
                    // starts plain.
                    if (nameCursor == 0) GameUtilities.SetDrawColor(Color.Yellow);
                    GameUtilities.DrawTextAt(centerX - 75, 375, GameUtilities.ToText((char)FirstLetter).ToUpper());
                    GameUtilities.SetDrawColor(Color.White);
                    if (nameCursor == 1) GameUtilities.SetDrawColor(Color.Yellow);
                    GameUtilities.DrawTextAt(centerX, 375, GameUtilities.ToText((char)SecondLetter).ToUpper());
                    GameUtilities.SetDrawColor(Color.White);
                    if (nameCursor == 2) GameUtilities.SetDrawColor(Color.Yellow);
                    GameUtilities.DrawTextAt(centerX + 75, 375, GameUtilities.ToText((char)ThirdLetter).ToUpper());
                    GameUtilities.SetDrawColor(Color.White);
                    // help
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(18);
                    if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
                    {
                        GameUtilities.DrawTextAt(centerX, 550, ResourceStrings.GetString(1092271608));
                        GameUtilities.DrawTextAt(centerX, 586, ResourceStrings.GetString(1092271576));
                    }
                    else if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092266806))
                    {
                        GameUtilities.DrawTextAt(centerX, 550, ResourceStrings.GetString(1092271554));
                        GameUtilities.DrawTextAt(centerX, 586, ResourceStrings.GetString(1092271515));
                    }
                }
                if (CurrentState == StateMenu)
                {
                    // title
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(16);
                    GameUtilities.DrawTextAt(centerX - 100, 55, ResourceStrings.GetString(1092271493));
                    // The level number is drawn only while it can be changed, the same condition
                    // OnCollide uses for FlagKappa and FlagLambda. Otherwise two fixed lines take
                    // its place.
                    if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581) || !GameSettings.TimeAttackTimeEnabled)
                    {
                        // level selection
                        GameUtilities.SetTextAlignX(1);
                        GameUtilities.SetTextAlignY(0);
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.SetFont(18);
                        if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
                        {
                            GameUtilities.DrawTextAt(centerX, 250, ResourceStrings.GetString(1092271476));
                            GameUtilities.DrawTextAt(centerX, 286, ResourceStrings.GetString(1092271448));
                        }
                        else if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092266806))
                        {
                            GameUtilities.DrawTextAt(centerX, 250, ResourceStrings.GetString(1092271410));
                            GameUtilities.DrawTextAt(centerX, 286, ResourceStrings.GetString(1092271448));
                        }
                        GameUtilities.SetTextAlignX(1);
                        GameUtilities.SetTextAlignY(0);
                        GameUtilities.SetFont(17);
                        GameUtilities.DrawTextAt(centerX, 375, GameUtilities.ToText(SelectedLevel));
                    }
                    if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092269064) && GameSettings.TimeAttackTimeEnabled)
                    {
                        GameUtilities.SetTextAlignX(1);
                        GameUtilities.SetTextAlignY(0);
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.SetFont(18);
                        GameUtilities.DrawTextAt(centerX, 300, ResourceStrings.GetString(1092271373));
                        GameUtilities.DrawTextAt(centerX, 342, ResourceStrings.GetString(1092271344));
                    }
                    // help
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(18);
                    // The first two help lines are light green and the third is white.
                    // SetDrawColor is called twice in a row, so the green one is the one that
                    // takes effect.
                    GameUtilities.SetDrawColor(Color.LightGreen);
                    if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
                    {
                        GameUtilities.DrawTextAt(centerX, 500, ResourceStrings.GetString(1092271317));
                        GameUtilities.DrawTextAt(centerX, 542, ResourceStrings.GetString(1092271302));
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.DrawTextAt(centerX, 634, ResourceStrings.GetString(1092271270));
                    }
                    else if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092266806))
                    {
                        GameUtilities.DrawTextAt(centerX, 500, ResourceStrings.GetString(1092271220));
                        GameUtilities.DrawTextAt(centerX, 542, ResourceStrings.GetString(1092271194));
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.DrawTextAt(centerX, 634, ResourceStrings.GetString(1092271166));
                    }
                }
                // Rows of progress bars are stacked from y = 80, 36 pixels apart and 32 pixels
                // high, centred in a 461-pixel width. row counts the bars drawn so far, so the
                // ones shown below move up when the miss bar is absent.
                if (CurrentState == StateRunning)
                {
                    // progress bars
                    int barWidth = 461;
                    int barLeft = GameState.currentScene.Width / 2 - barWidth / 2;
                    int top = 80;
                    int rowHeight = 36;
                    int barHeight = 32;
                    int row = 0;
                    if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092269064))
                    {
                        if (isMoving)
                        {
                            GameUtilities.SetDrawColor(Color.White);
                            // The miss bar counts down from moveThreshold + 1. With a threshold of
                            // 3 and a secondaryCount of 1 it passes 3 of 4, and the run ends when
                            // the count reaches 4.
                            float missLeft = (float)(moveThreshold + 1d - secondaryCount);
                            float missTotal = (float)(moveThreshold + 1d);
                            GameUtilities.SetDrawColor(Color.Red);
                            // Each bar is drawn twice over the same rectangle: first a full
                            // background with equal amount and total (100 and 100), then a second
                            // color using the remaining amount over the total, and finally a white
                            // 2-pixel outline.
                            GameUtilities.DrawTextureSlice(barLeft, top + rowHeight * row, barWidth, barHeight, 100f, 100f, 29, 0);
                            GameUtilities.SetDrawColor(Color.Green);
                            GameUtilities.DrawTextureSlice(barLeft, top + rowHeight * row, barWidth, barHeight, missLeft, missTotal, 29, 0);
                            GameUtilities.SetDrawColor(Color.White);
                            GameUtilities.DrawBoxThickOutline(barLeft, top + rowHeight * row, barLeft + barWidth, top + rowHeight * row + barHeight, 2);
                            GameUtilities.SetFont(28);
                            GameUtilities.SetTextAlignY(1);
                            GameUtilities.SetTextAlignX(1);
                            GameUtilities.SetDrawColor(Color.White);
                            GameUtilities.DrawTextAt(barLeft + barWidth / 2, top + barHeight / 2 + rowHeight * row, ResourceStrings.GetString(1092271126));
                            row++;
                        }
                        GameUtilities.SetDrawColor(Color.White);
                        // The target bar uses the targets still left over targetValue; with a
                        // target of 20 and a count of 5 it passes 15 of 20.
                        float targetsLeft = targetValue - primaryCount;
                        float targetsTotal = targetValue;
                        GameUtilities.SetDrawColor(Color.Gray);
                        GameUtilities.DrawTextureSlice(barLeft, top + rowHeight * row, barWidth, barHeight, 100f, 100f, 29, 0);
                        GameUtilities.SetDrawColor(Color.Blue);
                        GameUtilities.DrawTextureSlice(barLeft, top + rowHeight * row, barWidth, barHeight, targetsLeft, targetsTotal, 29, 0);
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.DrawBoxThickOutline(barLeft, top + rowHeight * row, barLeft + barWidth, top + rowHeight * row + barHeight, 2);
                        GameUtilities.SetFont(28);
                        GameUtilities.SetFont(28);
                        GameUtilities.SetTextAlignY(1);
                        GameUtilities.SetTextAlignX(1);
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.DrawTextAt(barLeft + barWidth / 2, top + barHeight / 2 + rowHeight * row, ResourceStrings.GetString(1092271109));
                        row++;
                        // The best-time bar appears only after a first finish and only while the
                        // current run is not slower than BestTicks. It passes the ticks left
                        // before BestTicks, so for a best of 1200 at tick 300 it passes 900 of
                        // 1200.
                        if (BestTicks != -1 && BestTicks - elapsedTicks >= 0)
                        {
                            GameUtilities.SetDrawColor(Color.White);
                            float bestLeft = BestTicks - elapsedTicks;
                            float bestTotal = BestTicks;
                            GameUtilities.SetDrawColor(Color.Gray);
                            GameUtilities.DrawTextureSlice(barLeft, top + rowHeight * row, barWidth, barHeight, 100f, 100f, 29, 0);
                            GameUtilities.SetDrawColor(Color.Yellow);
                            GameUtilities.DrawTextureSlice(barLeft, top + rowHeight * row, barWidth, barHeight, bestLeft, bestTotal, 29, 0);
                            GameUtilities.SetDrawColor(Color.White);
                            GameUtilities.DrawBoxThickOutline(barLeft, top + rowHeight * row, barLeft + barWidth, top + rowHeight * row + barHeight, 2);
                            GameUtilities.SetFont(28);
                            GameUtilities.SetFont(28);
                            GameUtilities.SetTextAlignY(1);
                            GameUtilities.SetTextAlignX(1);
                            GameUtilities.SetDrawColor(Color.White);
                            GameUtilities.DrawTextAt(barLeft + barWidth / 2, top + barHeight / 2 + rowHeight * row, ResourceStrings.GetString(1092272109));
                            row++;
                        }
                        GameUtilities.SetFont(27);
                        GameUtilities.SetTextAlignY(0);
                        GameUtilities.SetTextAlignX(0);
                        GameUtilities.SetDrawColor(Color.White);
                        // The top-left number is whole seconds at 60 ticks each, so 150 ticks show
                        // 2. displayedTime is drawn near the bottom of the scene.
                        GameUtilities.DrawTextAt(105, 70, GameUtilities.FloorValue(elapsedTicks / 60f).ToString());
                        GameUtilities.DrawTextAt(105, GameState.currentScene.Height - 126, GameUtilities.ToInt(displayedTime).ToString() + ResourceStrings.GetString(1092272092));
                    }
                    if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581))
                    {
                        GameUtilities.SetDrawColor(Color.White);
                        // The ScoreAttack time bar passes the ticks left over timeLimitTicks; at
                        // tick 600 of 1800 it passes 1200 of 1800.
                        float ticksLeft = timeLimitTicks - elapsedTicks;
                        float ticksTotal = timeLimitTicks;
                        GameUtilities.SetDrawColor(Color.Gray);
                        GameUtilities.DrawTextureSlice(barLeft, top + rowHeight * row, barWidth, barHeight, 100f, 100f, 29, 0);
                        GameUtilities.SetDrawColor(Color.Yellow);
                        GameUtilities.DrawTextureSlice(barLeft, top + rowHeight * row, barWidth, barHeight, ticksLeft, ticksTotal, 29, 0);
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.DrawBoxThickOutline(barLeft, top + rowHeight * row, barLeft + barWidth, top + rowHeight * row + barHeight, 2);
                        GameUtilities.SetFont(28);
                        GameUtilities.SetTextAlignY(1);
                        GameUtilities.SetTextAlignX(1);
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.DrawTextAt(barLeft + barWidth / 2, top + barHeight / 2 + rowHeight * row, ResourceStrings.GetString(1092272084));
                        row++;
                        // distance to the last ranked score
                        GameUtilities.SetDrawColor(Color.White);
                        // Each array's unset slot stays 0, so the gap is compared against 0 and
                        // then against CountSlots[10]. For a last ranked score of 1000 and a score
                        // of 400 the bar passes 600 of 1000.
                        double[] gapPair = new double[2];
                        gapPair[1] = GameSettings.CountSlots[10] - ComputeScore();
                        double[] shownPair = new double[2];
                        shownPair[0] = GameSettings.CountSlots[10];
                        shownPair[1] = GameUtilities.MaxOf(gapPair);
                        float gapShown = (float)GameUtilities.MinOf(shownPair);
                        float gapTotal = GameSettings.CountSlots[10];
                        GameUtilities.SetDrawColor(Color.Gray);
                        GameUtilities.DrawTextureSlice(barLeft, top + rowHeight * row, barWidth, barHeight, 100f, 100f, 29, 0);
                        GameUtilities.SetDrawColor(Color.Blue);
                        GameUtilities.DrawTextureSlice(barLeft, top + rowHeight * row, barWidth, barHeight, gapShown, gapTotal, 29, 0);
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.DrawBoxThickOutline(barLeft, top + rowHeight * row, barLeft + barWidth, top + rowHeight * row + barHeight, 2);
                        GameUtilities.SetFont(28);
                        GameUtilities.SetTextAlignY(1);
                        GameUtilities.SetTextAlignX(1);
                        GameUtilities.SetDrawColor(Color.White);
                        if (GameSettings.CountSlots[10] > ComputeScore())
                        {
                            // Each count is divided by UpperBound and rounded before subtracting.
                            // With UpperBound 100, 1000 and 400 give 10 - 4 = 6. The plural suffix
                            // is left out only when the result is exactly 1.
                            float hitsNeeded = GameUtilities.ToSingle(GameUtilities.RoundValue(GameUtilities.ToSingle(GameSettings.CountSlots[10]) / GameUtilities.ToSingle(GameSettings.UpperBound)) - GameUtilities.RoundValue(GameUtilities.ToSingle(ComputeScore()) / GameUtilities.ToSingle(GameSettings.UpperBound)));
                            string plural = hitsNeeded == 1f ? string.Empty : ResourceStrings.GetString(1092272067);
                            GameUtilities.DrawTextAt(barLeft + barWidth / 2, top + barHeight / 2 + rowHeight * row, GameUtilities.ToText(hitsNeeded) + ResourceStrings.GetString(1092272059) + plural + ResourceStrings.GetString(1092272047));
                        }
                        else
                        {
                            GameUtilities.DrawTextAt(barLeft + barWidth / 2, top + barHeight / 2 + rowHeight * row, ResourceStrings.GetString(1092272029));
                        }
                        row++;
                        GameUtilities.SetFont(27);
                        GameUtilities.SetTextAlignY(0);
                        GameUtilities.SetTextAlignX(0);
                        GameUtilities.SetDrawColor(Color.White);
                        // During ScoreAttack the top-left number is the current score formatted by
                        // IntFormatter instead of elapsed seconds.
                        GameUtilities.DrawTextAt(105, 70, IntFormatter.Format(ComputeScore()));
                        GameUtilities.DrawTextAt(105, GameState.currentScene.Height - 126, GameUtilities.ToInt(displayedTime).ToString() + ResourceStrings.GetString(1092272092));
                    }
                    // play area frame
                    GameUtilities.SetDrawColor(Color.LightGreen);
                    GameUtilities.DrawBoxThickOutline(GameSettings.PlayAreaWidth, GameSettings.PlayAreaHeight, GameSettings.WorldWidth, GameSettings.WorldHeight, 8);
                }
                if (CurrentState == StatePaused)
                {
                    // title
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(9);
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(1);
                    GameUtilities.DrawTextAt(centerX, 150, ResourceStrings.GetString(1092271996));
                    // menu
                    int row = 0;
                    int top = 300;
                    int rowHeight = 35;
                    GameUtilities.SetFont(4);
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(1);
                    GameUtilities.SetDrawColor(Color.White);
                    // Rows are 35 pixels apart from y = 300. The row whose pauseItem value equals
                    // pauseCursor is drawn yellow and the others white.
                    if (pauseCursor == pauseItem0)
                    {
                        GameUtilities.SetDrawColor(Color.Yellow);
                        GameUtilities.SetFont(4);
                    }
                    GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092271987));
                    row++;
                    GameUtilities.SetDrawColor(Color.White);
                    if (pauseCursor == pauseItem1)
                    {
                        GameUtilities.SetDrawColor(Color.Yellow);
                        GameUtilities.SetFont(4);
                    }
                    GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092271974));
                    row++;
                    GameUtilities.SetDrawColor(Color.White);
                    if (pauseCursor == pauseItem2)
                    {
                        GameUtilities.SetDrawColor(Color.Yellow);
                        GameUtilities.SetFont(4);
                    }
                    GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092271956));
                    row++;
                }
                if (CurrentState == StateSummary)
                {
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(1);
                    // The summary screen shows one centred line, then resets both text alignments
                    // to 0.
                    GameUtilities.DrawTextAt(centerX, GameState.currentScene.Height / 2, ResourceStrings.GetString(1092271940));
                    GameUtilities.SetTextAlignX(0);
                    GameUtilities.SetTextAlignY(0);
                }
                if (CurrentState == StateResults)
                {
                    if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092265581))
                    {
                        // title
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.SetFont(10);
                        GameUtilities.SetTextAlignX(1);
                        GameUtilities.SetTextAlignY(1);
                        GameUtilities.DrawTextAt(centerX, 150, ResourceStrings.GetString(1092271924));
                        // result info
                        GameUtilities.SetFont(11);
                        // Ranked results show the ordinal place unless GameSettings.IsPaused is
                        // set. Not ranked with a score of 0 or less shows the score and a fixed
                        // line. Otherwise the distance to the last ranked score is shown using
                        // scoreGap.
                        if (isRanked)
                        {
                            if (GameSettings.IsPaused)
                            {
                                GameUtilities.DrawTextAt(centerX, 250, ResourceStrings.GetString(1092271908));
                            }
                            else
                            {
                                GameUtilities.DrawTextAt(centerX, 250, ResourceStrings.GetString(1092271868) + OrdinalFormatter.FormatOrdinal(rankPosition) + ResourceStrings.GetString(1092271853));
                                GameUtilities.DrawTextAt(centerX, 290, ResourceStrings.GetString(1092271840));
                                GameUtilities.DrawTextAt(centerX, 580, ResourceStrings.GetString(1092271818) + IntFormatter.Format(ComputeScore()));
                                // Scores above 9000 add two extra lines under the score, both in
                                // the ranked and the unranked case.
                                if (ComputeScore() > 9000)
                                {
                                    GameUtilities.DrawTextAt(centerX, 620, ResourceStrings.GetString(1092271799));
                                    GameUtilities.DrawTextAt(centerX, 660, ResourceStrings.GetString(1092271774));
                                }
                            }
                        }
                        else if (ComputeScore() <= 0)
                        {
                            GameUtilities.DrawTextAt(centerX, 250, ResourceStrings.GetString(1092271754) + GameUtilities.ToText(ComputeScore()));
                            GameUtilities.DrawTextAt(centerX, 286, ResourceStrings.GetString(1092271734));
                        }
                        else
                        {
                            GameUtilities.DrawTextAt(centerX, 250, ResourceStrings.GetString(1092271868) + IntFormatter.Format(scoreGap) + ResourceStrings.GetString(1092271714));
                            GameUtilities.DrawTextAt(centerX, 286, ResourceStrings.GetString(1092271695));
                            GameUtilities.DrawTextAt(centerX, 580, ResourceStrings.GetString(1092271818) + IntFormatter.Format(ComputeScore()));
                            if (ComputeScore() > 9000)
                            {
                                GameUtilities.DrawTextAt(centerX, 620, ResourceStrings.GetString(1092271799));
                                GameUtilities.DrawTextAt(centerX, 660, ResourceStrings.GetString(1092271774));
                            }
                        }
                        // menu
                        int row = 0;
                        int top = 400;
                        int rowHeight = 35;
                        GameUtilities.SetFont(5);
                        GameUtilities.SetDrawColor(Color.White);
                        if (scoreResultCursor == scoreResultItem0)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                            GameUtilities.SetFont(5);
                        }
                        GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092271654));
                        row++;
                        GameUtilities.SetDrawColor(Color.White);
                        if (scoreResultCursor == scoreResultItem1)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                            GameUtilities.SetFont(5);
                        }
                        GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092271631));
                        row++;
                        GameUtilities.SetDrawColor(Color.White);
                        if (scoreResultCursor == scoreResultItem2)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                            GameUtilities.SetFont(5);
                        }
                        GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092256239));
                        row++;
                        GameUtilities.SetDrawColor(Color.White);
                        if (scoreResultCursor == scoreResultItem3)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                            GameUtilities.SetFont(5);
                        }
                        GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092271956));
                        row++;
                    }
                    if (GameSettings.LocalizedFooter == ResourceStrings.GetString(1092269064))
                    {
                        // title
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.SetFont(10);
                        GameUtilities.SetTextAlignX(1);
                        GameUtilities.SetTextAlignY(1);
                        GameUtilities.DrawTextAt(centerX, 150, ResourceStrings.GetString(1092271924));
                        // result info
                        GameUtilities.SetFont(11);
                        string timeText = ResourceStrings.GetString(1092256210);
                        double seconds;
                        // The elapsed time is shown in seconds rounded by MoneyMath to two
                        // decimals; 1234 ticks is 20.566… seconds, shown as 20.57. When
                        // isCompleted is set, a fixed line is drawn instead.
                        if (!isCompleted)
                        {
                            seconds = MoneyMath.RoundToCents(GameUtilities.ToNumber(elapsedTicks / 60f));
                            timeText = seconds.ToString();
                            GameUtilities.DrawTextAt(centerX, 250, ResourceStrings.GetString(1092256199) + timeText + ResourceStrings.GetString(1092256178));
                        }
                        else
                        {
                            GameUtilities.DrawTextAt(centerX, 250, ResourceStrings.GetString(1092256163));
                        }
                        string bestText = ResourceStrings.GetString(1092256210);
                        string bestUnit = string.Empty;
                        double bestSeconds;
                        // Without a best time, the default text from resource string 1092256210 is
                        // shown with no unit. The unit is added only when BestTicks holds a real
                        // tick count.
                        if (BestTicks >= 0)
                        {
                            bestSeconds = MoneyMath.RoundToCents(GameUtilities.ToNumber(BestTicks / 60f));
                            bestText = bestSeconds.ToString();
                            bestUnit = ResourceStrings.GetString(1092256178);
                        }
                        GameUtilities.DrawTextAt(centerX, 300, ResourceStrings.GetString(1092256130) + bestText + bestUnit);
                        // menu
                        int row = 0;
                        int top = 420;
                        int rowHeight = 35;
                        GameUtilities.SetFont(5);
                        GameUtilities.SetDrawColor(Color.White);
                        if (timeResultCursor == timeResultItem0)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                            GameUtilities.SetFont(5);
                        }
                        GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092256100));
                        row++;
                        GameUtilities.SetDrawColor(Color.White);
                        if (timeResultCursor == timeResultItem1)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                            GameUtilities.SetFont(5);
                        }
                        GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092256064));
                        row++;
                        GameUtilities.SetDrawColor(Color.White);
                        if (timeResultCursor == timeResultItem2)
                        {
                            GameUtilities.SetDrawColor(Color.Yellow);
                            GameUtilities.SetFont(5);
                        }
                        GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092271956));
                        row++;
                    }
                }
            }
        }
    }
}
