/*
 * Drives the results scene that follows a level. On start it shows the banner, stops music and
 * turns on the panel chosen by the static currentResultSceneState, which other code sets before
 * this scene loads. Three seconds later it starts the results music once. Leaving is split into
 * two calls: SetSwitchPath decides on an interstitial ad, hides the banner and stores the target
 * scene, and RealiseSwitch then loads that stored scene.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class ResultsSceneController : EScene {

    public GameObject levelComplete;
    public GameObject gameOver;
    public GameObject gameOverNoTry;
    public GameObject gameComplete;


	/// <summary>
	/// Set when the no-retry game over panel or the rate popup is shown, so that SetSwitchPath
	/// skips the interstitial ad.
	/// </summary>
	private bool notShowBanner = false;

    public enum ResultSceneState
    {
        DEFAULT, GAME_OVER, GAME_OVER_NO_TRY, LEVEL_COMPLETE,GAME_COMPLETE
    }

    /// <summary>
    /// Static so its value survives the scene load and can be set before this scene starts.
    /// </summary>
    public static ResultSceneState currentResultSceneState;

    private string switchPath;


    public override void ImpStart()
    {

        if(NewAds.Instance != null){
            NewAds.Instance.ShowBanner();
        }

        if (EMusic.Instance != null)
        {
            EMusic.Instance.StopAllMusic();
        }

            // DEFAULT matches no case, so no panel is activated for it.
            switch (currentResultSceneState)
            {
                case ResultSceneState.GAME_OVER:
				UnityAnalytics.CustomEvent("game over ");
                gameOver.SetActive(true);
                break;
                case ResultSceneState.GAME_COMPLETE:
          
                    gameComplete.SetActive(true);
                    break;
                case ResultSceneState.GAME_OVER_NO_TRY:
				UnityAnalytics.CustomEvent("game over notry");
                notShowBanner = true;
                    gameOver.SetActive(false);
                    gameOverNoTry.SetActive(true);

                    break;
                case ResultSceneState.LEVEL_COMPLETE:
                    int complLev = ETSettings.Instance.completedLevels;
                    // The rate popup is only attempted after the 9th, 14th and 19th completed
                    // levels, and a banner is suppressed only if the popup actually showed.
                    if (complLev == 9 || complLev == 14 || complLev == 19)
                    {
                        if (RatePrafabController.Instance.ShowRatePopUp())
                        {
                            notShowBanner = true;
                        }
                    }

                    levelComplete.SetActive(true);
                    break;
            }
    }


    /// <summary>
    /// Chooses which level-choice menu the main menu opens on, by current difficulty; any other
    /// difficulty leaves the menu state unchanged.
    /// </summary>
    public void NextLevel()
    {
        switch (LevelDataSource.currentDifficult)
        {
            case LevelDataSource.Difficult.EASY:
                MainMenuSceneController.currentMenuState = MainMenuSceneController.MenuState.LEVEL_CHOOSE_1;
                break;
            case LevelDataSource.Difficult.NORMAL:
                MainMenuSceneController.currentMenuState = MainMenuSceneController.MenuState.LEVEL_CHOOSE_2;
                break;
            case LevelDataSource.Difficult.HARD:
                MainMenuSceneController.currentMenuState = MainMenuSceneController.MenuState.LEVEL_CHOOSE_3;
                break;
        }
    }

    public override void OnBackClick()
    {
       
    }


    /// <summary>
    /// Once set, the countdown stops, so the music starts only once per scene.
    /// </summary>
    private bool delaMusicFlag = false;
    /// <summary>
    /// Seconds counted down with Time.deltaTime before music_4 plays.
    /// </summary>
    private float delayForMusic = 3;

    public override void ImpUpdate () {
        if (!delaMusicFlag) {
            delayForMusic -= Time.deltaTime;
            if (delayForMusic <= 0) {
                if (EMusic.Instance != null)
                {
                    EMusic.Instance.PlayMusic("music_4");
                }
                delaMusicFlag = true;
            }
        }
    }

    /// <summary>
    /// Does nothing when the state is unchanged. GAME_COMPLETE and DEFAULT only store the new
    /// state, and LEVEL_COMPLETE turns its panel on without hiding the others.
    /// </summary>
    public void SwitchScene(ResultSceneState newState)
    {
        if (currentResultSceneState != newState)
        {
            currentResultSceneState = newState;
            switch (currentResultSceneState)
            {
                case ResultSceneState.GAME_OVER:
                    gameOverNoTry.SetActive(false);
                    gameOver.SetActive(true);
                    break;
                case ResultSceneState.GAME_OVER_NO_TRY:
                    gameOver.SetActive(false);
                    gameOverNoTry.SetActive(true);
                    break;
                case ResultSceneState.LEVEL_COMPLETE:
                    levelComplete.SetActive(true);
                    break;
            }
        }
    }

   
    /// <summary>
    /// Must run before RealiseSwitch, which loads the path stored here.
    /// </summary>
    public void SetSwitchPath(string path)
    {
		if (!notShowBanner) {
			// Example: currentLevel 4 gives level 5; with launchCount 3 the first branch runs, and
			// the count resets to 0 only if ShowNewAds returns true. Levels below 3 never show
			// this ad, and levels from 10 up need only 2 launches.
			int level = LevelDataSource.currentLevel+1;
			if(level >= 3 && GameEventer.launchCount >= 3 && level < 10){
				if(NewAds.Instance != null && NewAds.Instance.ShowNewAds()){
					GameEventer.launchCount = 0;
				}
			}else if(level >= 10 && GameEventer.launchCount >= 2){
				if(NewAds.Instance != null && NewAds.Instance.ShowNewAds()){
					GameEventer.launchCount = 0;
				}
			}
		}
		if(NewAds.Instance != null){
			NewAds.Instance.HideBanner();
		}
        switchPath = path;

		// Counting happens after the ad check, so a start of Game Scene counts toward the next
		// results screen.
		if(switchPath == "Game Scene"){
			GameEventer.launchCount += 1;
		}


    }

    public void RealiseSwitch()
    {
       
        Application.LoadLevel(switchPath);
    }

}
