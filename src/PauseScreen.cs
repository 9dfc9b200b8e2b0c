/*
 * Acts as a transition screen between one set of screens and the next. Show asks every screen the
 * manager holds to exit and adds a new instance. Once Draw sees this screen active and alone in
 * the manager, the next Update rebuilds each scene slot not marked complete, forces a garbage
 * collection, removes itself, adds the queued screens for the same controlling player and resets
 * the game's elapsed time. When loadingIsSlow is set, it draws centred text while it waits.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

internal sealed class PauseScreen : Screen
{
    private bool loadingIsSlow;
    private bool otherScreensAreGone;
    private Screen[] screensToLoad;
    private PauseScreen(ComponentLogger screenManager, bool loadingIsSlow, Screen[] screensToLoad)
    {
        this.loadingIsSlow = loadingIsSlow;
        this.screensToLoad = screensToLoad;
        SetTransitionOnTime(TimeSpan.FromSeconds(0.5));
    }
    public static void Show(ComponentLogger screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer, Screen[] screensToLoad)
    {
        Screen[] screens = screenManager.GetScreens();
        int index;
        int count = screens.Length;
        for (index = 0; index < count; index++)
        {
            Screen screen = screens[index];
            // Exit is only requested here; Draw waits until the manager holds nothing but this
            // screen before the swap in Update goes ahead.
            screen.Exit();
        }
        PauseScreen loadingScreen = new PauseScreen(screenManager, loadingIsSlow, screensToLoad);
        screenManager.AddScreen(loadingScreen, controllingPlayer);
    }
    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        // Set by Draw, so the swap happens in the Update after the frame in which the other
        // screens were seen gone.
        if (otherScreensAreGone)
        {
            // Each of the nine Scenes slots must be non-null here. Only slots that are not
            // complete get a new instance.
            if (!Screens.Scenes[0].IsComplete)
            {
                Screens.Scenes[0] = null;
                Screens.Scenes[0] = new MenuScreenPanel();
            }
            if (!Screens.Scenes[1].IsComplete)
            {
                Screens.Scenes[1] = null;
                Screens.Scenes[1] = new WorldScene();
            }
            if (!Screens.Scenes[2].IsComplete)
            {
                Screens.Scenes[2] = null;
                Screens.Scenes[2] = new GameplayScreen2();
            }
            if (!Screens.Scenes[3].IsComplete)
            {
                Screens.Scenes[3] = null;
                Screens.Scenes[3] = new GameScreen2();
            }
            if (!Screens.Scenes[4].IsComplete)
            {
                Screens.Scenes[4] = null;
                Screens.Scenes[4] = new GameScreen4();
            }
            if (!Screens.Scenes[5].IsComplete)
            {
                Screens.Scenes[5] = null;
                Screens.Scenes[5] = new GameScreen3();
            }
            if (!Screens.Scenes[6].IsComplete)
            {
                Screens.Scenes[6] = null;
                Screens.Scenes[6] = new PlayScreen();
            }
            if (!Screens.Scenes[7].IsComplete)
            {
                Screens.Scenes[7] = null;
                Screens.Scenes[7] = new GameplayScreen();
            }
            if (!Screens.Scenes[8].IsComplete)
            {
                Screens.Scenes[8] = null;
                Screens.Scenes[8] = new GameScreen();
            }
            // Runs after the discarded scene instances were dropped from their slots, so their
            // memory can be reclaimed before the new screens start.
            System.GC.Collect();
            ScreenManager().RemoveScreen(this);
            // Null entries in screensToLoad are skipped; the rest are added in array order, each
            // with this screen's controlling player.
            Screen[] screens = screensToLoad;
            int i;
            int count = screens.Length;
            for (i = 0; i < count; i++)
            {
                Screen screen = screens[i];
                if (screen != null)
                {
                    ScreenManager().AddScreen(screen, ControllingPlayer());
                }
            }
            ((GameComponent)ScreenManager()).Game.ResetElapsedTime();
        }
    }
    public override void Draw(GameTime gameTime)
    {
        if (State() == ScreenState.Active && ScreenManager().GetScreens().Length == 1)
        {
            otherScreensAreGone = true;
        }
        if (loadingIsSlow == true)
        {
            SpriteBatch spriteBatch = ScreenManager().GetSpriteBatch();
            SpriteFont font = ScreenManager().GetFont();
            Viewport viewport = ScreenManager().GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString("L O A D I N G ...");
            // Centres the text: for example an 800 by 600 viewport and a 200 by 40 text give a
            // position of (300, 280).
            Vector2 textPosition = (viewportSize - textSize) / 2f;
            Color color = new Color(255, 255, 255, (int)Alpha());
            spriteBatch.Begin();
            spriteBatch.DrawString(font, "L O A D I N G ...", textPosition, color);
            spriteBatch.End();
        }
    }
}
