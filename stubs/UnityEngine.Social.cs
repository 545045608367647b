// Stand-in for Unity's social API. The sign-in service is not rebuilt: Authenticate signs in as
// "Player", unless a test sets LocalUser.refuse.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		Texture2D image { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IScore
	{
		long value { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
		void ReportScore(long score, string board, Action<bool> callback);
	}

	/// <summary>
	/// The signed-in player, or nobody.
	/// </summary>
	public class LocalUser : ILocalUser
	{
		public static bool refuse = false;

		internal bool mAuthenticated = false;

		public bool authenticated { get { return mAuthenticated; } }
		public string userName { get { return authenticated ? "Player" : string.Empty; } }
		public Texture2D image { get { return null; } }

		public void Authenticate(Action<bool> callback)
		{
			mAuthenticated = !refuse;
			Debug.Log("Authenticate: " + authenticated);
			callback(authenticated);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// Active starts null in this stub, so every member below throws until a platform is
		/// assigned, whereas Unity supplies a default platform.
		/// </summary>
		public static SocialPlatforms.ISocialPlatform Active;

		public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}
	}
}
