#define TRACE

/// <summary>
/// Traces the type names of the scene's screens
/// </summary>
public sealed partial class ComponentLogger : Microsoft.Xna.Framework.DrawableGameComponent
{
    /// <summary>
    /// Writes the type names of the screens to the trace output
    /// </summary>
    private void TraceScreens()
    {
        System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
        foreach (Screen screen in Screens)
        {
            names.Add(screen.GetType().Name);
        }
        // Trace calls are compiled only when TRACE is defined, which the #define at the top of
        // this file provides. The names are joined with the separator string in scene order.
        System.Diagnostics.Trace.WriteLine(string.Join(ResourceStrings.GetString(1092266977), names.ToArray()));

    }

    /// <summary>
    /// The screens in the order they were added; the last one is on top.
    /// </summary>
    private System.Collections.Generic.List<Screen> Screens = new System.Collections.Generic.List<Screen>();

    /// <summary>
    /// The screens still to be updated this frame, so screens can be added and removed while the
    /// update runs.
    /// </summary>
    private System.Collections.Generic.List<Screen> screensToUpdate = new System.Collections.Generic.List<Screen>();

    private InputState input = new InputState();
    private Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch;
    private Microsoft.Xna.Framework.Graphics.Texture2D blankTexture;

    /// <summary>
    /// Screens added before this is set load their content in LoadContent instead of AddScreen.
    /// </summary>
    private bool isInitialized;

    public ComponentLogger(Microsoft.Xna.Framework.Game game) : base(game)
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        isInitialized = true;
    }

    protected override void LoadContent()
    {
        spriteBatch = new Microsoft.Xna.Framework.Graphics.SpriteBatch(GraphicsDevice);
        // One white texel, stretched and tinted by FadeBackBufferToBlack.
        blankTexture = new Microsoft.Xna.Framework.Graphics.Texture2D(GraphicsDevice, 1, 1);
        blankTexture.SetData(new Microsoft.Xna.Framework.Color[] { Microsoft.Xna.Framework.Color.White });
        foreach (Screen screen in Screens)
        {
            screen.LoadContent();
        }
    }

    protected override void UnloadContent()
    {
        foreach (Screen screen in Screens)
        {
            screen.UnloadContent();
        }
    }

    /// <summary>
    /// Updates the screens from the top down. Only the topmost active screen gets the input, and
    /// every screen under one that is not a popup is told it is covered.
    /// </summary>
    public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
    {
        input.UpdateStates();
        screensToUpdate.Clear();
        screensToUpdate.AddRange(Screens);
        bool otherScreenHasFocus = false;
        bool coveredByOtherScreen = false;
        while (screensToUpdate.Count > 0)
        {
            Screen screen = screensToUpdate[screensToUpdate.Count - 1];
            screensToUpdate.RemoveAt(screensToUpdate.Count - 1);
            screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            if (screen.State() == ScreenState.TransitionOn || screen.State() == ScreenState.Active)
            {
                if (!otherScreenHasFocus)
                {
                    screen.HandleInput(input);
                    otherScreenHasFocus = true;
                }
                if (!screen.IsPopup())
                {
                    coveredByOtherScreen = true;
                }
            }
        }
    }

    /// <summary>
    /// Draws the screens from the bottom up; hidden screens are skipped.
    /// </summary>
    public override void Draw(Microsoft.Xna.Framework.GameTime gameTime)
    {
        foreach (Screen screen in GetScreens())
        {
            if (screen.State() == ScreenState.Hidden)
            {
                continue;
            }
            screen.Draw(gameTime);
        }
    }

    public void AddScreen(Screen screen, Microsoft.Xna.Framework.PlayerIndex? controllingPlayer)
    {
        screen.SetControllingPlayer(controllingPlayer);
        screen.SetScreenManager(this);
        // A screen that exited before may be added again.
        screen.SetExiting(false);
        if (isInitialized)
        {
            screen.LoadContent();
        }
        Screens.Add(screen);
        TraceScreens();
    }

    public void RemoveScreen(Screen screen)
    {
        if (isInitialized)
        {
            screen.UnloadContent();
        }
        Screens.Remove(screen);
        screensToUpdate.Remove(screen);
        TraceScreens();
    }

    /// <summary>
    /// A copy of the screens, bottom first.
    /// </summary>
    public Screen[] GetScreens()
    {
        return Screens.ToArray();
    }

    public Microsoft.Xna.Framework.Graphics.SpriteBatch GetSpriteBatch()
    {
        return spriteBatch;
    }

    public Microsoft.Xna.Framework.Graphics.SpriteFont GetFont()
    {
        return GameState.defaultFont;
    }

    /// <summary>
    /// Draws black over the whole viewport; alpha 0 leaves the screen as it is and 255 covers it.
    /// </summary>
    public void FadeBackBufferToBlack(int alpha)
    {
        Microsoft.Xna.Framework.Graphics.Viewport viewport = GraphicsDevice.Viewport;
        spriteBatch.Begin();
        spriteBatch.Draw(blankTexture, new Microsoft.Xna.Framework.Rectangle(0, 0, viewport.Width, viewport.Height), new Microsoft.Xna.Framework.Color(0, 0, 0, alpha));
        spriteBatch.End();
    }
}
