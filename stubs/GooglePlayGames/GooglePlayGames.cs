// Stand-in for the Google Play Games plug-in, a sign-in and leaderboard service that is not rebuilt
// here: the player signs in unless declineSignIn is set, and each board keeps its best score.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static bool DebugLogEnabled;
		// Only tests set it: the player declines every sign-in.
		public static bool declineSignIn;
		public static PlayGamesPlatform Instance;
		private bool authenticated;
		private Dictionary<string, long> best = new Dictionary<string, long>();

		public static PlayGamesPlatform Activate () {
			if (Instance == null) {
				Instance = new PlayGamesPlatform();
			}
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate (Action<bool> callback) {
			authenticated = !declineSignIn;
			callback(authenticated);
		}

		public bool IsAuthenticated () {
			return authenticated;
		}

		public void SignOut () {
			authenticated = false;
		}

		public void ReportScore (long score, string board, Action<bool> callback) {
			if (authenticated && score > best.GetValueOrDefault(board)) {
				best[board] = score;
			}
			callback(authenticated);
		}

		public void ShowLeaderboardUI (string board) {
			Debug.Log("Leaderboard " + board + ": best score " + best.GetValueOrDefault(board));
		}
	}
}

// Declarations only, for IClientImpl and PlayerStats.cs; nothing calls them.
namespace GooglePlayGames.BasicApi {

	public class PlayGamesClientConfiguration {
	}

	public enum Gravity {
	}

	public enum CommonStatusCodes {
	}

	public class PlayerStats {
	}
}

namespace GooglePlayGames.Native.PInvoke {

	public class TokenClient {
	}

	public class PlatformConfiguration {
	}
}

namespace Com.Google.Android.Gms.Common.Api {

	public interface PendingResult<R> {
	}

	public class GoogleApiClient {
	}

	public class Status {
	}
}

namespace Com.Google.Android.Gms.Games.Stats {

	public class Stats_LoadPlayerStatsResultObject {
	}
}
