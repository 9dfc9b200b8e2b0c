/// <summary>
/// Moves the first door's selectedIndex to newIndex when it currently equals either old index;
/// otherwise it stays as it is. Doors must contain at least one entry.
/// </summary>
public static class SlotReplacer
{
    public static void ReplaceSlot(int newIndex, int firstOldIndex, int secondOldIndex)
    {
        if (GameState.currentScene.Doors[0].selectedIndex == firstOldIndex ||
            GameState.currentScene.Doors[0].selectedIndex == secondOldIndex)
        {
            GameState.currentScene.Doors[0].selectedIndex = newIndex;
        }
    }
}
