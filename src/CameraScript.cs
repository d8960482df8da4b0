using UnityEngine;

public class CameraScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}



	public void AnimExitComplete()
	{
		// The scene must be named exactly "Results Scene" and be included in the build.
		Application.LoadLevel ("Results Scene");
	}

}
