/*
 * Single on-screen text line reached through the static Instance; a second copy destroys its own
 * GameObject in Awake. Text shown with a time hides itself when the countdown in Update reaches
 * zero. A time of -1 shows it until ClearText is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Substring : MonoBehaviour {
	public static Substring Instance;
	
	Text textString;

	float timeShow;
	bool nowShow;

	void Start () {
		 
	}

	void Update() {
		if (nowShow)
		{
			timeShow -= Time.deltaTime;
			if (timeShow <= 0)
			{
				ClearText();
			}
		}
	}

	void Awake() {
		if (Instance == null) {
			Instance = this;
			textString = this.GetComponent<Text>();
		} else {
			Destroy(this.gameObject);
		}
	}

	public void PrintString(string text, float time)
	{
		// -1 leaves nowShow untouched, so a countdown that is already running will still hide the
		// new text.
		if (time != -1)
		{
			timeShow = time;
			textString.enabled = true;
			textString.text = text;
			nowShow = true;
		}
		else
		{
			textString.enabled = true;
			textString.text = text;
		}
	}

	public void PrintStringByKey(string key, float time)
	{
		if (time != -1)
		{
			timeShow = time;
			textString.enabled = true;
			textString.text = Localization.getText(key);
			nowShow = true;
		}
		else
		{
			textString.enabled = true;
			textString.text = Localization.getText(key);
		}
	}

	public void ClearText()
	{
		nowShow = false;
		textString.enabled = false;
	}
}
