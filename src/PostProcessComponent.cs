using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public sealed partial class PostProcessComponent : DrawableGameComponent
{
    private SpriteBatch spriteBatch;
    private Effect extractEffect;
    private Effect combineEffect;
    private Effect blurEffect;
    private RenderTarget2D sceneRenderTarget;
    private RenderTarget2D renderTarget1;
    private RenderTarget2D renderTarget2;
    private PostProcessSettings settings;
    private PassKind showBuffer = PassKind.Final;

    /// <summary>
    /// Which pass's result is shown. The two sets of names stand for the same four values.
    /// </summary>
    public enum PassKind
    {
        None = 0,
        Extract = 0,
        Low = 1,
        BlurHorizontal = 1,
        Medium = 2,
        BlurVertical = 2,
        High = 3,
        Final = 3,
    }
    public PostProcessComponent(Game game) : base(game)
    {
        // Fail here with a clear argument name instead of inside the base constructor.
        if (game == null)
        {
            throw new ArgumentNullException("game");
        }
    }
    protected override void LoadContent()
    {
        spriteBatch = new SpriteBatch(GraphicsDevice);
        extractEffect = Game.Content.Load<Effect>(ResourceStrings.GetString(1092264368));
        combineEffect = Game.Content.Load<Effect>(ResourceStrings.GetString(1092264341));
        blurEffect = Game.Content.Load<Effect>(ResourceStrings.GetString(1092264318));
        PresentationParameters pp = GraphicsDevice.PresentationParameters;
        int width = pp.BackBufferWidth;
        int height = pp.BackBufferHeight;
        SurfaceFormat backBufferFormat = pp.BackBufferFormat;
        // Matches the back buffer's size, format, depth and multisampling so the scene can be
        // drawn into it at full quality.
        sceneRenderTarget = new RenderTarget2D(GraphicsDevice, width, height, false, backBufferFormat, pp.DepthStencilFormat, pp.MultiSampleCount, RenderTargetUsage.DiscardContents);
        // The blur targets run at half size to cut the cost of the blur passes, e.g. 1281x721
        // gives 640x360.
        width /= 2;
        height /= 2;
        renderTarget1 = new RenderTarget2D(GraphicsDevice, width, height, false, backBufferFormat, DepthFormat.None);
        renderTarget2 = new RenderTarget2D(GraphicsDevice, width, height, false, backBufferFormat, DepthFormat.None);
    }
    protected override void UnloadContent()
    {
        sceneRenderTarget.Dispose();
        renderTarget1.Dispose();
        renderTarget2.Dispose();
    }
    public override void Draw(GameTime gameTime)
    {
        // Slot 1 is where the combine pass reads the sharp scene, so it needs linear clamped
        // sampling.
        GraphicsDevice.SamplerStates[1] = SamplerState.LinearClamp;
        extractEffect.Parameters[ResourceStrings.GetString(1092264291)].SetValue(GetSettings().Threshold);
        // The passes ping-pong: bright parts go into target 1, the horizontal blur into target 2,
        // the vertical blur back into target 1.
        DrawFullscreenQuad(sceneRenderTarget, renderTarget1, extractEffect, PassKind.Extract);
        // Step one texel sideways: at a width of 640 that is 1/640 = 0.0015625.
        SetBlurEffectParameters(1f / renderTarget1.Width, 0f);
        DrawFullscreenQuad(renderTarget1, renderTarget2, blurEffect, PassKind.BlurHorizontal);
        // Both blur targets have the same size, so target 1's height also fits target 2.
        SetBlurEffectParameters(0f, 1f / renderTarget1.Height);
        DrawFullscreenQuad(renderTarget2, renderTarget1, blurEffect, PassKind.BlurVertical);
        // Switch back to the back buffer before the combine pass, which draws to the screen.
        GraphicsDevice.SetRenderTarget(null);
        EffectParameterCollection parameters = combineEffect.Parameters;
        parameters[ResourceStrings.GetString(1092264270)].SetValue(GetSettings().Strength);
        parameters[ResourceStrings.GetString(1092264245)].SetValue(GetSettings().Tint);
        parameters[ResourceStrings.GetString(1092264225)].SetValue(GetSettings().Spread);
        parameters[ResourceStrings.GetString(1092264207)].SetValue(GetSettings().Exposure);
        // Bind the full-size scene as the second texture so the combine pass can mix it with the
        // blurred glow in target 1.
        GraphicsDevice.Textures[1] = sceneRenderTarget;
        Viewport viewport = GraphicsDevice.Viewport;
        DrawFullscreenQuad(renderTarget1, viewport.Width, viewport.Height, combineEffect, PassKind.Final);
    }
}
