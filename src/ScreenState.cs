/// <summary>
/// Where a screen is in its life: fading on, shown, fading off, or hidden.
/// </summary>
public enum ScreenState
{
    TransitionOn,
    Active,
    TransitionOff,
    Hidden,
}
