/*
 * Loads the results scene in each result state and checks the panel it shows, its sound, lives
 * bonuses, the next-level route back to the menu choosers, interstitial timing by launch count,
 * and the rate popup. Each case sets static state before loading, so the helper below is the
 * single way in and the order of assignments matters.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using State = ResultsSceneController.ResultSceneState;

public class ResultsTests
{
	/// <summary>
	/// Sets the result state and current level, rebuilds the stages, then loads the scene and
	/// returns its log; the scene reads these statics while it loads.
	/// </summary>
	static string Results(State state, int level)
	{
		ResultsSceneController.currentResultSceneState = state;
		// The level is one-based here and zero-based in the data source, so level 5 becomes index
		// 4.
		LevelDataSource.currentLevel = level - 1;
		LevelDataSource.InitStages();
		return Game.Load("Results Scene");
	}

	[Fact]
	public void LevelCompleteShowsTheLevelAndGivesTheBonusTheFlagsSay()
	{
		Game.Start();
		LevelCompletePanel.showCongra = true;
		Assert.Contains("audio: sound level_win", Results(State.LEVEL_COMPLETE, 5));
		Assert.Equal("5", Game.Find<Text>("levelNumberText").text);
		Assert.True(Game.Shown("congra"));
		Assert.False(Game.Shown("congra2"));
		// Starting from 5 lives, the congra bonus adds one: 5 + 1 = 6.
		Assert.Equal(6, Game.Lives);

		LevelCompletePanel.showCongra = true;
		LevelCompletePanel.showCongra2 = true;
		Results(State.LEVEL_COMPLETE, 10);
		Assert.True(Game.Shown("congra2"));
		Assert.False(Game.Shown("congra"));
		// With both flags set only congra2 shows, and it adds three: 6 + 3 = 9.
		Assert.Equal(9, Game.Lives);

		// The flags are not set again here; neither banner shows and lives stay at 9.
		Results(State.LEVEL_COMPLETE, 11);
		Assert.False(Game.Shown("congra") || Game.Shown("congra2"));
		Assert.Equal(9, Game.Lives);
	}

	[Fact]
	public void GameOverAndGameCompleteShowTheirPanels()
	{
		Game.Start();
		Assert.Contains("audio: sound game_over", Results(State.GAME_OVER, 3));
		Assert.True(Game.Shown("gameOver"));
		// Each load shows only the panel for its own state.
		Results(State.GAME_OVER_NO_TRY, 3);
		Assert.True(Game.Shown("gameOverNoTry"));
		Assert.False(Game.Shown("gameOver"));

		Results(State.GAME_COMPLETE, 30);
		Assert.True(Game.Shown("gameComplete"));
		Assert.Contains("analytics: i want more", Game.Run("click gameComplete IWantMore"));
		Assert.True(Game.Shown("thanks"));
		// Reloaded because the previous click replaced the panel with the thanks panel.
		Results(State.GAME_COMPLETE, 30);
		Assert.Contains("analytics: i dont want more", Game.Run("click gameComplete NoThanks"));
		Assert.True(Game.Shown("thanks"));
	}

	[Fact]
	public void NextLevelLeadsToTheChooserOfTheLevelsDifficulty()
	{
		Game.Start();
		// Level 13 falls in the normal range, and levels 1 to 20 are completed so that the
		// choosers are open.
		Game.Complete(1, 20);
		Results(State.LEVEL_COMPLETE, 13);
		Assert.Contains("audio: play music_4", Game.Run("wait 3"));
		// Next level, then the switch to the menu, then closing the panel lands on the chooser for
		// the level's difficulty instead of the default panel.
		string log = Game.Run("click ResultSceneScripts NextLevel", "click ResultSceneScripts SetSwitchPath Main Menu Scene", "click levelComplete OnClose");
		Assert.Equal("Main Menu Scene", Application.loadedLevelName);
		Assert.True(Game.Shown("chooserNormalPanel"));
		Assert.False(Game.Shown("defaultPanel"));
		// No music is started again during this switch.
		Assert.DoesNotContain("audio: play", log);

		// Level 21 is in the hard range, so the hard chooser opens.
		Results(State.LEVEL_COMPLETE, 21);
		Game.Run("click ResultSceneScripts NextLevel", "click ResultSceneScripts SetSwitchPath Main Menu Scene", "click levelComplete OnClose");
		Assert.True(Game.Shown("chooserHardPanel"));
	}

	[Fact]
	public void SetSwitchPathShowsAnInterstitialAfterEnoughLaunches()
	{
		Game.Start();
		Assert.Contains("ads: banner banner-unit shown", Results(State.GAME_OVER, 3));
		GameEventer.launchCount = 2;
		string log = Game.Run("click ResultSceneScripts SetSwitchPath Game Scene");
		Assert.DoesNotContain("ads: showing", log);
		Assert.Contains("ads: banner banner-unit hidden", log);
		// From 2, a switch to the game scene raises the count to 3 without an interstitial and
		// hides the banner.
		Assert.Equal(3, GameEventer.launchCount);
		Assert.Contains("ads: showing interstitial-unit", Game.Run("click ResultSceneScripts SetSwitchPath Game Scene"));
		// At 3, the next switch shows the interstitial and the count drops to 1.
		Assert.Equal(1, GameEventer.launchCount);

		Results(State.GAME_OVER, 10);
		GameEventer.launchCount = 2;
		Assert.Contains("ads: showing interstitial-unit", Game.Run("click ResultSceneScripts SetSwitchPath Main Menu Scene"));
		// A switch to the menu from a count of 2 also shows the interstitial and leaves the count
		// at 0.
		Assert.Equal(0, GameEventer.launchCount);

		Results(State.GAME_OVER_NO_TRY, 10);
		GameEventer.launchCount = 5;
		// From the no-try panel, even a count of 5 gives no interstitial, and the game scene loads
		// once the panel is closed.
		Assert.DoesNotContain("ads: showing", Game.Run("click ResultSceneScripts SetSwitchPath Game Scene", "click gameOverNoTry OnClose"));
		Assert.Equal("Game Scene", Application.loadedLevelName);
	}

	[Fact]
	public void RatePopUpShowsAtNineCompletedLevelsUntilRated()
	{
		Game.Start();
		Game.Complete(1, 8);
		Results(State.LEVEL_COMPLETE, 8);
		// Eight completed levels are not enough for the popup.
		Assert.False(Game.Shown("ratePopUp"));

		Game.Complete(9, 9);
		Results(State.LEVEL_COMPLETE, 9);
		// At nine completed levels the popup shows, with the rate text and the store line joined
		// by a newline.
		Assert.True(Game.Shown("ratePopUp"));
		Assert.Equal(Localization.getText("rate_text") + "\n" + Localization.getText("rate_google"), Game.Find<Text>("rateText").text);
		Assert.Contains("application: open market://", Game.Run("click rateScripts RateButton"));
		Assert.False(Game.Shown("ratePopUp"));

		Game.Complete(10, 14);
		Results(State.LEVEL_COMPLETE, 14);
		// Once rated, the popup stays hidden at later levels.
		Assert.False(Game.Shown("ratePopUp"));
	}
}
