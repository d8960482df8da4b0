/*
 * Wins level one through the game scene, then restarts the program on the same prefs file and
 * checks that the level's easy button shows it as completed.
 */
using UnityEngine;
using Xunit;

public class HostTests
{
	[Fact]
	public void LevelOneIsWonFromTheMenuAndStaysSavedAfterARestart()
	{
		string file = Path.GetTempFileName();
		PlayerPrefs.UseFile(file);
		Game.Start();
		Game.Play(1);
		Game.Run("swipe 1 1 right", "wait 2");
		Assert.Equal("Results Scene", Application.loadedLevelName);
		Assert.Equal(ResultsSceneController.ResultSceneState.LEVEL_COMPLETE, ResultsSceneController.currentResultSceneState);

		// Reusing the same file makes the restarted program read the progress saved by the first
		// run.
		PlayerPrefs.UseFile(file);
		Program.Start();
		Game.Run("click MainMenuScripts OnLevelPanel", "click easyLevels levelButtonPressed");
		Assert.True(Game.Shown("full1"));
		PlayerPrefs.UseFile(null);
		File.Delete(file);
	}
}
