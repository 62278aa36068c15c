// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): one local player,
// signed in on Authenticate, with the best score per leaderboard kept in memory. No server.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform m_cInstance;
		Dictionary<string, long> m_dicBest = new Dictionary<string, long>();

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			m_cInstance = new PlayGamesPlatform();
		}

		public static PlayGamesPlatform Activate()
		{
			m_cInstance = m_cInstance ?? new PlayGamesPlatform();
			Social.Active = m_cInstance;
			return m_cInstance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }
		public string id { get { return SystemInfo.deviceUniqueIdentifier; } }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!m_dicBest.TryGetValue(board, out long nBest) || score > nBest)
			{
				m_dicBest[board] = score;
			}
			callback(true);
		}

		public void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			callback(m_dicBest.TryGetValue(leaderboardID, out long nBest) ? new IScore[] { new Score { userID = id, formattedValue = nBest.ToString() } } : new IScore[0]);
		}

		public ILeaderboard CreateLeaderboard()
		{
			return new Leaderboard();
		}

		/// <summary>
		/// Shows the board to the host.
		/// </summary>
		public void ShowLeaderboardUI(string leaderboardId)
		{
			LoadScores(leaderboardId, scores => Engine.Report("leaderboard " + leaderboardId + ": " + (scores.Length > 0 ? scores[0].userID + " " + scores[0].formattedValue : "no scores")));
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	// Imported by LBManager but unused; present only so that the using compiles.
	internal class UsingOnly
	{
	}
}
