using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using State = ResultsSceneController.ResultSceneState;

public class GameSceneTests
{
	[Fact]
	public void ChosenLevelIsBuiltFromItsData()
	{
		Game.Start();
		string screen = Game.Play(1);
		Assert.Equal("Game Scene", Application.loadedLevelName);
		Assert.Contains("levelNumber: 1", screen);
		Assert.Contains("y2  .   .   .   .  \ny1  .   .S1 T   .  \ny0  .   .   .   .  ", screen);
		Assert.Contains("ads: banner banner-unit hidden", screen);
	}

	[Fact]
	public void SwipeMovesOneCellPushingTheRowAndSleepsAtNoSteps()
	{
		Game.Start();
		Game.Play(2);
		Assert.Contains("y1  .S2 .S1 .   T  ", Game.Run("swipe 0 1 left"));
		Assert.Contains("y1  .   .S1 .S1 T  ", Game.Run("swipe 0 1 right"));
		Assert.Contains("y2  .   .   .S0 .  \ny1  .   .S1 .   T  ", Game.Run("swipe 2 1 up"));
		Assert.Equal(AnimationController.AnimState.SLEEP, Object.FindObjectsOfType<AnimationController>().Single(a => a.GetComponentInParent<ElementController>().numSteps == 0).curAnimState);
		Assert.Contains("y2  .   .   .S0 .  ", Game.Run("swipe 2 2 down"));

		GameObject piece = Object.FindObjectsOfType<ElementController>().Single(e => e.numSteps == 1).gameObject;
		piece.SendMessage("OnMouseDown");
		piece.SendMessage("OnMouseUp");
		Assert.Contains("y1  .   .S1 .   T  ", Game.Run("wait 1"));
	}

	[Fact]
	public void JumperJumpsOverThePiecesInFrontToTheFirstFreeCell()
	{
		Game.Start();
		Game.Complete(1, 10);
		Game.Play(11);
		Assert.Contains("y1  .J1 TS1 TS1 T  ", Game.Run("swipe 0 1 left"));
		ElementController jumper = UnityEngine.Object.FindObjectsOfType<ElementController>().First(e => e.coordinatePos == new Vector2(0, 1));
		Assert.Contains("audio: sound jump_2", Game.Run("swipe 0 1 right"));
		Assert.Equal(new Vector2(3, 1), jumper.coordinatePos);
		Assert.Equal(State.LEVEL_COMPLETE, ResultsSceneController.currentResultSceneState);
	}

	[Fact]
	public void LockedPieceMovesAndPushesButIsNotPushed()
	{
		Game.Start();
		Game.Complete(1, 20);
		Game.Play(21);
		string screen = Game.Run("swipe 0 1 right");
		Assert.Contains("y1  .S1 .L1 TS1 T  ", screen);
		Assert.Contains("Substring: " + Localization.getText("Tut_7").Replace("\n", " / "), screen);
		Game.Run("wait 1.1");
		Assert.False(Game.Find<Text>("Substring").enabled);

		Assert.Contains("audio: sound jump_3", Game.Run("swipe 1 1 right"));
		Assert.Equal(State.LEVEL_COMPLETE, ResultsSceneController.currentResultSceneState);
	}

	[Fact]
	public void UndoPutsTheLastMoveBackWithItsSteps()
	{
		Game.Start();
		Game.Play(2);
		Game.Run("swipe 0 1 right", "swipe 2 1 up");
		Assert.Contains("y2  .   .   .   .  \ny1  .   .S1 .S1 T  ", Game.Run("click UndoScript UndoStart"));
		Assert.Contains("y2  .   .   .   .  \ny1  .   .S1 .S1 T  ", Game.Run("click UndoScript UndoStart"));

		Program.Start();
		Game.Play(3);
		Game.Run("swipe 0 1 right");
		Assert.Contains("y1  .   .S1 .   T  \ny0  .   .S1 .   .  ", Game.Run("swipe 1 0 down"));
		Assert.Contains("y1  .S2 .   .   T  \ny0  .   .S1 .   .  ", Game.Run("click UndoScript UndoStart"));
		Game.Run("swipe 0 1 right", "swipe 1 1 right");
		Assert.Contains("y1  .   .S1 .   T  \ny0  .   .S1 .   .  ", Game.Run("click UndoScript UndoStart"));
	}

	[Fact]
	public void TutorialShowsLevelOnesCloudsAndHintElseRotatesTipsFromTheTenthSecond()
	{
		Game.Start();
		Game.Play(1);
		Game.Run("wait 12");
		Assert.Equal("Swipe a piece to move it one cell.", Game.Find<Text>("upCloudText").text);
		Assert.Equal(Localization.getText("Tut_2"), Game.Find<Text>("downCloudText").text);
		Assert.Equal(Localization.getText("Tut_3"), Game.Find<Text>("Substring").text);

		Program.Start();
		Game.Play(4);
		Assert.False(Game.Shown("upCloud") || Game.Shown("downCloud"));
		Assert.Equal("", Game.Find<Text>("Substring").text);
		Assert.Contains("Substring: " + Localization.getText("tip_1"), Game.Run("wait 10"));
		Game.Run("wait 7");
		Assert.False(Game.Find<Text>("Substring").enabled);
		Assert.Contains("Substring: " + Localization.getText("tip_2"), Game.Run("wait 20"));
	}

