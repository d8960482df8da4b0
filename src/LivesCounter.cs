/*
 * Mirrors the "live" currency balance from Unibiller into a UI Text or a TextMesh. isUi picks the
 * component in Start, and FixedUpdate writes the text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Cloud.Analytics;

public class LivesCounter : MonoBehaviour {

	public GameObject objectWithText;
	public bool isUi;

	int currencyBalance;

	Text textUi;
	TextMesh textMe;

	public bool isUpdate;

	void Start(){
		if (objectWithText != null) {
			if(isUi){
				textUi = objectWithText.GetComponent<Text>();
			}else{
				textMe = objectWithText.GetComponent<TextMesh>();
			}
		}
	}

	void FixedUpdate () {
		if (InAppManager.Instance != null) { 
			// A changed balance clears isUpdate. The text is rewritten only once billing reports
			// success, and then isUpdate stops further writes.
			if (currencyBalance != (int)Unibiller.GetCurrencyBalance ("live")) {
				isUpdate = false;
			}
			if (isUpdate == false) {
				if (InAppManager.Instance.unibillSucces) {
					currencyBalance = (int)Unibiller.GetCurrencyBalance ("live");
					if (isUi) {
						textUi.text = currencyBalance.ToString ();
					} else {
						textMe.text = currencyBalance.ToString ();
					}
					isUpdate = true;
				}
			}
		}
	}

	public static void ManualUpdate(){
	}
}
