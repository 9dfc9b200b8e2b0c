/*
 * Waits after start-up for scene 1 with one enemy, then checks that the single carried Bullets
 * object is in the tile list and that the expected numbers of fonts and sprites are loaded.
 */
using System.Linq;
using Xunit;

[Collection("Game")]
public class StartTests
{
    private readonly GameFixture fixture;

    public StartTests(GameFixture fixture)
    {
        this.fixture = fixture;
    }

    [Fact]
    public void StartReachesRoomZeroThenTheMainMenuWithTheOverlayCarried()
    {
        fixture.WaitFor(() => GameState.currentScene.SceneIndex == 1 && GameState.currentScene.Enemies.Count == 1);
        Assert.Single(GameState.currentScene.Bullets);
        Assert.Contains(GameState.currentScene.Bullets[0], GameState.currentScene.TileList);
        Assert.Equal(34, Fonts.AllFonts.Count);
        Assert.Equal(38, SpriteLibrary.Sprites.Count);
    }
}
