/*
 * Runs the main menu as panels with one visible at a time. ImpStart restores the panel chosen by
 * the static currentMenuState, which other scenes set before returning. A switch is requested by
 * assigning nextPanel. While it is set, ImpUpdate triggers the current panel's close animation,
 * and the panel's UIElementAnimator calls SwitchPanels to swap panels and clear nextPanel.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class MainMenuSceneController : EScene
{
	public enum MenuState
	{
		DEFAULT,
		LEVEL_CHOOSE_1,
		LEVEL_CHOOSE_2,
		LEVEL_CHOOSE_3,
		STORE
	}
	
	public GameObject settingsPanel;
	public GameObject defaultPanel;
	public GameObject shopPanel;
	public GameObject levelPanel;
	public GameObject chooserPanel;
	public GameObject chooserNormalPanel;
	public GameObject chooserHardPanel;

	public GameObject livesAlert;
	
	public GameObject logos;

	public GameObject exitPanel;
	
	GameObject nextPanel;
	GameObject currentPanel;
	
	public float timeToSwitch = 0.2f;
	float _timeToSwitch;

	public static MenuState currentMenuState;
	
	public override void ImpStart()
	{
		_timeToSwitch = timeToSwitch;	

		// Paired with the unsubscribe in OnDestroy.
		AlertController.On_ConfirmEvent += OnConfirm;
		
		EMusic.Instance.PlayMusic("music_4");
		
		NewAds.Instance.ShowBanner();
		
		// Only DEFAULT shows the logos and calls GenerateStyle; every other state hides
		// defaultPanel explicitly.
		switch(currentMenuState)
		{ 
		
		case MenuState.DEFAULT:
			logos.SetActive(true);
			currentPanel = defaultPanel;
			currentPanel.SetActive(true);
            Styler.Instance.GenerateStyle();
			break;

        case MenuState.LEVEL_CHOOSE_1:
			logos.SetActive(false);
			defaultPanel.SetActive(false);
			currentPanel = chooserPanel;
			currentPanel.SetActive(true);
			break;

        case MenuState.LEVEL_CHOOSE_2:
			logos.SetActive(false);
			defaultPanel.SetActive(false);
			currentPanel = chooserNormalPanel;
			currentPanel.SetActive(true);
			break;

        case MenuState.LEVEL_CHOOSE_3:
			logos.SetActive(false);
			defaultPanel.SetActive(false);
			currentPanel = chooserHardPanel;
			currentPanel.SetActive(true);
			break;
		
		case MenuState.STORE:
			logos.SetActive(false);
			defaultPanel.SetActive(false);
			currentPanel = shopPanel;
			currentPanel.SetActive(true);
			break;
		}
	}
	
	public override void ImpUpdate()
	{
		// OnClose is triggered again every frame until SwitchPanels clears nextPanel.
		if (nextPanel != null)
		{
			currentPanel.GetComponent<UIElementAnimator>().OnClose();
		}
	}

	/// <summary>
	/// Back from settings, shop or the level panel goes to the default panel, back from a chooser
	/// goes to the level panel, and back from the default panel asks for exit confirmation.
	/// </summary>
	public override void OnBackClick()
	{
		if (currentPanel == levelPanel || currentPanel == settingsPanel || currentPanel == shopPanel)
		{
			OnDefaultPanel();
		}
		else if (currentPanel == chooserPanel || currentPanel == chooserNormalPanel || currentPanel == chooserHardPanel)
		{
			OnLevelPanel();
		}
		else if (currentPanel == defaultPanel)
		{
			exitPanel.SetActive(true);
		}
	}
	
	public void SwitchPanels()
	{
		// A chooser panel that closes with no pending panel, as after PlayLevel, loads the game
		// scene instead of switching.
		if (currentPanel.tag == "choser" && nextPanel == null)
		{
			Application.LoadLevel("Game Scene");
			return;
		}
		if (currentPanel.name == "defaultPanel")
		{
			logos.SetActive(false);
		}
		
		currentPanel.SetActive(false);
		nextPanel.SetActive(true);
		currentPanel = nextPanel;

		if (currentPanel.name == "defaultPanel")
		{
			logos.SetActive(true);
		}
		
		nextPanel = null;

		_timeToSwitch = timeToSwitch;
	}
	
	public void OnSettingsPanel()
	{
		nextPanel = settingsPanel;
	}

	public void OnRecords()
	{
		SocialManager.Instance.ShowLeaderBoard();
	}

	public void OnStorePanel()
	{
		UnityAnalytics.CustomEvent("store panel on", null);

		nextPanel = shopPanel;
	}	
	
	/// <summary>
	/// levelIndex is one-based, so 3 sets currentLevel to 2. An out-of-range index starts nothing
	/// but still hides the banner.
	/// </summary>
	public void PlayLevel(int levelIndex)
	{
		if (levelIndex - 1 < LevelDataSource.levels.Count && 
		    levelIndex - 1 >= 0)
		{
			LevelDataSource.currentLevel = levelIndex - 1;
			GameEventer.oneTry = true;
			GameEventer.launchCount ++;
			currentPanel.GetComponent<UIElementAnimator>().OnClose();
		}

		NewAds.Instance.HideBanner();
	}
	
	public void OnDefaultPanel()
	{
		nextPanel = defaultPanel;
	}
	
	public void OnLevelPanel()
	{
		// The cast truncates, so any balance below 1 shows the lives alert instead of opening the
		// level panel.
		if((int) Unibiller.GetCurrencyBalance("live") == 0)
		{
			livesAlert.SetActive(true);
		}
		else
		{
			nextPanel = levelPanel;
		}
	}
	
	public void OnEasyChooserPanel()
	{
		UnityAnalytics.CustomEvent("easy panel on", null);

        nextPanel = chooserPanel;
    } 
	
	public void OnNormalChooserPanel()
	{
		UnityAnalytics.CustomEvent("normal panel on", null);

        nextPanel = chooserNormalPanel;
	}
	
	public void OnHardChooserPanel()
	{
		UnityAnalytics.CustomEvent("hard panel on", null);

        nextPanel = chooserHardPanel;
	}

	void OnDestroy()
	{
		AlertController.On_ConfirmEvent -= OnConfirm;
	}

	/// <summary>
	/// Confirming the exit alert quits.
	/// </summary>
	void OnConfirm(string alertName)
	{
		// Only the exit alert's confirmation quits; confirmations from other alerts are ignored.
		if (alertName == exitPanel.GetComponent<AlertController>().alertName)
		{
			CloseApp();
		}
	}

	public void CloseApp()
	{
		Application.Quit();
	}
}
