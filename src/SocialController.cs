using UnityEngine;

/// <summary>
/// Contract for a social back end: sign-in, score reporting, local highscore, leaderboard and
/// achievement screens, achievement progress.
/// </summary>
public interface SocialController {

	bool Autenticate ();

	bool ReportScore(int score);

	void ShowLeaderBoard();

    int GetHigscore();

    void ShowAchievmentsUI();

    void UnlockAchievment(string achivId);

    void RevealAchievment(string achivId);

    void IncrementAchievment(string achivId, int progress);

   
}
