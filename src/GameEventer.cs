using UnityEngine;

/// <summary>
/// Runs a level in the Game Scene: starts play, checks the board after each step, pauses and
/// resumes, and ends the level once, won or lost, by sending the camera's exit animation.
/// </summary>
public class GameEventer : MonoBehaviour {

	public enum GameEvent
	{
		START_GAME,
		WAS_STEP,
		PAUSE,
		RESUME
	}

	public static GameEventer Instance;

	/// <summary>
	/// True from the start of a level until it is lost once.
	/// </summary>
	public static bool oneTry;

	/// <summary>
	/// Levels started since the last interstitial.
	/// </summary>
	public static int launchCount;

	public int allStepsCount;

	public TutorialScript tutorial;

	bool gameRun;
	bool pause;

	/// <summary>
	/// Swipes move pieces only while the level runs and is not paused.
	/// </summary>
	public bool canMove
	{
		get { return gameRun && !pause; }
	}

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
		else
		{
			Destroy(this.gameObject);
		}
	}

	public void HandleEvent(GameEvent gameEvent)
	{
		switch (gameEvent)
		{
		case GameEvent.START_GAME:
			gameRun = true;
			break;
		case GameEvent.WAS_STEP:
			if (gameRun)
			{
				CheckBoard();
			}
			break;
		case GameEvent.PAUSE:
			pause = true;
			tutorial.HideClouds();
			break;
		case GameEvent.RESUME:
			pause = false;
			tutorial.ShowClouds();
			break;
		}
	}

	/// <summary>
	/// Every target holding a piece wins; otherwise no piece with steps left loses.
	/// </summary>
	void CheckBoard()
	{
		bool allTargets = true;
		foreach (CellController cell in FindObjectsOfType<CellController>())
		{
			if (cell.cellType == CellController.CellType.TARGET && !cell.hasElement)
			{
				allTargets = false;
			}
		}

		if (allTargets)
		{
			LevelWin();
			return;
		}

		foreach (ElementController element in FindObjectsOfType<ElementController>())
		{
			if (element.numSteps > 0)
			{
				return;
			}
		}
		LevelLose();
	}

	void LevelWin()
	{
		int level = LevelDataSource.currentLevel + 1;
		ETSettings settings = ETSettings.Instance;
		bool normalWas = settings.normalLevelsEnable;
		bool hardWas = settings.hardLevelsEnable;

		LevelCompletePanel.showCongra = oneTry && !settings.IsLevelCompleted(level);
		settings.SetLevelCompleted(level);
		LevelCompletePanel.showCongra2 = (!normalWas && settings.normalLevelsEnable) || (!hardWas && settings.hardLevelsEnable);

		if (level == LevelDataSource.levels.Count)
		{
			ResultsSceneController.currentResultSceneState = ResultsSceneController.ResultSceneState.GAME_COMPLETE;
		}
		else
		{
			ResultsSceneController.currentResultSceneState = ResultsSceneController.ResultSceneState.LEVEL_COMPLETE;
		}
		EndGame();
	}

	void LevelLose()
	{
		oneTry = false;
		Unibiller.DebitBalance("live", 1);

		if ((int)Unibiller.GetCurrencyBalance("live") == 0)
		{
			ResultsSceneController.currentResultSceneState = ResultsSceneController.ResultSceneState.GAME_OVER_NO_TRY;
		}
		else
		{
			ResultsSceneController.currentResultSceneState = ResultsSceneController.ResultSceneState.GAME_OVER;
		}
		EndGame();
	}

	void EndGame()
	{
		gameRun = false;
		Camera.main.GetComponent<Animator>().SetTrigger("exit");
	}
}
