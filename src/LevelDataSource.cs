using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The levels from Resources/levels.txt: each level is a block of tab-separated rows, blocks parted
/// by an empty row; row i is grid line y = i. Indices are zero-based.
/// </summary>
public static class LevelDataSource {

	public enum Difficult
	{
		EASY,
		NORMAL,
		HARD
	}

	public const int LEVELS_IN_DIFFICULT = 10;

	public static int currentLevel;

	public static List<float[,]> levels = new List<float[,]>();

	public static Difficult currentDifficult
	{
		get
		{
			if (currentLevel < LEVELS_IN_DIFFICULT)
			{
				return Difficult.EASY;
			}
			if (currentLevel < 2 * LEVELS_IN_DIFFICULT)
			{
				return Difficult.NORMAL;
			}
			return Difficult.HARD;
		}
	}

	/// <summary>
	/// Loads the levels once; later calls keep them.
	/// </summary>
	public static void InitStages()
	{
		if (levels.Count != 0)
		{
			return;
		}

		List<List<string>> block = new List<List<string>>();
		foreach (List<string> row in new CSVReader("levels").data)
		{
			if (row.Count == 1 && row[0] == "")
			{
				AddLevel(block);
				block.Clear();
			}
			else
			{
				block.Add(row);
			}
		}
		AddLevel(block);
	}

	static void AddLevel(List<List<string>> block)
	{
		if (block.Count == 0)
		{
			return;
		}

		float[,] level = new float[block.Count, block[0].Count];
		for (int i = 0; i < block.Count; i++)
		{
			for (int j = 0; j < block[0].Count; j++)
			{
				level[i, j] = float.Parse(block[i][j], CultureInfo.InvariantCulture);
			}
		}
		levels.Add(level);
	}

	public static float[,] GetLevel(int index)
	{
		InitStages();
		return levels[index];
	}
}
