/// <summary>
/// The game's shared state across scenes, and the PlayerPrefs key names the scripts save under.
/// </summary>
public static class StaticVariables {

	//PlayerPrefs keys
	public static string TotalCash="TotalCash";
	public static string TotalUnlocked_Cars="TotalUnlocked_Cars";
	public static string TotalUnlocked_Levels="TotalUnlocked_Levels";
	public static string prefs_Lvls="prefs_Lvls";
	public static string prefs_Cars="prefs_Cars";

	//level and car open on a fresh install
	public static int my_levelSelected=1;
	public static int my_CarSelected=1;

	public static string LoadScene;

	public static bool Is_LoadedFromMenu;
	public static bool Is_LoadedFromGame;
	public static bool IsReloaded;
	public static bool Is_LevelFailed;
	public static bool Is_LevelComplete;
	public static bool Is_GameStart;
	public static bool Is_ResumedAtSavePoint;

	//collected counts kept for a reload at the save point
	public static int Remainingboxes;
	public static int Remainingstars;
	public static int Remainingmachines;
}
