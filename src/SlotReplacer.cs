public static class SlotReplacer
{
    public static void ReplaceSlot(int new_setting, int setting_0, int setting_1)
    {
        // Only the first mob is checked. It is replaced when it matches either type, and an empty
        // list throws.
        if (GameState.currentScene.Doors[0].selectedIndex == setting_0 ||
            GameState.currentScene.Doors[0].selectedIndex == setting_1)
        {
            GameState.currentScene.Doors[0].selectedIndex = new_setting;
        }
    }
}
