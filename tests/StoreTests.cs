/*
 * Checks the lives balance and its counter, the store items, purchases that never complete, videos
 * that grant a life, the no-video alert when no ad can play, and the game services records. Lives
 * are read from the balance after each step, and the counter text only updates after a wait.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests
{
	[Fact]
	public void NewPlayerHasFiveLivesAndTheCounterFollowsTheBalance()
	{
		Game.Start();
		Assert.Equal("5", Game.Find<Text>("livesText").text);
		Unibiller.CreditBalance("live", 2);
		// The counter picks up the new balance only after a second has passed.
		Game.Run("wait 1");
		Assert.Equal("7", Game.Find<Text>("livesText").text);

		Program.Start();
		// The credited balance survives a program restart.
		Assert.Equal(7, Game.Lives);
	}

	[Fact]
	public void StoreShowsItsItemsButCompletesNoPurchaseAndTheVideoGivesALife()
	{
		Game.Start("click MainMenuScripts OnStorePanel");
		Assert.Equal("5 lives 0.99 €", Game.Find<Text>("item0Text").text);
		Assert.Equal("20 lives 2.99 €", Game.Find<Text>("item1Text").text);
		string log = Game.Run("click shopPanel InAppButton 1", "click shopPanel RestoreButton");
		Assert.Contains("billing: purchase of live_20 not completed", log);
		Assert.Contains("billing: restore, nothing to restore", log);
		// Neither the failed purchase nor the restore changes the 5 starting lives.
		Assert.Equal(5, Game.Lives);

		Game.Run("click shopPanel StartVideo");
		// A watched video adds one life.
		Assert.Equal(6, Game.Lives);
		Assert.False(Game.Shown("noVideoAlert"));
	}

	[Fact]
	public void WhereNoVideoCanBeShownTheNoVideoAlertShows()
	{
		Game.Start();
		Engine.Start("Main Menu Scene");
		// With the menu started again and the video id emptied, no video can play.
		Game.Find<NewAds>("NewAds").videoId = "";
		Game.Run("wait 1", "click MainMenuScripts OnStorePanel", "click shopPanel StartVideo");
		Assert.True(Game.Shown("noVideoAlert"));
		Assert.Equal(5, Game.Lives);
	}

	[Fact]
	public void GameOverWithNoTryGivesALifeForTheVideoAndARestart()
	{
		Game.Start();
		// Emptying the balance gives the no-try state a real zero to start from.
		Unibiller.DebitBalance("live", 5);
		ResultsSceneController.currentResultSceneState = ResultsSceneController.ResultSceneState.GAME_OVER_NO_TRY;
		Game.Load("Results Scene");
		Game.Run("click gameOverNoTry GetFreeLive");
		Assert.Equal(1, Game.Lives);
		Assert.True(Game.Shown("gameOver"));
		// The video life, 0 + 1, turns the no-try panel into the ordinary game over panel.
		Assert.False(Game.Shown("gameOverNoTry"));

		Game.Run("click ResultSceneScripts SetSwitchPath Game Scene", "click gameOver OnClose");
		Assert.Equal("Game Scene", Application.loadedLevelName);
	}

	[Fact]
	public void LivesAlertOutsideTheMenuTriesTheVideoAndWithoutAdsShowsTheNoVideoAlert()
	{
		Game.Start();
		ResultsSceneController.currentResultSceneState = ResultsSceneController.ResultSceneState.GAME_OVER;
		Game.Load("Results Scene");
		// Outside the menu, the alert's confirm button plays a video and logs the scene name.
		Assert.Contains("analytics: get free live level=Results Scene", Game.Run("click livesAlert ConfirmButton"));
		Assert.Equal(6, Game.Lives);
		Assert.False(Game.Shown("noVideoAlert"));

		// With the ads object destroyed, videos can no longer play.
		UnityEngine.Object.Destroy(NewAds.Instance.gameObject);
		Game.Run("click livesAlert ConfirmButton");
		Assert.True(Game.Shown("noVideoAlert"));
		// Hiding the alert lets the next step show that the game over button also opens it,
		// without adding a life.
		Game.Find<Transform>("noVideoAlert").gameObject.SetActive(false);
		Game.Run("click gameOver GetFreeLive");
		Assert.True(Game.Shown("noVideoAlert"));
		Assert.Equal(6, Game.Lives);
	}

	[Fact]
	public void GameServicesSignInShowTheBoardAndKeepTheBestScore()
	{
		string log = Game.Start("click MainMenuScripts OnRecords");
		Assert.Contains("game services: signed in", log);
		Assert.Contains("game services: leaderboard leaderboard-levels, best 0", log);

		SocialController services = GameObject.Find("SocialManager").GetComponent<SocialController>();
		services.ReportScore(30);
		// The lower score is still reported, but the kept best score stays 30.
		services.ReportScore(20);
		services.UnlockAchievment("first");
		services.RevealAchievment("second");
		services.IncrementAchievment("third", 5);
		services.ShowAchievmentsUI();
		log = Game.log.ToString();
		Assert.Contains("game services: score 20 on leaderboard-levels", log);
		Assert.Contains("game services: achievements first 100, second 0, third 5", log);
		Assert.Equal(30, services.GetHigscore());
		Assert.Contains("best 30", Game.Run("click MainMenuScripts OnRecords"));

		// After Aut(false), opening the records still signs in but shows no leaderboard.
		SocialManager.Instance.Aut(false);
		log = Game.Run("click MainMenuScripts OnRecords");
		Assert.Contains("game services: signed in", log);
		Assert.DoesNotContain("leaderboard", log);
	}
}
