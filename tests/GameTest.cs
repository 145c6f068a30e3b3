using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh engine with the example's scenes and drives it by console commands.</summary>
public abstract class GameTest
{
	readonly StringBuilder output = new StringBuilder();

	protected GameTest()
	{
		Scenes.Register();
		Engine.Reset();
		Engine.Output = line => output.AppendLine(line);
		FirstRun();
		GameData.currentLevel = 1;
		GameData.isPC = true;
		GameData.isDebugVersion = false;
		GameData.Reset();
		changeScene.changeSceneName = "sad";
		WWW.server = HouseAdServer.Answer;
		Application.platform = RuntimePlatform.WindowsPlayer;
	}

	// The settings as on a first run, before the start screen reads the saved ones.
	protected static void FirstRun()
	{
		GameData.isOnSound = GameData.isOnBgm = true;
		GameData.soundValue = GameData.bgmValue = 1;
	}

	/// <summary>Runs console commands and returns what they printed.</summary>
	protected string Run(params string[] commands)
	{
		output.Clear();
		foreach (var command in commands) Commands.Run(command);
		return output.ToString();
	}

	protected string Get(string what)
	{
		string line = Run("get " + what).Trim();
		return line.Substring(line.IndexOf(" = ") + 3);
	}

	protected Transform At(string path) { return Commands.Find(path).transform; }
	protected T Part<T>(string path) where T : Component { return Commands.Find(path).GetComponent<T>(); }

	protected void StartScreen() { Run("load Boot", "wait 0.04"); }
	protected void Level() { Run("load Level1", "wait 0.02"); }
	protected string Park(float z, float seconds = 4.5f) { return Run("move Car 3 0 " + z, "wait " + seconds); }
}
