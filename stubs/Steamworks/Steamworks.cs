// Stand-in for Steamworks.NET (the Steam client): the user's id, the game language, stats, achievements and
// leaderboards kept in memory and readable; CallResult answers come through the player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
	public struct CSteamID
	{
		public ulong m_SteamID;
		public CSteamID(ulong id) { m_SteamID = id; }
		public override string ToString() { return m_SteamID.ToString(); }
	}
	public struct SteamAPICall_t { public ulong m_SteamAPICall; }
	public struct SteamLeaderboard_t { public ulong m_SteamLeaderboard; public override string ToString() { return m_SteamLeaderboard.ToString(); } }
	public enum ELeaderboardSortMethod { k_ELeaderboardSortMethodNone, k_ELeaderboardSortMethodAscending, k_ELeaderboardSortMethodDescending }
	public enum ELeaderboardDisplayType { k_ELeaderboardDisplayTypeNone, k_ELeaderboardDisplayTypeNumeric, k_ELeaderboardDisplayTypeTimeSeconds, k_ELeaderboardDisplayTypeTimeMilliSeconds }
	public enum ELeaderboardUploadScoreMethod { k_ELeaderboardUploadScoreMethodNone, k_ELeaderboardUploadScoreMethodKeepBest, k_ELeaderboardUploadScoreMethodForceUpdate }
	public struct LeaderboardFindResult_t
	{
		public const int k_iCallback = 1104;
		public SteamLeaderboard_t m_hSteamLeaderboard;
		public byte m_bLeaderboardFound;
	}

	public static class SteamUser
	{
		public static ulong id = 76561197960287930UL;
		public static CSteamID GetSteamID() { return new CSteamID(id); }
	}

	public static class SteamApps
	{
		public static string language = "english";
		public static string GetCurrentGameLanguage() { return language; }
	}

	public static class SteamUserStats
	{
		public static HashSet<string> Achievements = new HashSet<string>();
		public static Dictionary<string, int> Stats = new Dictionary<string, int>();
		public static int StoreCount;
		/// <summary>Leaderboards by name, with the score kept for this user.</summary>
		public static Dictionary<string, int> Leaderboards = new Dictionary<string, int>();
		static List<string> boards = new List<string>();
		static ulong nextCall;
		internal static Dictionary<ulong, object> results = new Dictionary<ulong, object>();

		public static void Reset() { Achievements.Clear(); Stats.Clear(); StoreCount = 0; Leaderboards.Clear(); boards.Clear(); results.Clear(); }

		/// <summary>
		/// Unlike Steamworks, where this returns false until the user's stats have been received or
		/// when the name is not a defined achievement, this stub accepts any name and always
		/// returns true.
		/// </summary>
		public static bool SetAchievement(string name) { Achievements.Add(name); return true; }
		public static bool SetStat(string name, int value) { Stats[name] = value; return true; }
		public static bool StoreStats() { StoreCount++; return true; }

		/// <summary>
		/// The sort and display arguments are ignored. Steamworks applies them when it creates a
		/// board.
		/// </summary>
		public static SteamAPICall_t FindOrCreateLeaderboard(string name, ELeaderboardSortMethod sort, ELeaderboardDisplayType display)
		{
			if (!boards.Contains(name)) { boards.Add(name); Leaderboards[name] = 0; }
			ulong call = ++nextCall;
			results[call] = new LeaderboardFindResult_t { m_hSteamLeaderboard = new SteamLeaderboard_t { m_SteamLeaderboard = (ulong)boards.IndexOf(name) + 1 }, m_bLeaderboardFound = 1 };
			return new SteamAPICall_t { m_SteamAPICall = call };
		}

		public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t board, ELeaderboardUploadScoreMethod method, int score, int[] details, int count)
		{
			string name = boards[(int)board.m_SteamLeaderboard - 1];
			if (method != ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest || score > Leaderboards[name]) Leaderboards[name] = score;
			// This handle gets no stored result, so a CallResult set on it reports an I/O failure,
			// whereas Steamworks answers an upload with a result struct. The details and count
			// arguments are dropped.
			return new SteamAPICall_t { m_SteamAPICall = ++nextCall };
		}
	}

	public class CallResult<T>
	{
		public delegate void APIDispatchDelegate(T param, bool bIOFailure);
		APIDispatchDelegate func;
		public static CallResult<T> Create(APIDispatchDelegate func = null) { return new CallResult<T> { func = func }; }
		public void Set(SteamAPICall_t handle, APIDispatchDelegate func = null)
		{
			if (func != null) this.func = func;
			PlayerLoop.AddTicker(() =>
			{
				object r;
				bool found = SteamUserStats.results.TryGetValue(handle.m_SteamAPICall, out r);
				if (this.func != null) this.func(found ? (T)r : default(T), !found);
				return false;
			});
		}
	}
}
