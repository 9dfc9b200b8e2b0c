/// <summary>
/// Makes the options screen's value readouts.
/// </summary>
public static class SliderFactory
{
    /// <summary>
    /// A ValueReadout (kind 12) at (x, y) showing source sourceIndex, with the bounds minimum and
    /// maximum; armed readouts read their value on their next step.
    /// </summary>
    public static void SpawnSlider(int sourceIndex, float x, int y, int minimum, int maximum, bool armed)
    {
        ValueReadout readout = GameUtilities.CreateObjectByKind(x, y, 12) as ValueReadout;
        readout.sourceIndex = sourceIndex;
        readout.storedValue = minimum;
        readout.rangeMax = maximum;
        readout.isArmed = armed;
    }
}
