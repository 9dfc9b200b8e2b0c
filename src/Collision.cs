public static class Collision
{
}
