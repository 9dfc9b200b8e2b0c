using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// This is the main type for your game
/// </summary>
public sealed class MainGame : Game
{
    /// <summary>
    /// The window is fixed at 1024x768, windowed.
    /// </summary>
    public GraphicsDeviceManager Graphics;

    private ComponentLogger screenManager;
    public PostProcessComponent postProcess;

    public MainGame()
    {
        Content.RootDirectory = "Content";
        Graphics = new GraphicsDeviceManager(this);

        Graphics.PreferredBackBufferWidth = 1024;
        Graphics.PreferredBackBufferHeight = 768;
        Graphics.IsFullScreen = false;

        // This must precede the next two lines, which reach the window through GameState.Window.
        GameState.Window = this;
        GameState.Window.Window.Title = "An Intense Move?";
        GameState.Window.IsMouseVisible = true;

        // The screen manager goes into Components before the first screen is added to it.
        screenManager = new ComponentLogger(this);
        postProcess = new PostProcessComponent(this);
        postProcess.Visible = false;

        Components.Add(screenManager);
        Components.Add(postProcess);
        screenManager.AddScreen(Screens.LoadingScreen, null);
    }

    /// <summary>
    /// This is called when the game should draw itself.
    /// </summary>
    /// <param name="gameTime">Provides a snapshot of timing values.</param>
    protected override void Draw(GameTime gameTime)
    {
        Graphics.GraphicsDevice.Clear(Color.Black);
        base.Draw(gameTime);
    }

    protected override void OnExiting(Object sender, EventArgs args)
    {
        // Leave fullscreen first so the Windows Forms dialog is shown on the desktop.
        if (GameState.Window.Graphics.IsFullScreen)
            GameState.Window.Graphics.ToggleFullScreen();
#if WINDOWS
        PromotionForm promotionForm = new PromotionForm();
        // ShowDialog blocks, so base.OnExiting runs only after the dialog closes.
        promotionForm.ShowDialog();
#endif

        base.OnExiting(sender, args);
    }
}
