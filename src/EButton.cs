using UnityEngine;

/// <summary>
/// A button that calls buttonReleased when it is pressed and released.
/// </summary>
public class EButton : MonoBehaviour {

	public delegate void ButtonHandler(EButton button);
	public ButtonHandler buttonReleased;

	bool pressed;

	void OnMouseDown()
	{
		pressed = true;
	}

	void OnMouseUp()
	{
		if (pressed && buttonReleased != null)
		{
			buttonReleased(this);
		}
		pressed = false;
	}
}
