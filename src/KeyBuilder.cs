public static class KeyBuilder
{
    /// <summary>
    /// The three-letter name from its character codes, e.g. 65, 66, 67 gives "ABC".
    /// </summary>
    public static string BuildKey(int a, int b, int c)
    {
        return new string(new char[] { (char)a, (char)b, (char)c });
    }
}
