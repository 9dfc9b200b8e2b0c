public static class ToolCatalog
{
    public enum ToolKind
    {
        CodeGenerator,
        TextReplacer,
        DatabaseWizard,
        Moonlit,
        FPSTrainer,
        SelfEmployedTimeManager,
        TaskTimeEstimator,
        QuizStudyTool,
        InternetConnectionNotification,
        AIWizard,
    }

    /// <summary>
    /// The label of a tool is its member name.
    /// </summary>
    public static string GetLabel(ToolKind kind)
    {
        return kind.ToString();
    }
}
