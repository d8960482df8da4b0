/*
 * Drives the easy, normal and hard difficulty buttons, telling them apart only by GameObject name.
 * Start always enables easy and enables the others when ETSettings reports them unlocked; OnLevels
 * then shows or hides the lock and dims locked buttons. A press opens the matching chooser panel
 * on MainMenuSceneController.
 */
using UnityEngine;
using UnityEngine.UI;



public class LevelsButtonScript : MonoBehaviour {
	public GameObject levelComplete;

	public GameObject levelLock;

	private MainMenuSceneController mainController;

	public bool buttonEnable = false;
	
	// Use this for initialization
	void Start () {
		mainController = GameObject.Find ("MainMenuScripts").GetComponent<MainMenuSceneController>();

		if (this.gameObject.name == "easyLevels")
		{
			buttonEnable = true;
		}
		if (this.gameObject.name == "normalLevels" && ETSettings.Instance.normalLevelsEnable)
		{
			buttonEnable = true;
		}
		if (this.gameObject.name == "hardLevels" && ETSettings.Instance.hardLevelsEnable)
		{
			buttonEnable = true;
		}

		OnLevels(buttonEnable);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Unlocking only hides the lock; it does not undo the half-transparent black tint applied when
	/// locked.
	/// </summary>
	public void OnLevels(bool on)
	{
		if (on)
		{
			if (levelLock != null)
			{
				levelLock.SetActive(false);
			}
		}
		else
		{
			if (levelLock != null)
			{
				levelLock.SetActive(true);
			}
			GetComponent<Image>().color = new Color(0, 0, 0, 0.5f);
			GetComponentInChildren<Text>().color = new Color(0, 0, 0, 0.5f);
		}
	}

	/// <summary>
	/// Does nothing for a locked button or an unrecognised name.
	/// </summary>
	public void levelButtonPressed()
	{

		if (this.gameObject.name == "easyLevels" && buttonEnable)
		{
			if (mainController != null)
			{
				mainController.OnEasyChooserPanel();
			}
		}
		else if (this.gameObject.name == "normalLevels" && buttonEnable)
		{
			if (mainController != null)
			{
				mainController.OnNormalChooserPanel();
			}
		}
		else if (this.gameObject.name == "hardLevels" && buttonEnable)
		{
			if (mainController != null)
			{
				mainController.OnHardChooserPanel();
			}
		}
	}
}
