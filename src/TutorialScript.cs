/*
 * Shows level-specific tutorial clouds, then cycles localized tips through Substring. Start loads
 * four tips and calls ShowTipsForLevel with the one-based level. That call may fill the upper or
 * lower cloud or add a tip, and on level 1 it pins a hint and stops tip cycling.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour {
	
	/// <summary>
	/// Seconds between tips after the first one, which waits the initial 10 seconds of
	/// delayForTips; each tip is shown for 7 seconds.
	/// </summary>
	const float DELAY = 25.0f;
	
	public GameObject upCloud;
	
	public GameObject downCloud;
	
	private ArrayList tips;

	private int tipsIndex = 0;

	private Text upCloudText;
	private Text downCloudText;

	private float upCloudTime;
	private float downCloudTime;

	private float delayForTips = 10.0f;
	private bool upCloudFlag = false;
	private bool downCloudFlag = false;

	/// <summary>
	/// Static, so it outlives the scene; ShowTipsForLevel sets it again on each start.
	/// </summary>
	public static bool showTips = true;
	
	// Use this for initialization
	void Start () {	
		tips = new ArrayList();

		tips.Add(Localization.getText("tip_1"));
		tips.Add(Localization.getText("tip_2"));
		tips.Add(Localization.getText("tip_3"));
		tips.Add(Localization.getText("tip_4"));

		ShowTipsForLevel(LevelDataSource.currentLevel + 1);
	}
	
	// Update is called once per frame
	void Update () {
		if (showTips)
		{
			delayForTips -= Time.deltaTime;
			if (delayForTips <= 0)
			{
				// Wraps to the first tip once all are shown: with five tips, the sixth showing is
				// tip 0.
				if (tipsIndex < tips.Count)
				{
					Substring.Instance.PrintString(tips[tipsIndex].ToString(), 7);
					tipsIndex++;
				}
				else
				{
					tipsIndex = 0;
					Substring.Instance.PrintString(tips[tipsIndex].ToString(), 7);
					tipsIndex++;
				}

				delayForTips = DELAY;
			}
		}
	}
	
	public void ShowTipsForLevel(int indexLevel)
	{
		showTips = true;
		switch (indexLevel)
		{
		case 1:
			ShowText(Localization.getText("Tut_1"), 1);
			ShowText(Localization.getText("Tut_2"), 2);

			Substring.Instance.PrintStringByKey ("Tut_3", -1);
			showTips = false;
			break;
		case 2:
			ShowText(Localization.getText("Tut_4"), 1);
			break;
		case 3:
			ShowText(Localization.getText("Tut_5"), 2);
			break;
		// Levels 11 and 21 also append their tutorial text to the cycling tips.
		case 11:
			ShowText(Localization.getText("Tut_6"), 1);
			tips.Add(Localization.getText("Tut_6"));
			break;
		case 21:
			ShowText(Localization.getText("Tut_7"), 1);
			tips.Add(Localization.getText("Tut_7"));
			break;
		}
	}

	/// <summary>
	/// indexCloud 1 is the upper cloud and 2 the lower; the flag lets HideClouds and ShowClouds
	/// restore it.
	/// </summary>
	public void ShowText(string text, int indexCloud)
	{
		if (indexCloud == 1)
		{
			upCloud.SetActive(true);
			if (upCloudText == null)
			{
				upCloudText = upCloud.GetComponentInChildren<Text>();
			}
			upCloudText.text = text;
			upCloudFlag = true;
		}
		if (indexCloud == 2)
		{
			downCloud.SetActive(true);
			if (downCloudText == null)
			{
				downCloudText = downCloud.GetComponentInChildren<Text>();
			}
			downCloudText.text = text;
			downCloudFlag = true;
		}
	}

	public void CloseCloud(int indexCloud)
	{
		if (indexCloud == 1)
		{
			upCloudFlag = false;
			upCloud.SetActive(false);
		}
		if (indexCloud == 2)
		{
			downCloudFlag = false;
			downCloud.SetActive(false);
		}
	}

	/// <summary>
	/// Hides the shown clouds without clearing their flags, so ShowClouds brings back the same
	/// ones.
	/// </summary>
	public void HideClouds()
	{
		if (upCloudFlag)
		{
			upCloud.SetActive(false);
		}
		if(downCloudFlag)
		{
			downCloud.SetActive(false);
		}
	}

	public void ShowClouds()
	{
		upCloud.SetActive(upCloudFlag);
		downCloud.SetActive(downCloudFlag);
	}
}
