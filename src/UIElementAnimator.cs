/*
 * Plays a panel's close animation. When Closed is called, it hands control to the scene controller
 * found by scene name in Start: the main menu swaps panels, and the results scene completes its
 * switch.
 */
using UnityEngine;

public class UIElementAnimator : MonoBehaviour {
	
	MainMenuSceneController menuController;
	ResultsSceneController resultsController;
	Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		
		if (Application.loadedLevelName == "Main Menu Scene")
		{
			menuController = GameObject.Find ("MainMenuScripts").GetComponent<MainMenuSceneController>();
		}
		
		if (Application.loadedLevelName == "Results Scene")
		{
			resultsController = GameObject.Find ("ResultSceneScripts").GetComponent<ResultsSceneController>();
		}
	}
	
	public void OnClose()
	{
		anim.SetTrigger("close");
	}
	
	public void Closed()
	{
		if (menuController != null)
		{
			menuController.SwitchPanels();
		}

		if (resultsController != null)
		{
			resultsController.RealiseSwitch();
		}
	}
}
