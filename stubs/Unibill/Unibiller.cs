// Stand-in for the Unibill billing plug-in: it answers unpaid. The items are those of the game's
// store file (Resources/store.txt), the currencies' balances are kept in PlayerPrefs, and no
// purchase or restore ever completes. Each call but GetCurrencyBalance writes a line to the log.
using System.Globalization;
using UnityEngine;

public enum UnibillState
{
	SUCCESS
}

public class PurchasableItem
{
	public string Id;
	public string localizedDescription;
	public string localizedPriceString;
	public string isoCurrencySymbol;
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;

	public static PurchasableItem[] AllPurchasableItems { get; private set; }

	/// <summary>
	/// Reads the items, one a line: id, description, price, currency symbol, parted by tabs.
	/// </summary>
	public static void Initialise()
	{
		List<PurchasableItem> items = new List<PurchasableItem>();
		foreach (string line in Resources.Load<TextAsset>("store").text.Split('\n', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] fields = line.TrimEnd('\r').Split('\t');
			PurchasableItem item = new PurchasableItem();
			item.Id = fields[0];
			item.localizedDescription = fields[1];
			item.localizedPriceString = fields[2];
			item.isoCurrencySymbol = fields[3];
			items.Add(item);
		}
		AllPurchasableItems = items.ToArray();
		Debug.Log("billing: ready with " + items.Count + " items");
		if (onBillerReady != null)
		{
			onBillerReady(UnibillState.SUCCESS);
		}
	}

	public static decimal GetCurrencyBalance(string currencyId)
	{
		return decimal.Parse(PlayerPrefs.GetString("balance." + currencyId, "0"), CultureInfo.InvariantCulture);
	}

	public static void CreditBalance(string currencyId, decimal amount)
	{
		SetBalance(currencyId, GetCurrencyBalance(currencyId) + amount);
	}

	/// <summary>
	/// Refuses, returning false, what would take the balance below zero.
	/// </summary>
	public static bool DebitBalance(string currencyId, decimal amount)
	{
		if (GetCurrencyBalance(currencyId) < amount)
		{
			Debug.Log("billing: debit of " + amount + " " + currencyId + " refused");
			return false;
		}
		SetBalance(currencyId, GetCurrencyBalance(currencyId) - amount);
		return true;
	}

	static void SetBalance(string currencyId, decimal balance)
	{
		PlayerPrefs.SetString("balance." + currencyId, balance.ToString(CultureInfo.InvariantCulture));
		Debug.Log("billing: " + currencyId + " balance " + balance);
	}

	public static void initiatePurchase(PurchasableItem item, string developerPayload)
	{
		Debug.Log("billing: purchase of " + item.Id + " not completed (unpaid)");
	}

	public static void restoreTransactions()
	{
		Debug.Log("billing: restore, nothing to restore");
	}
}
