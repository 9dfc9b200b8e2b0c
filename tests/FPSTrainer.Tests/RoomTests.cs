/*
 * Drives live rooms through the shared game fixture to check three things: how a room switch
 * carries objects across, how an object removing itself mid-pass affects its neighbours, and how
 * the motion setters keep speed. EventProbe logs every event the room sends it as a string, and
 * each test advances frames and then asserts on that log and on the scene lists. The tests change
 * global state such as the current scene, mouse visibility and GameState.pendingDestroy. Each one
 * therefore removes its probes and returns to room 1 in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

[Collection("Game")]
public class RoomTests
{
    /// <summary>
    /// An object that notes the events the room dispatches to it.
    /// </summary>
    private sealed class EventProbe : GameObject
    {
        /// <summary>
        /// Each entry is the event name joined with the index and flag exactly as printed; for
        /// example, OnCollide(2, false) adds "step2False". The tests match these literal strings.
        /// </summary>
        public List<string> Seen = new List<string>();
        /// <summary>
        /// When set, the probe removes itself during its OnCollide call with index 2, so it leaves
        /// the room partway through that frame's passes.
        /// </summary>
        public bool LeavesInLastPass;

        public EventProbe(bool visible) : base(Vector2.Zero)
        {
            // Visibility decides whether a room switch carries the probe. The first test expects
            // the visible probe queued in pendingDestroy and the invisible one left behind.
            Visible = visible;
        }

        public override void OnCreated()
        {
            Category = 99;
            // Constructing a probe is enough to put it into the running room, because creation
            // adds it to the current scene's TileList.
            GameState.currentScene.TileList.Add(this);
        }

        public override void OnStart(int index, bool flag) { Seen.Add("start" + index + flag); }
        public override void Init(int index, bool flag) { Seen.Add("other" + index + flag); }
        public override void OnCollide(int index, bool flag)
        {
            Seen.Add("step" + index + flag);
            if (index == 2 && LeavesInLastPass)
                RemoveFromWorld();
        }
        public override void DrawAnimated(int index, bool flag) { Seen.Add("draw" + index + flag); }
    }

    private readonly GameFixture fixture;

    public RoomTests(GameFixture fixture)
    {
        this.fixture = fixture;
    }

    [Fact]
    public void ARoomSwitchCarriesVisibleObjectsThroughThePauseScreenAndTheNewRoomDispatchesTheirEvents()
    {
        Level menu = fixture.GoToRoom(1);
        // Waiting for the menu to be fully active makes the switch start from a settled screen
        // stack rather than mid-fade.
        fixture.WaitFor(() => menu.State() == ScreenState.Active);
        EventProbe carried = new EventProbe(true);
        EventProbe left = new EventProbe(false);
        try
        {
            // A single frame after asking for scene 8, the old room has already sent other event 5
            // and pushed the pause screen. The new room only becomes current later.
            MouseHelper.SetCurrentSceneIndex(8);
            fixture.Frames(1);
            // The old room ended its objects (other event 5), queued the visible one, and is
            // fading off under the pause screen.
            Assert.Contains("other5False", carried.Seen);
            Assert.Contains("other5False", left.Seen);
            Assert.Contains(carried, GameState.pendingDestroy);
            Assert.DoesNotContain(left, GameState.pendingDestroy);
            Screen[] screens = menu.ScreenManager().GetScreens();
            Assert.Equal(2, screens.Length);
            Assert.Same(menu, screens[0]);
            Assert.True(menu.IsExiting());
            Assert.Equal("PauseScreen", screens[1].GetType().Name);

            // The log is cleared so that the checks below see only what the new room sends.
            carried.Seen.Clear();
            fixture.WaitFor(() => GameState.currentScene.SceneIndex == 8 && GameState.currentScene.IsPaused);
            Level credits = GameState.currentScene;
            Assert.Equal(new Screen[] { credits }, credits.ScreenManager().GetScreens());
            Assert.Contains(carried, credits.TileList);
            Assert.DoesNotContain(left, credits.TileList);
            Assert.Empty(GameState.pendingDestroy);
            // OnStart(-1, false) is the new room's start event. The carried probe gets it because
            // it moved from pendingDestroy into the new TileList.
            Assert.Contains("start-1False", carried.Seen);
            carried.Seen.Clear();
            left.Seen.Clear();
            // Two frames give step passes 0 and 1 and a draw with index -1. The invisible probe
            // stayed with the old room, so its log must stay empty.
            fixture.Frames(2);
            Assert.Contains("step0False", carried.Seen);
            Assert.Contains("step1False", carried.Seen);
            Assert.Contains("draw-1False", carried.Seen);
            Assert.Empty(left.Seen);
        }
        finally
        {
            carried.RemoveFromWorld();
            // Returning to room 1 leaves the menu current for whichever test runs next.
            fixture.GoToRoom(1);
        }
    }

    [Fact]
    public void AnObjectLeavingInTheLastEventPassLeavesTheOthersStoredValuesRightInEveryRoom()
    {
        // The check is repeated in each of rooms 1 to 8, since each room runs its own pass loop.
        for (int room = 1; room <= 8; room++)
        {
            MouseHelper.SetMouseVisible(true); // as in the menus; a run hides it
            fixture.GoToRoom(room);
            EventProbe leaving = new EventProbe(true) { LeavesInLastPass = true };
            EventProbe staying = new EventProbe(true);
            // X and Position.X both start at 5. After a frame in which the neighbour removes
            // itself, Deceleration must still read back 5.
            staying.X = staying.Position.X = 5f;
            try
            {
                fixture.Frames(1);
                Assert.DoesNotContain(leaving, GameState.currentScene.TileList);
                Assert.Equal(5f, staying.Deceleration);
            }
            finally
            {
                // Only the staying probe needs removal, since the leaving one already removed
                // itself during its index-2 pass.
                staying.RemoveFromWorld();
            }
        }
        fixture.GoToRoom(1);
    }

    [Fact]
    public void SettingOneVectorComponentKeepsTheVectorsLengthAsTheSpeed()
    {
        EventProbe probe = new EventProbe(false);
        try
        {
            // Y = 4 and then X = 3 give the vector (3, 4), whose length is sqrt(9 + 16) = 5.
            // GetSpeed must report that length, compared to 3 decimal places.
            probe.SetVectorY(4f);
            probe.SetVectorX(3f); // down and right
            Assert.Equal(5f, probe.GetSpeed(), 3);
            probe.SetVectorX(-3f);
            probe.SetVectorY(-4f); // up and left
            Assert.Equal(5f, probe.GetSpeed(), 3);
            // An angle of 0 turns the length-5 vector onto the positive X axis, so its X component
            // becomes the whole speed, 5.
            probe.SetAngle(0f);
            Assert.Equal(5f, probe.GetVectorX(), 3);
        }
        finally
        {
            probe.RemoveFromWorld();
        }
    }
}
