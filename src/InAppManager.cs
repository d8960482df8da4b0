using UnityEngine;

/// <summary>
/// Starts the store; one copy is kept across scenes. A new player is given 5 lives once.
/// </summary>
public class InAppManager : MonoBehaviour {

	public static InAppManager Instance;

	public bool unibillSucces;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void Start()
	{
		Unibiller.onBillerReady += OnBillerReady;
		Unibiller.Initialise();
	}

	void OnBillerReady(UnibillState state)
	{
		if (state == UnibillState.SUCCESS)
		{
			unibillSucces = true;
			if (!PlayerPrefs.HasKey("firstLives"))
			{
				Unibiller.CreditBalance("live", 5);
				PlayerPrefs.SetInt("firstLives", 1);
				PlayerPrefs.Save();
			}
		}
	}
}
