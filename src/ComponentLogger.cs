#define TRACE

/// <summary>
/// Traces the type names of the scene's screens
/// </summary>
public sealed partial class ComponentLogger : Microsoft.Xna.Framework.DrawableGameComponent
{
    /// <summary>
    /// Writes the type names of the screens to the trace output
    /// </summary>
    private void SetDrawableComponents()
    {
        System.Collections.Generic.List<string> CLASSES = new System.Collections.Generic.List<string>();
        foreach (Screen Elements in Screens)
        {
            CLASSES.Add(Elements.GetType().Name);
        }
        // Trace calls are compiled only when TRACE is defined, which the #define at the top of
        // this file provides. The names are joined with the separator string in scene order.
        System.Diagnostics.Trace.WriteLine(string.Join(ResourceStrings.GetString(1092266977), CLASSES.ToArray()));

    }
}
