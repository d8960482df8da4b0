/*
 * Sets up one level button. It shows the level number and a full or empty star, depending on
 * whether ETSettings marks the level completed. It hides itself when levelIndex, counted from 1,
 * falls outside the loaded level list.
 */
using UnityEngine;
using UnityEngine.UI;

public class Levels : MonoBehaviour {
	public GameObject levelStarEmpty;
	public GameObject levelStarFull;
	
	public int levelIndex = 1;
	
	private Text numberLevel;
	
	// Use this for initialization
	void Start () {
		numberLevel = GetComponentInChildren<Text>();
		if (numberLevel != null)
		{
			numberLevel.text = levelIndex.ToString();
		}
		
		if (ETSettings.Instance.IsLevelCompleted(levelIndex))
		{
			levelStarFull.SetActive(true);
		}
		else
		{
			levelStarEmpty.SetActive(true);
		}
		
		LevelDataSource.InitStages();
		
		if (levelIndex - 1 < LevelDataSource.levels.Count && 
            levelIndex - 1 >= 0)
		{
        }
        else
		{
			gameObject.SetActive(false);
		}	
	}
}
