using UnityEngine;

/// <summary>
/// Asks the player to rate the game until they have.
/// </summary>
public class RatePrafabController : MonoBehaviour {

	public static RatePrafabController Instance;

	public GameObject ratePopUp;

	public string storeUrl;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Shows the popup and returns true; once rated it shows nothing and returns false.
	/// </summary>
	public bool ShowRatePopUp()
	{
		if (PlayerPrefs.GetInt("rated") == 1)
		{
			return false;
		}
		ratePopUp.SetActive(true);
		return true;
	}

	public void RateButton()
	{
		Application.OpenURL(storeUrl);
		PlayerPrefs.SetInt("rated", 1);
		PlayerPrefs.Save();
		ratePopUp.SetActive(false);
	}
}
