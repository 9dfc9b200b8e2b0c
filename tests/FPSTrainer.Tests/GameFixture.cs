using System;
using System.IO;
using Microsoft.Xna.Framework.Storage;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one running game the tests share (the game keeps its state in static classes). It is
/// started as Launcher.Main starts it, with saves kept in a fresh folder, and stepped frame by frame.
/// Each frame runs exactly one fixed update, however long it took on a busy machine.
/// </summary>
public sealed class GameFixture : IDisposable
{
    public MainGame Game;

    public GameFixture()
    {
        StorageDevice.BaseFolder = Path.Combine(Path.GetTempPath(), "FPSTrainer.Tests." + Guid.NewGuid().ToString("N"));
        ToolLauncher.Launch(ToolCatalog.ToolKind.FPSTrainer);
        Game = new MainGame();
        WaitFor(() => GameState.currentScene != null && GameState.currentScene.IsLoaded, 1200);
        // The rooms have set the step (1/60 s); a frame that ran late no longer catches up.
        Game.MaxElapsedTime = Game.TargetElapsedTime;
    }

    /// <summary>
    /// Runs frames until the condition holds; fails after the given number of frames.
    /// </summary>
    public void WaitFor(Func<bool> condition, int frames = 600)
    {
        for (int i = 0; i < frames; i++)
        {
            if (condition())
                return;
            Game.RunOneFrame();
        }
        Assert.True(condition(), "condition not reached after " + frames + " frames");
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Game.RunOneFrame();
    }

    /// <summary>
    /// Asks for a room as the objects do and runs frames until it has started and the request is
    /// used up (a room that is exiting does not count: the request may switch away from the room it
    /// just reached).
    /// </summary>
    public Level GoToRoom(int index)
    {
        // The game asks for a room only from a room at rest, and never for the room it is in (that
        // room would load its objects again), so a switch under way is waited for and another room
        // is opened first.
        WaitFor(AtRest);
        if (GameState.currentScene.SceneIndex == index)
            GoToRoom(index == 1 ? 5 : 1);
        MouseHelper.SetCurrentSceneIndex(index);
        WaitFor(() => GameState.currentScene.SceneIndex == index && AtRest());
        return GameState.currentScene;
    }

    private static bool AtRest()
    {
        return GameState.currentScene != null && GameState.currentScene.IsLoaded && GameState.currentScene.IsPaused && !GameState.currentScene.IsExiting() && GameState.requestedSceneIndex == -1337;
    }

    public void Dispose()
    {
        Game.Dispose();
    }
}

[CollectionDefinition("Game")]
public sealed class GameCollection : ICollectionFixture<GameFixture>
{
}
