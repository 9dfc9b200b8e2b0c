public static class ParticleEmitter
{
}
