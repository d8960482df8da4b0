/*
 * Plays the game-over sound on start and serves the panel's buttons. The free-life button asks
 * NewAds for a rewarded video; when that call reports success it logs an analytics event with the
 * current level name and switches the results scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Cloud.Analytics;

public class GameOverPanel : MonoBehaviour {

	public GameObject noVideoAlert;

	// Use this for initialization
	void Start () {
		ESoundEffects.Instance.PlaySound("game_over");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ToMenuButton()
	{
		MainMenuSceneController.currentMenuState = MainMenuSceneController.MenuState.DEFAULT;
	}

	public void ToRestartButton()
	{
	}

	public void GetFreeLive()
	{
		if (NewAds.Instance != null)
		{
			// A false return from ShowRewardedVideo is handled like a missing ads instance: the
			// no-video alert is shown.
			if (!NewAds.Instance.ShowRewardedVideo())
			{
				noVideoAlert.SetActive(true);
			}
			else
			{
				Dictionary<string, object> properties = new Dictionary<string, object>();
				properties.Add("level", Application.loadedLevelName);
				UnityAnalytics.CustomEvent("get free live", properties);

				GameObject.Find("ResultSceneScripts").GetComponent<ResultsSceneController>().SwitchScene(ResultsSceneController.ResultSceneState.GAME_OVER);
			}
		}
		else
		{
			noVideoAlert.SetActive(true);
		}
	}
}
