/*
 * Fills a Text with the description and price of the purchasable item at indexPurchase. It polls
 * each frame until billing succeeds, then init stops further updates.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseDescriptor : MonoBehaviour {

	public GameObject textObject;
	Text textAboutPurshase;
	public int indexPurchase;

	bool init;

	void Start () {
		if (textObject != null) {
			textAboutPurshase = textObject.GetComponent<Text>();
		}
	}

	void Update () {
		if (init == false) {
			if (InAppManager.Instance.unibillSucces) {
				string description = Unibiller.AllPurchasableItems [indexPurchase].localizedDescription;
				string priceString = Unibiller.AllPurchasableItems [indexPurchase].localizedPriceString;
				if (priceString != null) {
					// Commas become dots, so a price shown as 1,99 reads 1.99.
					priceString = priceString.Replace (",", ".");
				}
				string symbol = Unibiller.AllPurchasableItems [indexPurchase].isoCurrencySymbol;
				textAboutPurshase.text = description + " " + priceString;
				init = true;
			}
		}
	}
}
