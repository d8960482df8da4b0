using UnityEngine;

/// <summary>
/// Base of a scene's controller: Start runs ImpStart, Update runs ImpUpdate, and the back key (a
/// phone's back button) runs OnBackClick.
/// </summary>
public abstract class EScene : MonoBehaviour {

	void Start()
	{
		ImpStart();
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackClick();
		}
		ImpUpdate();
	}

	public abstract void ImpStart();

	public abstract void ImpUpdate();

	public abstract void OnBackClick();
}
