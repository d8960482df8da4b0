/*
 * Adapts the social interface to the Play Games platform through Unity's Social API. Start
 * activates the platform, and later calls rely on that because some of them cast Social.Active to
 * PlayGamesPlatform. The highscore is kept locally in PlayerPrefs under "highscore", while scores
 * and achievement progress also go to the service. The leaderboard id comes from the SocialManager
 * singleton, and every achievement callback is empty.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
public class PlayCenterServise : MonoBehaviour, SocialController {

    private bool init = false;
    private int highscore = 0;

    void Start()
    {
		if (!init) {

			PlayGamesPlatform.Activate ();
            init = true;
        }
    }

     /// <summary>
     /// Returns only what the callback set before Authenticate returned; SocialManager.Aut gets the
     /// real result whenever the callback runs.
     /// </summary>
     public bool Autenticate()
    {
        bool achiv = false;
        Social.localUser.Authenticate((bool succ)=>
        { 
            SocialManager.Instance.Aut(succ);
            achiv = succ;
        });
        
        return achiv;
    }


    /// <summary>
    /// The return value is only what the leaderboard callback set before ReportScore returned.
    /// </summary>
    public bool ReportScore(int score)
    {
        // GetInt yields 0 when the key is absent, so the first positive score is always stored.
        highscore = PlayerPrefs.GetInt("highscore");
        if(score > highscore)
        {
            PlayerPrefs.SetInt("highscore", score);
        }
        bool rep = false;
        Social.ReportScore(score, SocialManager.Instance.Android_lead_ID, delegate(bool success)
        {
            rep = success;
        });
        return rep;
    }

    public int GetHigscore()
    {
        return PlayerPrefs.GetInt("highscore");
    }


    public void ShowLeaderBoard()
    {
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(SocialManager.Instance.Android_lead_ID);
       
    }
    public void ShowAchievmentsUI()
    {
        Social.ShowAchievementsUI();
    }

    public void UnlockAchievment(string achivId)
    {
        // Progress 100.0 marks the achievement as fully completed.
        Social.ReportProgress(achivId, 100.0, delegate(bool success) {    });
    }

    public void RevealAchievment(string achivId)
    {
        // Reports progress 0, leaving no completion.
        Social.ReportProgress(achivId, 0, delegate(bool success) {   });
    }

    public void IncrementAchievment(string achivId, int progress)
    {
        ((PlayGamesPlatform)Social.Active).IncrementAchievement(achivId, progress, delegate(bool success) {   });
    }
}
