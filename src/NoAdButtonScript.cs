/*
 * Makes releasing the scene object named noAdButton play a tap sound and call NoAdPrafabController
 * to show its pop-up.
 */
using UnityEngine;

public class NoAdButtonScript : MonoBehaviour {
	
	void Start () {
		getButton("noAdButton").buttonReleased = delegate(EButton button) {
			ESoundEffects.Instance.PlaySound("tap2");
			NoAdPrafabController.Instance.ShowAdPoUpByButton();
		};
	}
	
	public EButton getButton(string name) {
		return GameObject.Find(name).GetComponent<EButton>();
	}
}
