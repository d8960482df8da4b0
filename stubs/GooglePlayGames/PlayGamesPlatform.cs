// Stand-in for the Google Play Games plug-in (sign-in and game services): the local user signs in
// at once as an offline local player; scores and achievements are kept in memory and shown in the
// log; every callback gets true. Also the plug-in's types the game's sources name: AppStateClient,
// Invitation and Misc.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		Dictionary<string, long> bestScores = new Dictionary<string, long>();
		Dictionary<string, double> achievements = new Dictionary<string, double>();
		LocalUser user = new LocalUser();

		public static void Activate()
		{
			Social.Active = new PlayGamesPlatform();
			Debug.Log("game services: active");
		}

		public ILocalUser localUser
		{
			get { return user; }
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!bestScores.ContainsKey(board) || score > bestScores[board])
			{
				bestScores[board] = score;
			}
			Debug.Log("game services: score " + score + " on " + board);
			callback(true);
		}

		/// <summary>
		/// Progress 100 unlocks; the kept progress never goes down.
		/// </summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			SetProgress(achievementID, Math.Max(Progress(achievementID), progress));
			callback(true);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			SetProgress(achievementID, Math.Min(100, Progress(achievementID) + steps));
			callback(true);
		}

		double Progress(string achievementID)
		{
			return achievements.ContainsKey(achievementID) ? achievements[achievementID] : 0;
		}

		void SetProgress(string achievementID, double progress)
		{
			achievements[achievementID] = progress;
			Debug.Log("game services: achievement " + achievementID + " at " + progress + (progress >= 100 ? ", unlocked" : ""));
		}

		public void ShowLeaderboardUI(string board)
		{
			Debug.Log("game services: leaderboard " + board + ", best " + (bestScores.ContainsKey(board) ? bestScores[board] : 0));
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("game services: achievements " + string.Join(", ", achievements.Select(pair => pair.Key + " " + pair.Value)));
		}

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Debug.Log("game services: signed in as an offline local player");
				callback(true);
			}
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public interface AppStateClient
	{
		void LoadState(int slot, OnStateLoadedListener listener);

		void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}
}

namespace GooglePlayGames.OurUtils
{
	public static class Misc
	{
		public static T CheckNotNull<T>(T value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			return value;
		}
	}
}
