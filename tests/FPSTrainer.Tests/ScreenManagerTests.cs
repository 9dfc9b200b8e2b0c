/*
 * Pushes a plain Level over the menu room through the room's screen manager and follows both
 * screens' transition states frame by frame. The cover takes focus and the room fades off until it
 * is hidden. After Exit, the cover stays listed while it fades and the room comes back to full
 * alpha. The finally block removes the cover if an assertion stopped the test first.
 */
using System.Linq;
using Xunit;

[Collection("Game")]
public class ScreenManagerTests
{
    private readonly GameFixture fixture;

    public ScreenManagerTests(GameFixture fixture)
    {
        this.fixture = fixture;
    }

    [Fact]
    public void ACoveringScreenTakesFocusAndHidesTheRoomUntilItFadesOffAndIsRemoved()
    {
        Level room = fixture.GoToRoom(1);
        fixture.WaitFor(() => room.State() == ScreenState.Active);
        ComponentLogger manager = room.ScreenManager();
        Level cover = new Level();
        try
        {
            // The second argument is null here; the screen is added straight onto the running
            // manager's stack.
            manager.AddScreen(cover, null);
            // The manager is running, so the screen loads at once.
            Assert.NotNull(cover.Content);
            fixture.Frames(1);
            Assert.Equal(ScreenState.TransitionOn, cover.State());
            Assert.True(cover.IsActive());
            Assert.Equal(ScreenState.TransitionOff, room.State());
            Assert.False(room.IsActive());
            fixture.WaitFor(() => room.State() == ScreenState.Hidden && cover.State() == ScreenState.Active);
            // The hidden room stays in the list beneath the cover.
            Assert.Equal(new Screen[] { room, cover }, manager.GetScreens());

            // Exit with a fade-off time: the screen stays until the fade ends, and the room under
            // it comes back at once.
            cover.Exit();
            fixture.Frames(1);
            Assert.True(cover.IsExiting());
            Assert.Equal(ScreenState.TransitionOff, cover.State());
            Assert.Contains(cover, manager.GetScreens());
            Assert.Equal(ScreenState.TransitionOn, room.State());
            Assert.True(room.IsActive());
            fixture.WaitFor(() => !manager.GetScreens().Contains(cover) && room.State() == ScreenState.Active);
            Assert.Equal(new Screen[] { room }, manager.GetScreens());
            // 255 is full opacity, so the room has finished its fade back in.
            Assert.Equal(255, room.Alpha());
        }
        finally
        {
            // The cover is only still listed if the test failed before the manager dropped it.
            if (manager.GetScreens().Contains(cover))
                manager.RemoveScreen(cover);
        }
    }
}
