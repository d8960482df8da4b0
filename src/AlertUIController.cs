/*
 * Handles the alert's confirm button, and what it does depends on the loaded scene. In the main
 * menu it opens the store panel. Elsewhere it tries to play a rewarded video and logs an analytics
 * event when the video starts. Whichever path runs, the alert then hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;

public class AlertUIController : MonoBehaviour {

    public GameObject noVideoAlert;

	void Start () {
	
	}
	
	void Update () {
	
	}

    public void ConfirmButton()
    {
        if (Application.loadedLevelName == "Main Menu Scene")
        {

            MainMenuSceneController msController = GameObject.Find("MainMenuScripts").GetComponent<MainMenuSceneController>();
            msController.OnStorePanel();

            gameObject.SetActive(false);

        }
        else
        {

            // The no-video alert is shown if there is no ads instance or if ShowRewardedVideo
            // returns false.
            if (NewAds.Instance != null)
            {

                if (!NewAds.Instance.ShowRewardedVideo())
                {
                    noVideoAlert.SetActive(true);
                }
                else
                {
                    Dictionary<string, object> properties = new Dictionary<string, object>();
                    properties.Add("level", Application.loadedLevelName);
                    UnityAnalytics.CustomEvent("get free live", properties);
                }

            }
            else
            {
                noVideoAlert.SetActive(true);
            }

            gameObject.SetActive(false);
        }
    }
}
