using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the example host as a new player and runs its commands; what they
/// return is the log and the screens.
/// </summary>
public static class Game
{
	public static string Start(params string[] commands)
	{
		PlayerPrefs.DeleteAll();
		MainMenuSceneController.currentMenuState = MainMenuSceneController.MenuState.DEFAULT;
		ResultsSceneController.currentResultSceneState = ResultsSceneController.ResultSceneState.DEFAULT;
		LevelCompletePanel.showCongra = false;
		LevelCompletePanel.showCongra2 = false;
		GameEventer.launchCount = 0;
		LevelDataSource.currentLevel = 0;
		Console.SetOut(log);
		log.GetStringBuilder().Clear();
		Program.Start();
		string started = log.ToString();
		return started + Run(commands);
	}

	/// <summary>
	/// What the game wrote since the last Run began.
	/// </summary>
	public static StringWriter log = new StringWriter();

	public static string Run(params string[] commands)
	{
		log.GetStringBuilder().Clear();
		foreach (string command in commands)
		{
			log.WriteLine(Program.Execute(command));
		}
		return log.ToString();
	}

	/// <summary>
	/// From the menu to the Game Scene on a level (one-based) through its difficulty's chooser.
	/// </summary>
	public static string Play(int level)
	{
		string[] buttons = { "easyLevels", "normalLevels", "hardLevels" };
		return Run("click MainMenuScripts OnLevelPanel", "click " + buttons[(level - 1) / 10] + " levelButtonPressed", "click MainMenuScripts PlayLevel " + level);
	}

	public static void Complete(int first, int last)
	{
		for (int level = first; level <= last; level++)
		{
			ETSettings.Instance.SetLevelCompleted(level);
		}
	}

	/// <summary>
	/// Loads a scene as the game does and runs its first second.
	/// </summary>
	public static string Load(string scene)
	{
		Application.LoadLevel(scene);
		return Run("wait 1");
	}

	public static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static bool Shown(string name)
	{
		GameObject go = GameObject.Find(name);
		return go != null;
	}

	public static float Lives
	{
		get { return (float)Unibiller.GetCurrencyBalance("live"); }
	}
}
