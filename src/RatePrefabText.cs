/*
 * On Awake, sets this object's Text to the localized strings for keyString1 and keyStringGoogle,
 * joined by a newline.
 */
using UnityEngine;
using UnityEngine.UI;

public class RatePrefabText : MonoBehaviour {

	public string keyString1;
	public string keyStringAppStore, keyStringGoogle;

	string pre, post;

	Text UItextForLoclaization;

	// Use this for initialization
	void Awake () {
		UItextForLoclaization = this.GetComponent<Text>();

		pre = Localization.getText (keyString1);
		post = Localization.getText (keyStringGoogle);

		UItextForLoclaization.text = pre + "\n" + post;
	}
}
