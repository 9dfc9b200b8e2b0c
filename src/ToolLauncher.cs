public static class ToolLauncher
{
    /// <summary>
    /// The tool this program runs as; Launch sets it.
    /// </summary>
    public static ToolCatalog.ToolKind CurrentTool;

    public static void Launch(ToolCatalog.ToolKind kind)
    {
        CurrentTool = kind;
    }
}
