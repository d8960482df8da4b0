using UnityEngine;

/// <summary>
/// Signs in to the game services through the SocialController on the same object and shows the
/// leaderboard; one copy is kept across scenes.
/// </summary>
public class SocialManager : MonoBehaviour {

	public static SocialManager Instance;

	public string Android_lead_ID;

	SocialController controller;
	bool authenticated;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
			controller = GetComponent<SocialController>();
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void Start()
	{
		controller.Autenticate();
	}

	public void Aut(bool success)
	{
		authenticated = success;
	}

	/// <summary>
	/// Shows the board when signed in, else signs in again.
	/// </summary>
	public void ShowLeaderBoard()
	{
		if (authenticated)
		{
			controller.ShowLeaderBoard();
		}
		else
		{
			controller.Autenticate();
		}
	}
}
