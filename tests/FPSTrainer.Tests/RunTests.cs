/*
 * Plays the room-2 runs by calling object handlers directly with per-frame GameSettings flags set,
 * instead of moving a real pointer. RunTests walks whole flows through the PuzzleScreen states:
 * name entry, level menu, running, paused and results. It checks hit and miss counts, the recorded
 * history and best times, and the Time Attack setup in room 3. RunRuleTests instead forces the
 * state fields and runs a single handler pass to pin down the Time Attack end conditions. It also
 * checks the 11-slot high score table and the ordinal suffixes. Any GameSettings value a test
 * changes is saved first and put back in a finally block.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>
/// The runs in room 2: Score Attack, Time Attack (set up in room 3) and pause. Input is given as
/// InputPoller gives it, as per-frame flags in GameSettings read by the object's handler.
/// </summary>
[Collection("Game")]
public class RunTests
{
    /// <summary>
    /// The mode names come from resource strings. Writing one to LocalizedFooter before entering
    /// room 2 decides which run that room sets up.
    /// </summary>
    private static readonly string ScoreAttack = ResourceStrings.GetString(1092265581);
    private static readonly string TimeAttack = ResourceStrings.GetString(1092269064);
    private readonly GameFixture fixture;

    public RunTests(GameFixture fixture)
    {
        this.fixture = fixture;
    }

    /// <summary>
    /// The first of the current scene's Pickups is read again on each use, so the property follows
    /// room changes.
    /// </summary>
    private static PuzzleScreen Puzzle => GameState.currentScene.Pickups[0];

    /// <summary>
    /// Sets one input flag for one pass of the object's per-frame handler, as InputPoller does.
    /// </summary>
    private static void Press(GameObject target, Action setFlag)
    {
        // the real pointer under Xvfb must not move or press anything
        GameSettings.FlagOmicron = GameSettings.FlagPi = false;
        setFlag();
        // The handler pass uses index 0, the same pass the fixture's frames run for input.
        target.OnCollide(0, false);
        // All input flags are cleared after the pass, so a press lasts exactly one pass and never
        // leaks into the next handler call.
        GameSettings.IsRunning = GameSettings.IsPending = GameSettings.FlagKappa = GameSettings.FlagLambda = false;
        GameSettings.FlagMu = GameSettings.FlagNu = GameSettings.FlagRho = false;
    }

    /// <summary>
    /// FlagMu acts as the confirm input in the name entry, level menu, setup, pause and results
    /// screens.
    /// </summary>
    private static void Confirm(GameObject target) => Press(target, () => GameSettings.FlagMu = true);

    /// <summary>
    /// A click with the crosshair on the first target: the target scores it in its step, and the
    /// crosshair's later pass then counts no miss.
    /// </summary>
    private void HitTarget()
    {
        // The wait skips any target that has already fired, so two calls in a row each score a
        // fresh target.
        fixture.WaitFor(() => GameState.currentScene.Triggers.Count > 0 && !GameState.currentScene.Triggers[0].HasFired);
        RicochetSpawner target = GameState.currentScene.Triggers[0];
        HomingChaser crosshair = GameState.currentScene.Projectiles[0];
        // Both the position and the stored pair (Deceleration, TurnRate) are set, because the
        // crosshair's pass reads the stored values.
        crosshair.X = crosshair.Deceleration = target.X;
        crosshair.Y = crosshair.TurnRate = target.Y;
        // FlagRho is held only across the target's pass and the crosshair's pass, then cleared.
        GameSettings.FlagRho = true;
        target.OnCollide(0, false);
        crosshair.OnCollide(2, false);
        GameSettings.FlagRho = false;
    }

    private static void Miss()
    {
        HomingChaser crosshair = GameState.currentScene.Projectiles[0];
        GameSettings.FlagRho = true;
        // With the click flag set and no target taking the hit, the crosshair pass counts a miss;
        // the first test checks this as secondaryCount 1.
        crosshair.OnCollide(2, false);
        GameSettings.FlagRho = false;
    }

    private void StartScoreAttack()
    {
        // Passing through room 1 first gives room 2 a fresh start with the footer set to Score
        // Attack.
        fixture.GoToRoom(1);
        GameSettings.LocalizedFooter = ScoreAttack;
        fixture.GoToRoom(2);
        Assert.Equal(Puzzle.StateEditCode, Puzzle.CurrentState);
        // The first confirm accepts the name and the second starts the chosen level.
        Confirm(Puzzle);
        Confirm(Puzzle);
        Assert.Equal(Puzzle.StateRunning, Puzzle.CurrentState);
    }

    [Fact]
    public void ScoreAttackNameLevelRunHitsAndMissesResultsAndTable()
    {
        int seconds = GameSettings.ScoreAttackSeconds;
        try
        {
            GameSettings.ScoreAttackSeconds = 1; // 60 frames of the fixture, one update each
            fixture.GoToRoom(1);
            GameSettings.LocalizedFooter = ScoreAttack;
            fixture.GoToRoom(2);
            Assert.Equal(Puzzle.StateEditCode, Puzzle.CurrentState);
            // On entry, LastMessage already holds the name built from the three current letters.
            Assert.Equal(GameSettings.LastMessage, KeyBuilder.BuildKey(Puzzle.FirstLetter, Puzzle.SecondLetter, Puzzle.ThirdLetter));
            // name: the first letter steps forward within A..Z, then the name is confirmed
            int first = Puzzle.FirstLetter;
            Press(Puzzle, () => GameSettings.IsPending = true);
            // Letters are character codes, so Z (90) wraps to A (65); any other letter, such as
            // 65, becomes 66.
            Assert.Equal(first == 90 ? 65 : first + 1, Puzzle.FirstLetter);
            string name = KeyBuilder.BuildKey(Puzzle.FirstLetter, Puzzle.SecondLetter, Puzzle.ThirdLetter);
            Confirm(Puzzle);
            Assert.Equal(name, GameSettings.LastMessage);
            Assert.Equal(Puzzle.StateMenu, Puzzle.CurrentState);
            // level, then the run
            Press(Puzzle, () => GameSettings.FlagKappa = true);
            int level = Puzzle.SelectedLevel;
            Confirm(Puzzle);
            Assert.Equal(Puzzle.StateRunning, Puzzle.CurrentState);
            fixture.Frames(1);
            // The crosshair's ChaseFactor follows the level as level * 10 + 1; for example, level
            // 2 gives 21.
            Assert.Equal(level * 10d + 1d, GameState.currentScene.Projectiles[0].ChaseFactor);
            HitTarget();
            HitTarget();
            Miss();
            Assert.Equal(2, Puzzle.primaryCount);
            Assert.Equal(1, Puzzle.secondaryCount);
            // The score is taken while the run is still going, so it can be compared with what the
            // results step records.
            int score = Puzzle.ComputeScore();
            Assert.True(score > 0);
            int history = GameSettings.Labels.Count;
            // The run lasts about 60 frames, and a limit of 200 frames leaves room for the move
            // into results.
            fixture.WaitFor(() => Puzzle.CurrentState == Puzzle.StateResults, 200);
            // the record in the history and, when high enough, in the top 11
            Assert.Equal(history + 1, GameSettings.Labels.Count);
            Assert.Equal(name, GameSettings.Labels.Last());
            Assert.Equal(score, GameSettings.Indices.Last());
            // The new record's place in the table is found by its timestamp. IndexOf gives -1 when
            // the record did not make the table.
            int rank = Array.IndexOf(GameSettings.TimeSlots, GameSettings.Timestamps.Last());
            // The record must be in the table exactly when its score reaches the 11th slot (index
            // 10), ties included.
            Assert.Equal(score >= GameSettings.CountSlots[10], rank >= 0);
            if (rank >= 0)
            {
                Assert.Equal(name, GameSettings.NameSlots[rank]);
                Assert.Equal(score, GameSettings.CountSlots[rank]);
            }
        }
        finally
        {
            GameSettings.ScoreAttackSeconds = seconds;
        }
    }

    [Fact]
    public void TimeAttackSetupDefaultsRunResultsAndBestTime()
    {
        int target = GameSettings.TimeAttackTarget;
        try
        {
            fixture.GoToRoom(1);
            fixture.GoToRoom(3);
            OptionsScreen setup = GameState.currentScene.Doors[0];
            // The setup screen opens with its selection on item 19, which starts the run.
            Assert.Equal(19, setup.selectedIndex);
            // forward wraps to the main value, which the increase key raises
            Press(setup, () => GameSettings.IsPending = true);
            int before = GameSettings.TimeAttackTarget;
            Press(setup, () => GameSettings.FlagLambda = true);
            // FlagLambda raises the selected value by one.
            Assert.Equal(before + 1, GameSettings.TimeAttackTarget);
            // a switch toggles its group
            Press(setup, () => GameSettings.IsPending = true);
            bool scale = GameSettings.TimeAttackScaleEnabled;
            Confirm(setup);
            Assert.Equal(!scale, GameSettings.TimeAttackScaleEnabled);
            // Defaults (18) puts them back
            Press(setup, () => GameSettings.IsRunning = true);
            Press(setup, () => GameSettings.IsRunning = true);
            Press(setup, () => GameSettings.IsRunning = true);
            Assert.Equal(18, setup.selectedIndex);
            Confirm(setup);
            // Defaults copies ActiveSetting1 and ActiveSetting2 back into the Time Attack target
            // and the scale switch.
            Assert.Equal(GameSettings.ActiveSetting1, GameSettings.TimeAttackTarget);
            Assert.Equal(GameSettings.ActiveSetting2, GameSettings.TimeAttackScaleEnabled);
            // start (19)
            GameSettings.TimeAttackTarget = 1;
            Press(setup, () => GameSettings.IsPending = true);
            Confirm(setup);
            // Starting sets the footer to the Time Attack mode name and switches to room 2.
            Assert.Equal(TimeAttack, GameSettings.LocalizedFooter);
            fixture.WaitFor(() => GameState.currentScene.SceneIndex == 2 && GameState.currentScene.IsPaused);
            // Time Attack skips name entry and opens room 2 at the level menu.
            Assert.Equal(Puzzle.StateMenu, Puzzle.CurrentState);
            Confirm(Puzzle);
            Assert.Equal(Puzzle.StateRunning, Puzzle.CurrentState);
            // A few frames first let ticks build up, so the finishing time is nonzero.
            fixture.Frames(5);
            HitTarget();
            fixture.Frames(1);
            Assert.Equal(Puzzle.StateResults, Puzzle.CurrentState);
            // A run ended by reaching the target leaves isCompleted false, and the first finish
            // copies elapsedTicks into BestTicks.
            Assert.False(Puzzle.isCompleted);
            Assert.Equal(Puzzle.elapsedTicks, Puzzle.BestTicks);
            // results: again goes back to the level menu
            Confirm(Puzzle);
            Assert.Equal(Puzzle.StateMenu, Puzzle.CurrentState);
        }
        finally
        {
            GameSettings.TimeAttackTarget = target;
        }
    }

    [Fact]
    public void PauseResumesKeepingProgressRestartsAndQuits()
    {
        StartScoreAttack();
        fixture.Frames(2);
        HitTarget();
        fixture.Frames(1);
        // FlagNu pauses the running state.
        Press(Puzzle, () => GameSettings.FlagNu = true);
        Assert.Equal(Puzzle.StatePaused, Puzzle.CurrentState);
        int ticks = Puzzle.elapsedTicks;
        // paused steps without input (whole frames would let the real pointer pick a pause item)
        for (int i = 0; i < 5; i++)
            Press(Puzzle, () => { });
        Assert.Equal(ticks, Puzzle.elapsedTicks);
        // Pausing keeps the run's targets in the scene.
        Assert.NotEmpty(GameState.currentScene.Triggers);
        // resume
        Confirm(Puzzle);
        Assert.Equal(Puzzle.StateRunning, Puzzle.CurrentState);
        // Resuming keeps the hit scored before the pause.
        Assert.Equal(1, Puzzle.primaryCount);
        fixture.Frames(1);
        Assert.True(Puzzle.elapsedTicks > ticks);
        // restart: Score Attack goes back to name entry
        Press(Puzzle, () => GameSettings.FlagMu = true);
        Press(Puzzle, () => GameSettings.IsPending = true);
        Confirm(Puzzle);
        Assert.Equal(Puzzle.StateEditCode, Puzzle.CurrentState);
        fixture.Frames(1);
        Assert.Empty(GameState.currentScene.Triggers);
        // quit
        Confirm(Puzzle);
        Confirm(Puzzle);
        Press(Puzzle, () => GameSettings.FlagNu = true);
        Press(Puzzle, () => GameSettings.IsRunning = true);
        Confirm(Puzzle);
        fixture.WaitFor(() => GameState.currentScene.SceneIndex == 1);
    }
}

/// <summary>
/// The rules the runs rest on: the Time Attack end conditions, the top 11 and the rank suffixes.
/// </summary>
[Collection("Game")]
public class RunRuleTests
{
    private readonly GameFixture fixture;

    public RunRuleTests(GameFixture fixture)
    {
        this.fixture = fixture;
    }

    private static PuzzleScreen Puzzle => GameState.currentScene.Pickups[0];

    /// <summary>
    /// Forces the running state with the given counts, ticks and best time, and runs one handler
    /// pass. The pause argument holds FlagNu for that pass only.
    /// </summary>
    private static void RunOnePass(int hits, int misses, int ticks, int best, bool pause = false)
    {
        // Because the fields are set directly, each call is independent of the previous call's
        // outcome.
        Puzzle.CurrentState = Puzzle.StateRunning;
        Puzzle.primaryCount = hits;
        Puzzle.secondaryCount = misses;
        Puzzle.elapsedTicks = ticks;
        Puzzle.BestTicks = best;
        GameSettings.FlagNu = pause;
        Puzzle.OnCollide(0, false);
        GameSettings.FlagNu = false;
    }

    [Fact]
    public void TimeAttackEndsOnTheTargetKeepingTheLowerBestOrOnMissesAboveTheThreshold()
    {
        fixture.GoToRoom(1);
        GameSettings.LocalizedFooter = ResourceStrings.GetString(1092269064);
        fixture.GoToRoom(2);
        // One confirm in the Time Attack level menu starts the run and sets targetValue.
        GameSettings.FlagMu = true;
        Puzzle.OnCollide(0, false);
        GameSettings.FlagMu = false;
        int target = Puzzle.targetValue;
        // One hit short of the target keeps the run going.
        RunOnePass(target - 1, 0, 10, -1);
        Assert.Equal(Puzzle.StateRunning, Puzzle.CurrentState);
        RunOnePass(target, 0, 10, -1);
        Assert.Equal(Puzzle.StateResults, Puzzle.CurrentState);
        // A best of -1 means no best yet, so it is replaced. The pass counts one more tick, so 10
        // elapsed ticks are recorded as a best of 11.
        Assert.Equal(11, Puzzle.BestTicks);
        RunOnePass(target, 0, 10, 5);
        // A best of 5 is lower than 11 and is kept; a best of 50 is higher and gives way to 11.
        Assert.Equal(5, Puzzle.BestTicks);
        RunOnePass(target, 0, 10, 50);
        Assert.Equal(11, Puzzle.BestTicks);
        // a finish on the frame of a pause goes to the results
        RunOnePass(target, 0, 10, -1, pause: true);
        Assert.Equal(Puzzle.StateResults, Puzzle.CurrentState);
        // misses end the run only above the threshold, and only while that switch is on
        Puzzle.isMoving = true;
        Puzzle.moveThreshold = 4;
        // With a threshold of 4, four misses are not above it and the run continues. Five misses
        // end the run and set isCompleted.
        RunOnePass(0, 4, 10, -1);
        Assert.Equal(Puzzle.StateRunning, Puzzle.CurrentState);
        RunOnePass(0, 5, 10, -1);
        Assert.Equal(Puzzle.StateResults, Puzzle.CurrentState);
        Assert.True(Puzzle.isCompleted);
        Puzzle.isMoving = false;
        RunOnePass(0, 5, 10, -1);
        Assert.Equal(Puzzle.StateRunning, Puzzle.CurrentState);
        fixture.GoToRoom(1);
    }

    [Fact]
    public void HighScoreTableKeepsElevenInOrderTiesGoAboveAndLowScoresChangeNothing()
    {
        int[] counts = GameSettings.CountSlots;
        string[] names = GameSettings.NameSlots;
        DateTime[] times = GameSettings.TimeSlots;
        try
        {
            // The table starts full with 11 descending scores. Inserting 90 ties with the existing
            // 90 and goes above it at index 1, which pushes 5 off the end.
            GameSettings.CountSlots = new int[] { 100, 90, 80, 70, 60, 50, 40, 30, 20, 10, 5 };
            GameSettings.NameSlots = GameSettings.CountSlots.Select(c => "n" + c).ToArray();
            GameSettings.TimeSlots = new DateTime[11];
            DateTime now = DateTime.Now;
            HighScoreTable.Insert("new", now, 90);
            Assert.Equal(new[] { 100, 90, 90, 80, 70, 60, 50, 40, 30, 20, 10 }, GameSettings.CountSlots);
            Assert.Equal(new[] { "n100", "new", "n90", "n80" }, GameSettings.NameSlots.Take(4));
            Assert.Equal(now, GameSettings.TimeSlots[1]);
            // A score of 200 takes slot 0 and pushes 10 off the end, so 20 is now last. A score of
            // 19 is below 20 and changes nothing.
            HighScoreTable.Insert("top", now, 200);
            Assert.Equal("top", GameSettings.NameSlots[0]);
            Assert.Equal(20, GameSettings.CountSlots[10]);
            HighScoreTable.Insert("low", now, 19);
            Assert.DoesNotContain("low", GameSettings.NameSlots);
        }
        finally
        {
            GameSettings.CountSlots = counts;
            GameSettings.NameSlots = names;
            GameSettings.TimeSlots = times;
        }
    }

    [Fact]
    public void OrdinalSuffixesOnlyOneToEleven()
    {
        // Only 1 to 11 get suffixes, matching the table's 11 ranks; 12 comes back as the bare
        // number.
        Assert.Equal("1st", OrdinalFormatter.FormatOrdinal(1));
        Assert.Equal("2nd", OrdinalFormatter.FormatOrdinal(2));
        Assert.Equal("3rd", OrdinalFormatter.FormatOrdinal(3));
        Assert.Equal("11th", OrdinalFormatter.FormatOrdinal(11));
        Assert.Equal("12", OrdinalFormatter.FormatOrdinal(12));
    }
}
