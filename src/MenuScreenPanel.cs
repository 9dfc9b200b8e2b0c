public sealed class MenuScreenPanel : Level
{
}
