/*
 * Handles the buttons on the end-of-game panel: either answer logs an analytics event and shows
 * the thanks object, and returning to the menu sets the static menu state to DEFAULT.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class GameCompletePanel : MonoBehaviour {

	public GameObject thanks;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void IWantMore()
	{
		UnityAnalytics.CustomEvent("i want more", null);

		thanks.SetActive(true);
	}

	public void NoThanks()
	{
		UnityAnalytics.CustomEvent("i dont want more", null);

		thanks.SetActive(true);
	}

	public void ReturnToMenu()
	{
		MainMenuSceneController.currentMenuState = MainMenuSceneController.MenuState.DEFAULT;
	}
}
