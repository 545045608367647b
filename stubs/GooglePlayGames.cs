// Stand-in for the Google Play Games plug-in. Sign-in is the local user of UnityEngine.Social's
// stand-in; a board keeps the best score reported to it, and LoadScores answers with it.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	/// <summary>
	/// The platform that Activate makes Social.Active.
	/// </summary>
	public class PlayGamesPlatform : ISocialPlatform
	{
		static Dictionary<string, long> s_best = new Dictionary<string, long>();

		public static bool DebugLogEnabled;
		static PlayGamesPlatform s_instance = null;

		public static PlayGamesPlatform Instance { get { return s_instance; } }

		LocalUser mUser = new LocalUser();

		public ILocalUser localUser { get { return mUser; } }

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			s_instance = new PlayGamesPlatform();
		}

		public static void Activate()
		{
			Social.Active = Instance;
		}

		public void SignOut()
		{
			mUser.mAuthenticated = false;
			Debug.Log("SignOut");
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("ShowAchievementsUI");
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("ShowLeaderboardUI");
		}

		/// <summary>
		/// Keeps only each board's highest score, in memory, and calls back true at once; the
		/// plug-in sends the score to Play Games.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!s_best.TryGetValue(board, out best) || score > best)
				s_best[board] = score;
			callback(true);
		}

		/// <summary>
		/// Gives at most one score, the kept best, ignoring start, row count, collection and span;
		/// the plug-in loads leaderboard rows from Play Games.
		/// </summary>
		public void LoadScores(string board, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
		{
			var data = new LeaderboardScoreData();
			long best;
			if (s_best.TryGetValue(board, out best))
				data.Scores = new IScore[] { new Score(best) };
			callback(data);
		}

		class Score : IScore
		{
			long mValue;

			public long value { get { return mValue; } }

			public Score(long value)
			{
				mValue = value;
			}
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder EnableSavedGames()
			{
				return this;
			}

			public Builder WithInvitationDelegate(InvitationReceivedDelegate invitationDelegate)
			{
				return this;
			}

			public Builder WithMatchDelegate(MatchDelegate matchDelegate)
			{
				return this;
			}

			public Builder RequireGooglePlus()
			{
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}

	public enum LeaderboardStart
	{
		PlayerCentered,
	}

	public enum LeaderboardCollection
	{
		Public,
	}

	public enum LeaderboardTimeSpan
	{
		AllTime,
	}

	public class LeaderboardScoreData
	{
		public IScore[] Scores = new IScore[0];

		public bool Valid { get { return true; } }
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);

	public class Invitation
	{
	}

	public class TurnBasedMatch
	{
	}
}
