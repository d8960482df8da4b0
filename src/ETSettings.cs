using UnityEngine;

/// <summary>
/// Lazily created singleton over the player's progress, kept in PlayerPrefs: which levels
/// (one-based) are completed, and which difficulties that unlocks.
/// </summary>
public class ETSettings {

	private static ETSettings _instance;

	public static ETSettings Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ETSettings();
			}
			return _instance;
		}
	}

	public bool IsLevelCompleted(int level)
	{
		return PlayerPrefs.GetInt("level_" + level) == 1;
	}

	public void SetLevelCompleted(int level)
	{
		PlayerPrefs.SetInt("level_" + level, 1);
		PlayerPrefs.Save();
	}

	public int completedLevels
	{
		get { return CountCompleted(1, LevelDataSource.levels.Count); }
	}

	/// <summary>
	/// Once every EASY level is completed.
	/// </summary>
	public bool normalLevelsEnable
	{
		get { return CountCompleted(1, LevelDataSource.LEVELS_IN_DIFFICULT) == LevelDataSource.LEVELS_IN_DIFFICULT; }
	}

	/// <summary>
	/// Once every NORMAL level is completed.
	/// </summary>
	public bool hardLevelsEnable
	{
		get { return CountCompleted(LevelDataSource.LEVELS_IN_DIFFICULT + 1, 2 * LevelDataSource.LEVELS_IN_DIFFICULT) == LevelDataSource.LEVELS_IN_DIFFICULT; }
	}

	int CountCompleted(int first, int last)
	{
		int count = 0;
		for (int level = first; level <= last; level++)
		{
			if (IsLevelCompleted(level))
			{
				count++;
			}
		}
		return count;
	}
}
