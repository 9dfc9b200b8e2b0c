using System;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Xunit;

/// <summary>
/// The menus: main menu, high scores, score history, Options, credits, the overlay's music and F4.
/// Input is given as InputPoller gives it: a per-frame flag set, then the object's handler called.
/// </summary>
[Collection("Game")]
public class MenuTests
{
    private readonly GameFixture fixture;

    public MenuTests(GameFixture fixture)
    {
        this.fixture = fixture;
    }

    private Level Open(int room)
    {
        MouseHelper.SetMouseVisible(true); // as in the menus; a run hides it
        return fixture.GoToRoom(room);
    }

    private static T Find<T>() => GameState.currentScene.TileList.OfType<T>().Single();

    /// <summary>Sets one input flag for a single call of the object's handler, as a frame would.</summary>
    private static void Press(GameObject o, Action<bool> flag)
    {
        flag(true);
        o.OnCollide(0, false);
        flag(false);
    }

    private static int TakeRequest()
    {
        int room = GameState.requestedSceneIndex;
        GameState.requestedSceneIndex = -1337;
        GameSettings.IsLocked = false;
        return room;
    }

    [Fact]
    public void MainMenuHighlightFollowsKeysAndEachItemOpensItsRoom()
    {
        Open(1);
        MainMenuScreen menu = Find<MainMenuScreen>();
        GameSettings.IsLocked = false; // no confirm pending, and the mouse rests outside the items
        GameSettings.FlagOmicron = GameSettings.FlagPi = false;
        MainMenuScreen.SelectedIndex = 5;
        Press(menu, v => GameSettings.IsPending = v); // item 6 is hidden
        Assert.Equal(7, MainMenuScreen.SelectedIndex);
        Press(menu, v => GameSettings.IsPending = v);
        Assert.Equal(0, MainMenuScreen.SelectedIndex);
        Press(menu, v => GameSettings.IsRunning = v);
        Assert.Equal(7, MainMenuScreen.SelectedIndex);
        int[] rooms = { 2, 3, 4, 6, 5, 8 };
        for (int item = 0; item < rooms.Length; item++)
        {
            MainMenuScreen.SelectedIndex = item;
            Press(menu, v => GameSettings.FlagMu = v);
            Assert.Equal(rooms[item], TakeRequest());
        }
    }

    [Fact]
    public void HighScoresDrawWithEmptySlotsAndBackReturnsToTheMenu()
    {
        Open(5);
        fixture.Frames(3);
        Press(Find<HighScoreScreen>(), v => GameSettings.FlagNu = v);
        Assert.Equal(1, TakeRequest());
    }

    [Fact]
    public void ScoreHistoryListsNamesGraphsTheChosenOneAndGoesBack()
    {
        GameSettings.Labels.Clear();
        GameSettings.Timestamps.Clear();
        GameSettings.Indices.Clear();
        ScoreRecorder.Record("7", 100);
        ScoreRecorder.Record("7", 0);
        ScoreRecorder.Record("7", 200);
        ScoreRecorder.Record("7", 150);
        Open(6);
        ScoreHistoryScreen history = Find<ScoreHistoryScreen>();
        Assert.Equal(new[] { "7" }, history.Entries);
        Press(history, v => GameSettings.FlagMu = v);
        Assert.Equal(history.ModeGraph, history.currentMode);
        Assert.Equal(new[] { 100, 200, 150 }, history.Scores); // zero scores are left out
        Assert.Equal(100, history.MinScore);
        Assert.Equal(200, history.MaxScore);
        fixture.Frames(3); // draws the graph and the point details
        Press(history, v => GameSettings.FlagNu = v);
        Assert.Equal(history.ModeList, history.currentMode);
        Assert.Empty(history.Scores);
        Press(history, v => GameSettings.FlagNu = v);
        Assert.Equal(1, TakeRequest());
    }

    [Fact]
    public void OptionsChangeWhatTheGameReadsAndDefaultsRestoreIt()
    {
        Open(4);
        OptionsMenu options = Find<OptionsMenu>();
        GameSettings.SetSfxVolume(50f);
        for (int i = 0; i < 3; i++)
            Press(options, v => GameSettings.IsPending = v); // row 3, sound volume
        Press(options, v => GameSettings.FlagLambda = v);
        Assert.Equal(51f, GameSettings.GetSfxVolume(), 3);
        Assert.Equal(0.51f, GameUtilities.GetSoundVolume(16), 3);
        for (int i = 0; i < 3; i++)
            Press(options, v => GameSettings.IsRunning = v); // row 0, music
        bool music = GameSettings.FlagAlpha;
        Press(options, v => GameSettings.FlagMu = v);
        Assert.Equal(!music, GameSettings.FlagAlpha);
        Press(options, v => GameSettings.IsRunning = v); // wraps to row 15, Defaults
        GameSettings.CounterAlpha = 1;
        Press(options, v => GameSettings.FlagMu = v);
        Assert.Equal(GameSettings.MaxLives, GameSettings.CounterAlpha);
        Assert.Equal(GameSettings.IsSoundEnabled, GameSettings.FlagAlpha);
        Press(options, v => GameSettings.FlagNu = v);
        Assert.Equal(1, TakeRequest());
    }

