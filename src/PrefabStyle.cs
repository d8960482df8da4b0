using UnityEngine;

/// <summary>
/// Turns on the object in stylesObjects whose index equals the current style, so a prefab can hold
/// one variant per style.
/// </summary>
public class PrefabStyle : MonoBehaviour {

    public GameObject[] stylesObjects;

	void Start () {
        int currentStyle = Styler.Instance.CurrentStyle;
        // An index past the array's end activates nothing.
        if (currentStyle < stylesObjects.Length && stylesObjects.Length!=0)
            stylesObjects[currentStyle].SetActive(true);
    }
	
}
