/*
 * Named bundle of post-process values read by PostProcessComponent: Threshold feeds the extract
 * pass, Blur sets the Gaussian width, and Strength, Tint, Spread and Exposure feed the combine
 * pass.
 */
using System.Collections.Generic;

public sealed class PostProcessSettings
{
    public string Name;
    public float Threshold;
    public float Blur;
    public float Strength;
    public float Tint;
    public float Spread;
    public float Exposure;
    public PostProcessSettings(string name, float threshold, float blur, float strength, float tint, float spread, float exposure)
    {
        Name = name;
        Threshold = threshold;
        Blur = blur;
        Strength = strength;
        Tint = tint;
        Spread = spread;
        Exposure = exposure;
    }
    /// <summary>
    /// Shared list that starts empty; this class adds nothing to it.
    /// </summary>
    public static List<PostProcessSettings> All = new List<PostProcessSettings>();
}
