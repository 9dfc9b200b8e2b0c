using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class KeyRuleTests
{
    [Fact]
    public void IsKeyHeldIsTheFrameAKeyGoesDownAndIsKeyPressedLastsWhileItIsDown()
    {
        try
        {
            // The frame Enter goes down, as PollKeys leaves the fields.
            KeyboardPoller.EnterKeyHeld = true;
            KeyboardPoller.EnterKeyPressed = true;
            Assert.True(GameUtilities.IsKeyHeld((int)Keys.Enter));
            Assert.True(GameUtilities.IsKeyPressed((int)Keys.Enter));
            // The next frame, still down.
            KeyboardPoller.EnterKeyPressed = false;
            Assert.False(GameUtilities.IsKeyHeld((int)Keys.Enter));
            Assert.True(GameUtilities.IsKeyPressed((int)Keys.Enter));
            // 16, Windows' shift, reads the left shift; keys the game does not poll read as up.
            KeyboardPoller.LeftShiftKeyPressed = true;
            Assert.True(GameUtilities.IsKeyHeld(16));
            Assert.False(GameUtilities.IsKeyHeld((int)Keys.F5));
        }
        finally
        {
            KeyboardPoller.EnterKeyHeld = false;
            KeyboardPoller.EnterKeyPressed = false;
            KeyboardPoller.LeftShiftKeyPressed = false;
        }
    }
}

[Collection("Game")]
public class UtilitiesTests
{
    private readonly GameFixture fixture;

    public UtilitiesTests(GameFixture fixture)
    {
        this.fixture = fixture;
    }

    /// <summary>
    /// Objects register with GameState.currentScene when made; a bare room that has not loaded
    /// takes them without starting them.
    /// </summary>
    private static void InBareRoom(System.Action<Level> action)
    {
        Level saved = GameState.currentScene;
        Level bare = new Level();
        GameState.currentScene = bare;
        try
        {
            action(bare);
        }
        finally
        {
            GameState.currentScene = saved;
        }
    }

    [Fact]
    public void TheFactoryMakesTheClassOfEachCategoryAndSpawnKeepsTheGivenId()
    {
        InBareRoom(room =>
        {
            for (int kind = 0; kind < 52; kind++)
            {
                GameObject made = GameUtilities.CreateObjectByKind(3, 4, kind);
                Assert.True(kind == made.Category, made.GetType().Name + " made for kind " + kind + " has category " + made.Category);
                Assert.Contains(made, room.TileList);
            }
            GameUtilities.SpawnObject(0, 0, 6, 4242);
            Assert.IsType<Actor>(GameState.FindEntityById(4242));
        });
    }

    [Fact]
    public void APointHitsTheSpriteBoxPlacedAtTheOriginAndScaledAndTheBoxFollowsOnlyAfterTheSnapshotIsCleared()
    {
        InBareRoom(room =>
        {
            // Sprite 18: origin (0, 0), box from (1, 0) to (32, 32).
            GameObject actor = GameUtilities.CreateObjectByKind(100, 100, 6);
            actor.SetFrame(18);
            actor.ScaleY = 2;
            Assert.True(Collision.ContainsPoint(actor, 101, 100));
            Assert.True(Collision.ContainsPoint(actor, 132, 164));
            Assert.False(Collision.ContainsPoint(actor, 100, 120));
            Assert.False(Collision.ContainsPoint(actor, 120, 165));
            // A mirrored object keeps its old box until the room clears the snapshot.
            actor.ScaleX = -1;
            Assert.True(Collision.ContainsPoint(actor, 101, 120));
            actor.SetSnapshotTaken(false);
            Assert.False(Collision.ContainsPoint(actor, 101, 120));
            Assert.True(Collision.ContainsPoint(actor, 68, 120));
            Assert.True(Collision.ContainsPoint(actor, 99, 120));
        });
    }

    [Fact]
    public void VolumeIsKeptPerChannelAndReachesPlayingSoundsWhichCleanupDisposesOnceStopped()
    {
        float old = GameUtilities.GetSoundVolume(1);
        float other = GameUtilities.GetSoundVolume(0);
        try
        {
            GameUtilities.SetSoundVolume(1, 0.37f);
            Assert.Equal(0.37f, GameUtilities.GetSoundVolume(1));
            Assert.Equal(other, GameUtilities.GetSoundVolume(0));
            GameUtilities.PlaySound(1);
            GameUtilities.PlaySound(1);
            SoundCue2[] mine = SoundLibrary.Sounds.Skip(SoundLibrary.Sounds.Count - 2).ToArray();
            Assert.All(mine, s => Assert.Equal(1, s.SoundId));
            Assert.All(mine, s => Assert.Equal(0.37f, s.SoundInstance.Volume));
            GameUtilities.SetSoundVolume(1, 0.5f);
            Assert.All(mine, s => Assert.Equal(0.5f, s.SoundInstance.Volume));
            GameUtilities.StopSoundImmediately(1);
            Assert.False(GameUtilities.IsSoundPlaying(1));
            GameState.CleanupSounds();
            Assert.All(mine, s => Assert.DoesNotContain(s, SoundLibrary.Sounds));
            Assert.All(mine, s => Assert.True(s.SoundInstance.IsDisposed));
        }
        finally
        {
            GameUtilities.SetSoundVolume(1, old);
        }
    }
}