    [Fact]
    public void CreditsScrollAndConfirmReturnsToTheMenu()
    {
        Open(8);
        ScrollingCredits credits = Find<ScrollingCredits>();
        float start = credits.ScrollOffset;
        fixture.Frames(3);
        Assert.True(credits.ScrollOffset < start);
        Press(credits, v => GameSettings.FlagMu = v);
        Assert.Equal(1, TakeRequest());
    }

    [Fact]
    public void OverlayPlaysTheNextTrackWhileMusicIsOnAndStopsItWhenOff()
    {
        Open(5);
        FrameOverlay overlay = Assert.Single(GameState.currentScene.Bullets);
        GameSettings.FlagAlpha = false;
        fixture.Frames(1);
        // Track 16 is made a minute of silence, so that it plays on through the frames below.
        SoundEffect placeholder = SoundLibrary.SoundSlot16.Effect;
        SoundLibrary.SoundSlot16.Effect = new SoundEffect(new byte[8000 * 2 * 60], 8000, AudioChannels.Mono);
        try
        {
            overlay.displayModeId = 15;
            GameSettings.FlagAlpha = true;
            fixture.Frames(2);
            Assert.Equal(16, overlay.displayModeId);
            Assert.True(GameUtilities.IsSoundPlaying(16));
            GameSettings.FlagAlpha = false;
            fixture.Frames(2);
            Assert.False(GameUtilities.IsSoundPlaying(16));
            Assert.DoesNotContain(SoundLibrary.Sounds, s => s.SoundId == 16);
        }
        finally
        {
            SoundLibrary.SoundSlot16.Effect.Dispose();
            SoundLibrary.SoundSlot16.Effect = placeholder;
        }
    }

    [Fact]
    public void MusicPlaylistSkipsSixAndWrapsFromSixteenToFour()
    {
        Assert.Equal(7, StepMapper.NextValue(5));
        Assert.Equal(4, StepMapper.NextValue(16));
        Assert.Equal(-1, StepMapper.NextValue(6));
    }

    [Fact]
    public void F4TogglesFullScreenInEveryMenuRoom()
    {
        foreach (int room in new[] { 1, 4, 5, 6, 8 })
        {
            Open(room);
            bool before = GameState.Window.Graphics.IsFullScreen;
            KeyboardPoller.F4KeyPressed = true; // the screen's Update reads it before input is polled again
            fixture.Frames(1);
            Assert.NotEqual(before, GameState.Window.Graphics.IsFullScreen);
            KeyboardPoller.F4KeyPressed = true;
            fixture.Frames(1);
            Assert.Equal(before, GameState.Window.Graphics.IsFullScreen);
        }
    }

    /// <summary>
    /// The quit item leaves full screen and marks the quit as under way before Window.Exit(). Under
    /// the fixture's single frames Exit() only flags the run loop, which they do not use, so the
    /// game goes on.
    /// </summary>
    [Fact]
    public void QuitItemLeavesFullScreenBeforeTheGameExits()
    {
        Open(1);
        MainMenuScreen menu = Find<MainMenuScreen>();
        GameSettings.IsLocked = false;
        GameSettings.FlagOmicron = GameSettings.FlagPi = false;
        GameState.Window.Graphics.ToggleFullScreen();
        try
        {
            MainMenuScreen.SelectedIndex = 7;
            Press(menu, v => GameSettings.FlagMu = v);
            Assert.True(GameState.isLoading);
            Assert.False(GameState.Window.Graphics.IsFullScreen);
            Assert.Equal(-1337, GameState.requestedSceneIndex);
        }
        finally
        {
            GameState.isLoading = false;
            if (GameState.Window.Graphics.IsFullScreen)
                GameState.Window.Graphics.ToggleFullScreen();
        }
    }

    /// <summary>
    /// A frame of the overlay's input step, then its timer step, with Down as PollKeys leaves it.
    /// </summary>
    private static bool DownFrame(bool goesDown)
    {
        KeyboardPoller.DownKeyPressed = goesDown;
        KeyboardPoller.DownKeyHeld = true;
        InputPoller.UpdateInput(true);
        bool fired = GameSettings.IsPending;
        InputTimers.UpdateTimers(true);
        return fired;
    }

    [Fact]
    public void AHeldDirectionFiresAtOnceThenRepeatsOnlyAfterTheDelayAndThenFaster()
    {
        string subtitle = GameSettings.LocalizedSubtitle;
        GameSettings.LocalizedSubtitle = ResourceStrings.GetString(1092265594); // keyboard
        GameSettings.IsLocked = false;
        GameSettings.DelayTwo = 20;
        GameSettings.AccumulatorOne = 0; // as the timer leaves it while no key is down
        try
        {
            Assert.True(DownFrame(true));
            int frames = 1;
            while (frames < 40 && !DownFrame(false))
                frames++;
            // counter + accumulator (0.1 a frame) must pass DelayTwo: 19 x 1.1 > 20
            Assert.Equal(19, frames);
            frames = 1;
            while (frames < 40 && !DownFrame(false))
                frames++;
            Assert.True(frames < 19);
        }
        finally
        {
            KeyboardPoller.DownKeyPressed = KeyboardPoller.DownKeyHeld = false;
            GameSettings.IsPending = false;
            GameSettings.LocalizedSubtitle = subtitle;
        }
    }
}
