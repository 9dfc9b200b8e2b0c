/// <summary>
/// Static registry of scene instances. The static constructor creates each one once, and
/// RegisterScenes adds them to Scenes.
/// </summary>
public static class Screens
{
	public static LoadingScreen LoadingScreen;
	public static System.Collections.Generic.List<Level> Scenes;
	private static MenuScreenPanel menuScreenPanel;
	private static WorldScene worldScene;
	private static GameplayScreen2 gameplayScreen2;
	private static GameScreen2 gameScreen2;
	private static GameScreen4 gameScreen4;
	private static GameScreen3 gameScreen3;
	private static PlayScreen playScreen;
	private static GameplayScreen gameplayScreen;
	private static GameScreen gameScreen;
	/// <summary>
	/// Order fixes the indices. If Scenes starts empty, gameScreen lands at index 8, which
	/// GameScreen.LoadContent overwrites. A second call appends duplicates.
	/// </summary>
	public static void RegisterScenes()
	{
		Screens.Scenes.Add(Screens.menuScreenPanel);
		Screens.Scenes.Add(Screens.worldScene);
		Screens.Scenes.Add(Screens.gameplayScreen2);
		Screens.Scenes.Add(Screens.gameScreen2);
		Screens.Scenes.Add(Screens.gameScreen4);
		Screens.Scenes.Add(Screens.gameScreen3);
		Screens.Scenes.Add(Screens.playScreen);
		Screens.Scenes.Add(Screens.gameplayScreen);
		Screens.Scenes.Add(Screens.gameScreen);
	}
	static Screens()
	{
		Screens.LoadingScreen = new LoadingScreen();
		Screens.Scenes = new System.Collections.Generic.List<Level>();
		Screens.menuScreenPanel = new MenuScreenPanel();
		Screens.worldScene = new WorldScene();
		Screens.gameplayScreen2 = new GameplayScreen2();
		Screens.gameScreen2 = new GameScreen2();
		Screens.gameScreen4 = new GameScreen4();
		Screens.gameScreen3 = new GameScreen3();
		Screens.playScreen = new PlayScreen();
		Screens.gameplayScreen = new GameplayScreen();
		Screens.gameScreen = new GameScreen();
	}
}
