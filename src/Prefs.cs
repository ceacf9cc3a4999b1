using UnityEngine;
using UnityEngine.SceneManagement;


public class Prefs{
	public static string LastPlayedLevel = "LastPlayedLevel";
	public static string LastPlayedTime = "lastPlayedTime";
	public static string NextLevel = "nextLevel";
	/// <summary>
	/// Key prefix; the stage code is appended, for example levelBestRecord_2.
	/// </summary>
	public static string LevelBestRecord = "levelBestRecord_"; //recebe o codigo da fase ao final
    public static string LevelTime = "levelTime_";//recebe o codigo da fase ao final
    /// <summary>
    /// Highest stage number the menu lets the player open.
    /// </summary>
    public static string UnlockedLevel = "unlockedLevel";
}
