/*
 * Stand-in for Unity's Social API, acting as a local platform (in place of the Google Play Games
 * sign-in service): the local user signs in at once, reported scores and achievement progress are
 * kept and printed, and the leaderboard and achievement screens print what is kept.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine
{
	public static class Social
	{
		static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static LocalUser localUser { get; private set; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			scores[board] = score;
			Host.Print("Social: score " + score + " reported to " + board);
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements[achievementID] = progress;
			Host.Print("Social: achievement " + achievementID + " at " + progress);
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Host.Print("Social: leaderboards shown: " + string.Join(", ", scores));
		}

		public static void ShowAchievementsUI()
		{
			Host.Print("Social: achievements shown: " + string.Join(", ", achievements));
		}

		internal static void Reset()
		{
			scores.Clear();
			achievements.Clear();
			localUser = new LocalUser();
		}
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class LocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Host.Print("Social: local user signed in");
			callback(true);
		}
	}
}
