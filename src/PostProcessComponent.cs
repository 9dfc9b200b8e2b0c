/*
 * Renders a bloom-style effect over the frame. A room calls BeginDraw before drawing, so its
 * output lands in a full-size scene target. Draw then extracts the bright parts into a half-size
 * target, blurs them horizontally and then vertically by ping-ponging between two half-size
 * targets, and combines the blurred image with the scene on the back buffer. Shader values come
 * from the current settings, which SetSettings must supply before the first Draw. SetPassKind can
 * cut the chain short so an intermediate result is shown.
 */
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
    /// <summary>
    /// Defaults to Final, so every pass applies its effect.
    /// </summary>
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
        // With DiscardContents, the contents count only until the target is set again, so Draw
        // must read it in the same frame the room drew into it.
        sceneRenderTarget = new RenderTarget2D(GraphicsDevice, width, height, false, backBufferFormat, pp.DepthStencilFormat, pp.MultiSampleCount, RenderTargetUsage.DiscardContents);
        // The bloom targets are half size, for example 640 by 360 for a 1280 by 720 back buffer;
        // odd sizes round down.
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
        // The combine pass reads the scene through texture slot 1, set below, so that slot needs
        // its own sampler.
        GraphicsDevice.SamplerStates[1] = SamplerState.LinearClamp;
        extractEffect.Parameters[ResourceStrings.GetString(1092264291)].SetValue(GetSettings().Threshold);
        DrawFullscreenQuad(sceneRenderTarget, renderTarget1, extractEffect, PassKind.Extract);
        // Offsets are in texture coordinates, one texel of the half-size target per step: first
        // along x, then along y.
        SetBlurEffectParameters(1f / renderTarget1.Width, 0f);
        DrawFullscreenQuad(renderTarget1, renderTarget2, blurEffect, PassKind.BlurHorizontal);
        SetBlurEffectParameters(0f, 1f / renderTarget1.Height);
        DrawFullscreenQuad(renderTarget2, renderTarget1, blurEffect, PassKind.BlurVertical);
        // Back to the back buffer for the last pass; after the vertical blur the bloom image sits
        // in renderTarget1.
        GraphicsDevice.SetRenderTarget(null);
        EffectParameterCollection parameters = combineEffect.Parameters;
        parameters[ResourceStrings.GetString(1092264270)].SetValue(GetSettings().Strength);
        parameters[ResourceStrings.GetString(1092264245)].SetValue(GetSettings().Tint);
        parameters[ResourceStrings.GetString(1092264225)].SetValue(GetSettings().Spread);
        parameters[ResourceStrings.GetString(1092264207)].SetValue(GetSettings().Exposure);
        GraphicsDevice.Textures[1] = sceneRenderTarget;
        Viewport viewport = GraphicsDevice.Viewport;
        // The blurred image is texture 0 and the scene texture 1, so the combine effect sees both.
        DrawFullscreenQuad(renderTarget1, viewport.Width, viewport.Height, combineEffect, PassKind.Final);
    }
    public PostProcessSettings GetSettings()
    {
        return settings;
    }
    public void SetSettings(PostProcessSettings value)
    {
        settings = value;
    }
    public PassKind GetPassKind()
    {
        return showBuffer;
    }
    public void SetPassKind(PassKind value)
    {
        showBuffer = value;
    }
    /// <summary>
    /// Called first in each room's Draw. While this component is shown, the room draws into the
    /// scene target, which Draw then reads; otherwise it draws straight to the back buffer.
    /// </summary>
    public void BeginDraw()
    {
        if (Visible)
        {
            GraphicsDevice.SetRenderTarget(sceneRenderTarget);
        }
    }
    private void DrawFullscreenQuad(Texture2D texture, RenderTarget2D renderTarget, Effect effect, PassKind pass)
    {
        GraphicsDevice.SetRenderTarget(renderTarget);
        DrawFullscreenQuad(texture, renderTarget.Width, renderTarget.Height, effect, pass);
    }
    /// <summary>
    /// Passes after the one chosen by SetPassKind are drawn without their effect, so the chosen
    /// pass's result reaches the screen unchanged.
    /// </summary>
    private void DrawFullscreenQuad(Texture2D texture, int width, int height, Effect effect, PassKind pass)
    {
        // For example, SetPassKind(BlurHorizontal), value 1, keeps the effects of Extract (0) and
        // BlurHorizontal (1) and drops those of BlurVertical (2) and Final (3), so the
        // horizontally blurred image is copied through to the screen.
        if (showBuffer < pass)
        {
            effect = null;
        }
        spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Opaque, null, null, null, effect);
        spriteBatch.Draw(texture, new Rectangle(0, 0, width, height), Color.White);
        spriteBatch.End();
    }
    /// <summary>
    /// Fills the blur effect's sample arrays: the float array takes Gaussian weights over the
    /// settings' Blur amount, summing to 1, and the Vector2 array the offsets, (dx, dy) per step.
    /// Sample 0 is the centre; the rest come in pairs, one on each side.
    /// </summary>
    private void SetBlurEffectParameters(float dx, float dy)
    {
        EffectParameter weightsParameter = null;
        EffectParameter offsetsParameter = null;
        foreach (EffectParameter parameter in blurEffect.Parameters)
        {
            // Parameters are found by kind, not name: the last scalar array becomes the weights
            // and the last vector array the offsets; the weights array sets the sample count, so
            // the offsets array needs at least as many elements.
            if (parameter.Elements.Count > 0 && parameter.ParameterClass == EffectParameterClass.Scalar)
            {
                weightsParameter = parameter;
            }
            else if (parameter.Elements.Count > 0 && parameter.ParameterClass == EffectParameterClass.Vector)
            {
                offsetsParameter = parameter;
            }
        }
        int sampleCount = weightsParameter.Elements.Count;
        float[] sampleWeights = new float[sampleCount];
        Vector2[] sampleOffsets = new Vector2[sampleCount];
        float theta = GetSettings().Blur;
        float totalWeights = 0f;
        int i;
        for (i = 0; i < sampleCount; i++)
        {
            // Index maps to distance and side: 0 gives 0, 1 gives +1, 2 gives -1, 3 gives +2, 4
            // gives -2.
            int distance = (i + 1) / 2;
            float side = (i % 2 == 0) ? -1f : 1f;
            // For example, three samples with Blur 1 give raw weights 1, 0.607 and 0.607, which
            // become 0.452, 0.274 and 0.274 after dividing by 2.213. Blur must be non-zero: at 0
            // the centre term is 0 divided by 0, NaN, which then reaches every weight through the
            // total.
            sampleWeights[i] = (float)Math.Exp(-(distance * distance) / (2.0 * theta * theta));
            sampleOffsets[i] = new Vector2(dx, dy) * (distance * side);
            totalWeights += sampleWeights[i];
        }
        for (i = 0; i < sampleCount; i++)
        {
            sampleWeights[i] /= totalWeights;
        }
        weightsParameter.SetValue(sampleWeights);
        offsetsParameter.SetValue(sampleOffsets);
    }
}