	[Fact]
	public void PauseStopsSwipesAndHidesTheCloudsAndResumeUndoesBoth()
	{
		Game.Start();
		Game.Play(1);
		Game.Run("click pausePanel SetActive true", "click pausePanel PauseOn");
		Assert.False(Game.Shown("upCloud") || Game.Shown("downCloud"));
		Assert.Contains("y1  .   .S1 T   .  ", Game.Run("swipe 1 1 right"));

		Game.Run("click pausePanel PauseOff");
		Assert.True(Game.Shown("upCloud") && Game.Shown("downCloud"));
		Assert.False(Game.Shown("pausePanel"));
		Game.Run("swipe 1 1 right");
		Assert.Equal("Results Scene", Application.loadedLevelName);
	}

	[Fact]
	public void CoveringEveryTargetWinsAndSavesTheLevelWithItsBonus()
	{
		Game.Start();
		Game.Play(1);
		Assert.Contains("audio: sound jump", Game.Run("swipe 1 1 right"));
		Assert.Equal("Results Scene", Application.loadedLevelName);
		Assert.Equal(State.LEVEL_COMPLETE, ResultsSceneController.currentResultSceneState);
		Assert.True(ETSettings.Instance.IsLevelCompleted(1));
		Assert.Equal(6, Game.Lives);

		Game.Run("click ResultSceneScripts NextLevel", "click ResultSceneScripts SetSwitchPath Main Menu Scene", "click levelComplete OnClose");
		Game.Run("click MainMenuScripts PlayLevel 1", "swipe 1 1 right");
		Assert.Equal(State.LEVEL_COMPLETE, ResultsSceneController.currentResultSceneState);
		Assert.False(Game.Shown("congra") || Game.Shown("congra2"));
		Assert.Equal(6, Game.Lives);

		Game.Complete(1, 20);
		LevelDataSource.currentLevel = 29;
		Game.Load("Game Scene");
		Game.Run("swipe 0 0 up", "swipe 1 0 left", "swipe 1 1 down", "swipe 0 1 right", "swipe 1 1 right", "swipe 2 1 down", "swipe 1 0 right");
		Assert.Equal(State.GAME_COMPLETE, ResultsSceneController.currentResultSceneState);
		Assert.True(Game.Shown("gameComplete"));
	}

	[Fact]
	public void CompletingTheLastEasyOrNormalLevelUnlocksTheNextDifficulty()
	{
		Game.Start();
		Game.Complete(2, 10);
		Game.Play(1);
		Game.Run("swipe 1 1 right");
		Assert.True(ETSettings.Instance.normalLevelsEnable);
		Assert.True(Game.Shown("congra2"));
		Assert.Equal(8, Game.Lives);

		Game.Complete(12, 20);
		Game.Run("click ResultSceneScripts SetSwitchPath Main Menu Scene", "click levelComplete OnClose");
		Game.Play(11);
		Game.Run("swipe 0 1 right");
		Assert.True(ETSettings.Instance.hardLevelsEnable);
		Assert.True(Game.Shown("congra2"));
	}

	[Fact]
	public void RunningOutOfStepsLosesALifeAndTheBonusOfTheFirstTry()
	{
		Game.Start();
		Game.Play(1);
		Game.Run("swipe 1 1 left");
		Assert.Equal(State.GAME_OVER, ResultsSceneController.currentResultSceneState);
		Assert.True(Game.Shown("gameOver"));
		Assert.Equal(4, Game.Lives);

		Game.Run("click ResultSceneScripts SetSwitchPath Game Scene", "click gameOver OnClose", "swipe 1 1 right");
		Assert.Equal(State.LEVEL_COMPLETE, ResultsSceneController.currentResultSceneState);
		Assert.False(Game.Shown("congra"));
		Assert.Equal(4, Game.Lives);

		Unibiller.DebitBalance("live", 3);
		Game.Run("click ResultSceneScripts SetSwitchPath Game Scene", "click levelComplete OnClose", "swipe 1 1 left");
		Assert.Equal(State.GAME_OVER_NO_TRY, ResultsSceneController.currentResultSceneState);
		Assert.True(Game.Shown("gameOverNoTry"));
		Assert.Equal(0, Game.Lives);
	}

	[Fact]
	public void SwipeMovesNothingAfterTheEnd()
	{
		Game.Start();
		Game.Play(2);
		Game.Find<Animator>("Main Camera").events.Clear();
		Game.Run("swipe 0 1 right", "swipe 1 1 right");
		Assert.Equal(State.LEVEL_COMPLETE, ResultsSceneController.currentResultSceneState);
		Assert.Contains("y1  .   .   .S0 TS1", Game.Run("swipe 3 1 left"));
	}
}
