// Stand-in for the sign-in, achievements and leaderboards services (PlayGameServices, Social):
// nobody is signed in here, so asking to sign in leaves it so and nothing is sent.
using System;
using UnityEngine;

public static class PlayGameServices
{
	public static bool isSignedIn() { return false; }
	public static void authenticate() { Engine.Print("sign-in: nobody can sign in here"); }
	public static void showAchievements() { }
	public static void showLeaderboards() { }
	public static void submitScore(string leaderboardId, long score) { }
	public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser { bool authenticated { get; } }
}

namespace UnityEngine
{
	public static class Social
	{
		class Nobody : SocialPlatforms.ILocalUser { public bool authenticated { get { return false; } } }
		public static SocialPlatforms.ILocalUser localUser { get; } = new Nobody();
		public static void ReportScore(long score, string board, Action<bool> callback) { callback?.Invoke(false); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback?.Invoke(false); }
	}
}
