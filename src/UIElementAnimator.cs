using UnityEngine;

public class UIElementAnimator : MonoBehaviour {
	
	MainMenuSceneController controller;
	ResultsSceneController controller2;
	Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		
		if (Application.loadedLevelName == "Main Menu Scene")
		{
			controller = GameObject.Find ("MainMenuScripts").GetComponent<MainMenuSceneController>();
		}
		
		if (Application.loadedLevelName == "Results Scene")
		{
			controller2 = GameObject.Find ("ResultSceneScripts").GetComponent<ResultsSceneController>();
		}
	}
	
	/// <summary>
	/// The animation is expected to call Closed when it ends, which performs the actual switch.
	/// </summary>
	public void OnClose()
	{
		anim.SetTrigger("close");
	}
	
	public void Closed()
	{
		// Only the controller found for the loaded scene is set, so one path runs.
		if (controller != null)
		{
			controller.SwitchPanels();
		}

		if (controller2 != null)
		{
			controller2.RealiseSwitch();
		}
	}
}
