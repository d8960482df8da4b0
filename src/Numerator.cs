/*
 * Shows the one-based current level number on this object's TextMesh at start.
 */
using UnityEngine;

public class Numerator : MonoBehaviour {

    TextMesh numStr;

	// Use this for initialization
	void Start () {
        numStr = GetComponent<TextMesh>();
        numStr.text = (LevelDataSource.currentLevel + 1).ToString();
	}
}
