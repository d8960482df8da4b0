using UnityEngine;

/// <summary>
/// A button that calls buttonReleased when it is pressed and released.
/// </summary>
public class EButton : MonoBehaviour {

	public delegate void ButtonHandler(EButton button);
	public ButtonHandler buttonReleased;

	void OnMouseUp()
	{
		if (buttonReleased != null)
		{
			buttonReleased(this);
		}
	}
}
