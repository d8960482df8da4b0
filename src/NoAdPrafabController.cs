using UnityEngine;

/// <summary>
/// Shows the no-ads offer, whose buy button is StoreController.InAppButton with the no-ads item.
/// </summary>
public class NoAdPrafabController : MonoBehaviour {

	public static NoAdPrafabController Instance;

	public GameObject noAdPopUp;

	void Awake()
	{
		Instance = this;
	}

	public void ShowAdPoUpByButton()
	{
		noAdPopUp.SetActive(true);
	}
}
