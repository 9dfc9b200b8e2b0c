public static partial class GameUtilities
{
}
