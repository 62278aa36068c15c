// Stand-in for the Unity engine's social API (UnityEngine.Social, UnityEngine.SocialPlatforms):
// every call is handed on to Social.Active.
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// Until another platform is activated, nobody is signed in.
		/// </summary>
		public static ISocialPlatform Active { get; set; } = new NoPlatform();

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static ILeaderboard CreateLeaderboard()
		{
			return Active.CreateLeaderboard();
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			Active.LoadScores(leaderboardID, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void LoadScores(string leaderboardID, Action<IScore[]> callback);
		ILeaderboard CreateLeaderboard();
	}

	/// <summary>
	/// Unity's ILocalUser also has friends, age flags and other Authenticate overloads; this stub
	/// keeps only these three members.
	/// </summary>
	public interface ILocalUser
	{
		bool authenticated { get; }
		string id { get; }
		void Authenticate(Action<bool> callback);
	}

	/// <summary>
	/// Unity's ILeaderboard also carries filters, loaded scores and its own LoadScores; this stub
	/// keeps only id.
	/// </summary>
	public interface ILeaderboard
	{
		string id { get; set; }
	}

	public interface IScore
	{
		string userID { get; }
		string formattedValue { get; }
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class Leaderboard : ILeaderboard
	{
		public string id { get; set; }
	}

	public class Score : IScore
	{
		public string userID { get; set; }
		public string formattedValue { get; set; }
	}

	/// <summary>
	/// The platform before any other is activated: nobody signed in, and every call fails.
	/// </summary>
	class NoPlatform : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return false; } }
		public string id { get { return string.Empty; } }

		public void Authenticate(Action<bool> callback)
		{
			callback(false);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			callback(false);
		}

		public void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			callback(new IScore[0]);
		}

		public ILeaderboard CreateLeaderboard()
		{
			return new Leaderboard();
		}
	}
}
