/// <summary>
/// The pieces a target leaves when it breaks up.
/// </summary>
public static class ParticleEmitter
{
    /// <summary>
    /// A FadeOutSprite (kind 49) at (x, y), scaled like the target and turned to angle degrees. It
    /// fades and removes itself.
    /// </summary>
    public static void CreateParticle(float x, float y, float scale, int angle)
    {
        GameObject particle = GameUtilities.CreateObjectByKind(x, y, 49);
        particle.ScaleX = scale;
        particle.ScaleY = scale;
        particle.SetHeading(angle);
    }
}
