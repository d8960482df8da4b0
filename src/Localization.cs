using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's texts from Resources/localization.txt: a key, a tab, the English text.
/// </summary>
public static class Localization {

	static Dictionary<string, string> texts;

	public static string getText(string key)
	{
		if (texts == null)
		{
			texts = new Dictionary<string, string>();
			foreach (List<string> row in new CSVReader("localization").data)
			{
				if (row.Count > 1)
				{
					texts[row[0]] = row[1];
				}
			}
		}
		return texts[key];
	}
}
