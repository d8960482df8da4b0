/*
 * Sends pause and resume events to GameEventer, and resuming also hides this panel's game object.
 */
using UnityEngine;

public class PausePanelController : MonoBehaviour {


	public void PauseOn(){
		GameEventer.Instance.HandleEvent(GameEventer.GameEvent.PAUSE);
	}

	public void PauseOff(){
		GameEventer.Instance.HandleEvent(GameEventer.GameEvent.RESUME);
		this.gameObject.SetActive (false);
	}

}
