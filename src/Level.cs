/*
 * Holds a level as a screen: public fields and collections that other code reads and fills, a
 * content manager, and the screen manager's shared sprite batch. The screen manager drives the
 * lifecycle. LoadContent creates the content manager only if none was assigned, and UnloadContent
 * releases what was loaded through it, so UnloadContent relies on Content being set first. Update
 * defers to the base screen, and HandleInput only checks its argument.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

public class Level : Screen
{
    /// <summary>
    /// Public, so a manager can be assigned before LoadContent runs; LoadContent then keeps that
    /// one instead of creating its own.
    /// </summary>
    public ContentManager Content;
    public SpriteBatch SpriteBatch;
    /// <summary>
    /// Separate from TileList; TileCount reports the list, not the length of this array.
    /// </summary>
    public GameObject[] Tiles;

    public bool IsPaused;
    public string Title;
    public int SceneIndex;
    public int FrameRate;
    public int Width;
    public int Height;
    public int Timer;
    public Vector3 CameraPosition;
    public bool IsLoaded;
    public bool IsComplete;
    public bool ShowHud;
    public bool IsDirty;

    public List<GameObject> TileList = new List<GameObject>();
    /// <summary>
    /// Every list here starts empty, and nothing in this class adds to any of them.
    /// </summary>
    public List<FrameOverlay> Bullets = new List<FrameOverlay>();
    public List<MainMenuScreen> Enemies = new List<MainMenuScreen>();
    public List<PuzzleScreen> Pickups = new List<PuzzleScreen>();
    public List<OptionsScreen> Doors = new List<OptionsScreen>();
    public List<HighScoreScreen> Switches = new List<HighScoreScreen>();
    public List<ScoreHistoryScreen> Platforms = new List<ScoreHistoryScreen>();
    public List<Actor> Ladders = new List<Actor>();
    public List<OptionsMenu> Spawners = new List<OptionsMenu>();
    public List<RicochetSpawner> Triggers = new List<RicochetSpawner>();
    public List<HomingChaser> Projectiles = new List<HomingChaser>();
    public List<FadingEffect> Walls = new List<FadingEffect>();
    public List<Bouncer> Sounds = new List<Bouncer>();
    public List<ValueReadout> Emitters = new List<ValueReadout>();
    public List<LinkedSlider> Checkpoints = new List<LinkedSlider>();
    public List<ToggleButton> Hazards = new List<ToggleButton>();
    public List<ProgressGate> Signs = new List<ProgressGate>();
    public List<CenteredSprite> Bonuses = new List<CenteredSprite>();
    public List<PendingSlot> Portals = new List<PendingSlot>();
    public List<MenuButton2> Cannons = new List<MenuButton2>();
    public List<PlayerUnit> Bridges = new List<PlayerUnit>();
    public List<PulseUnit> Ropes = new List<PulseUnit>();
    public List<CenteredButton> Crates = new List<CenteredButton>();
    public List<CenteredPanel> Springs = new List<CenteredPanel>();
    public List<SpikeUnit> Turrets = new List<SpikeUnit>();
    public List<TrapUnit> Lights = new List<TrapUnit>();
    public List<TimedTrapUnit> Cameras = new List<TimedTrapUnit>();
    public List<ActionButton> Animations = new List<ActionButton>();
    public List<StartButton> Effects = new List<StartButton>();
    public List<ShieldUnit> Props = new List<ShieldUnit>();
    public List<ActorSprite> Zones = new List<ActorSprite>();
    public List<ChainedUnit> Barriers = new List<ChainedUnit>();
    public List<SwitchUnit> Rails = new List<SwitchUnit>();
    public List<HoldUnit> Fans = new List<HoldUnit>();
    public List<RelayUnit> Mirrors = new List<RelayUnit>();
    public List<BurstUnit> Anchors = new List<BurstUnit>();
    public List<PanelControl> Beacons = new List<PanelControl>();
    public List<StatSliderTwo> Shields = new List<StatSliderTwo>();
    public List<StatSliderThree> Wires = new List<StatSliderThree>();
    public List<StatSliderFive> Tokens = new List<StatSliderFive>();
    public List<FirstOptionButton> Gates = new List<FirstOptionButton>();
    public List<SecondOptionButton> Levers = new List<SecondOptionButton>();
    public List<StatSliderOne> Pipes = new List<StatSliderOne>();
    public List<StatSliderFour> Ramps = new List<StatSliderFour>();
    public List<StatSliderSix> Stairs = new List<StatSliderSix>();
    public List<LeadGuardUnit> Markers = new List<LeadGuardUnit>();
    public List<ConfirmButton> Platformers = new List<ConfirmButton>();
    public List<MenuButton> Buttons = new List<MenuButton>();
    public List<GlowUnit> Keys = new List<GlowUnit>();
    public List<DriftingOrb> Vents = new List<DriftingOrb>();
    public List<FadeOutSprite> Chains = new List<FadeOutSprite>();
    public List<ScrollingCredits> Weights = new List<ScrollingCredits>();
    public List<TimedPickup> Nets = new List<TimedPickup>();
    public List<SpriteDrawer> Decals = new List<SpriteDrawer>();

    /// <summary>
    /// Both arrays have a fixed length of 8, and their elements hold default values until other
    /// code assigns them.
    /// </summary>
    public ViewportState[] Particles = new ViewportState[8];
    public SpriteSpecWithSpeed[] Sprites = new SpriteSpecWithSpeed[8];

    public Level()
    {
        // The screen takes 1.5 seconds to transition on and 0.5 seconds to transition off.
        SetTransitionOnTime(TimeSpan.FromSeconds(1.5));
        SetTransitionOffTime(TimeSpan.FromSeconds(0.5));
    }

    #region Property Methods
    /// <summary>
    /// Counts TileList only, so a level that fills only the Tiles array reports 0.
    /// </summary>
    public int TileCount()
    {
        return TileList.Count;
    }
    #endregion

    public override void LoadContent()
    {
        // A manager assigned from outside is kept. Otherwise a new one is rooted at the Content
        // folder and shares the game's service container, so this screen's assets can be unloaded
        // without affecting the game's own content manager.
        if (Content == null)
            Content = new ContentManager(ScreenManager().Game.Services, "Content");
        // The sprite batch belongs to the screen manager; it is fetched again on each load rather
        // than created here.
        SpriteBatch = ScreenManager().GetSpriteBatch();
    }

    public override void UnloadContent()
    {
        // Releases every asset loaded through Content. It throws NullReferenceException if Content
        // was never set, as happens when LoadContent did not run first.
        Content.Unload();
    }

    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        IsActive();
    }

    public override void HandleInput(InputState input)
    {
        // A null input throws ArgumentNullException; any other input is accepted and has no
        // effect.
        if (input == null)
            throw new ArgumentNullException("SpriteBatch");
    }

    public override void Draw(GameTime gameTime)
    {
    }
}
