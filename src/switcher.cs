/// <summary>
/// Static flags that the touch buttons and the screens hand on to the rest of the game.
/// </summary>
public static class switcher {
	public static int adsOnce;
	public static bool fire;
	public static bool switch_Weapon;
	public static bool zoom;
	/// <summary>
	/// Set by a level's "next level" button; Main.Start then opens the level-type panel at once.
	/// </summary>
	public static bool IsNextLevelClick;
}
