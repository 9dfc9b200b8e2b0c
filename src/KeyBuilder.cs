public static class KeyBuilder
{
}
