using UnityEngine;
using System.Collections;

/// <summary>
/// State shared by the scenes: the level being played, the sound settings read at the start screen
/// and the flags of the running game.
/// </summary>
public static class GameData
{
	public static int currentLevel = 1;
	// ChooseLevel holds Button_1 to Button_20.
	public static int totalLevel = 20;
	public static float gameTime = 100;
	
	public static bool isGameOver = false;
	public static bool isWin = false;
	public static bool isStop = false;
	
	public static bool isPC = true;
	public static bool isEnglishVersion;
	public static bool isDebugVersion = false;
	
	public static bool isOnSound = true;
	public static bool isOnBgm = true;
	public static float soundValue = 1;
	public static float bgmValue = 1;
	
	public static GameObject loadingPlayerPrefs;
	
	// 0 a pedestrian or the passenger was hit, 1 a dog, 2 anything else, 3 a red light was run.
	public static string[] gameOverMsg = {
		"You hit a pedestrian!",
		"You hit a dog!",
		"You crashed the car!",
		"You ran a red light!"
	};
	
	/// <summary>
	/// Clears the flags of the last try.
	/// </summary>
	public static void Reset()
	{
		isGameOver = false;
		isWin = false;
		isStop = false;
	}
	
	public static void SetSound(bool flag)
	{
		isOnSound = flag;
	}
	
	public static void LoadStartSurface()
	{
		Application.LoadLevel("StartSurface");
	}
	
	public static void LoadChooseLevel()
	{
		Application.LoadLevel("ChooseLevel");
	}
	
	public static void MoreGames()
	{
		Application.OpenURL("http://ads.example/moregames.php?o=YOUR_PUBLISHER_ID");
	}
	
	public static void InstantiateLoading(Vector3 position)
	{
		Object.Instantiate(loadingPlayerPrefs, position, Quaternion.identity);
	}
	
	/// <summary>
	/// Waits, then opens the loading scene, which opens "Level"+currentLevel.
	/// </summary>
	public static IEnumerator WaitAndLoadLevel(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		Application.LoadLevel("Loading");
	}
}
