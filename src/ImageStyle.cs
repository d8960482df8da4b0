/*
 * Tints its game object once on start with the shared Styler background color, through a UI Image
 * when isUI is set and through a SpriteRenderer otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageStyle : MonoBehaviour {

    public bool isUI;
    private Image img; 
    private SpriteRenderer render;

	/// <summary>
	/// The chosen component must be on this same object, since GetComponent is not checked for null
	/// before the color is set.
	/// </summary>
	void Start () {
        if (isUI)
        {
            img = GetComponent<Image>();
            img.color = Styler.Instance.FonColor;
        }
        else
        {
            render = GetComponent<SpriteRenderer>();
            render.color = Styler.Instance.FonColor;
        }
    }
	

	void Update () {
	
	}
}
