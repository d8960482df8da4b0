using UnityEngine;
using System.Collections.Generic;

public class StoreController : MonoBehaviour {

	public GameObject noVideoAlert;

	public GameObject initializer;

	public void RestoreButton(){
		Unibiller.restoreTransactions ();
	}

	public void StartVideo(){
		// The analytics event is sent only when a video actually starts, tagged with the loaded
		// level's name.
		if (NewAds.Instance.ShowRewardedVideo () == false) {
			noVideoAlert.SetActive (true);
		} else {
			string eventName = "get free live";

			// Create a dictionary with at least key as string and value as object.
			var eventParams = new Dictionary<string, object> () {
				{"level", Application.loadedLevelName}
			};
			// Send event with parameters
			UnityEngine.Cloud.Analytics.UnityAnalytics.CustomEvent(eventName, eventParams);
		}
	}

	public void InAppButton(int index){
		// Taps are ignored until the store reports success.
		if (InAppManager.Instance.unibillSucces) {
			Unibiller.initiatePurchase (Unibiller.AllPurchasableItems [index], string.Empty);
		}
	}
}
