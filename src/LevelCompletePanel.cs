/*
 * Fills in the one-based level number and plays the win sound. When a static flag was set before
 * the panel started, it also shows a congratulation object and credits lives through Unibiller.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompletePanel : MonoBehaviour {

	public GameObject congra;
	public static bool showCongra;

	public GameObject congra2;
	public static bool showCongra2;

	public GameObject numberLevel;


	// Use this for initialization
	void Start () {

		numberLevel.GetComponent<Text>().text = (LevelDataSource.currentLevel + 1).ToString();


		// showCongra2 wins over showCongra: it clears showCongra, so three lives are credited
		// rather than three plus one.
		if (showCongra2)
		{
			showCongra = false;
			if (congra2 != null)
			{
				congra2.SetActive(true);
			}
			Unibiller.CreditBalance("live", 3);
			showCongra2 = false;
		}

		if (showCongra)
		{
			if (congra != null)
			{
				congra.SetActive(true);
			}
			Unibiller.CreditBalance("live", 1);
			showCongra = false;
		}
		ESoundEffects.Instance.PlaySound("level_win");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ActivateCongra()
	{
		if (congra != null)
		{
			congra.SetActive(true);
		}
	}
}
