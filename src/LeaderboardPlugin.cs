/*
 * Static helpers around the Play Games leaderboard, with a sign-in failure counter in PlayerPrefs.
 * init activates the platform and tries to sign in unless three failures are stored.
 * showLeaderboard signs in first if needed. reportScore posts a score.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class LeaderboardPlugin : MonoBehaviour {
	private static string leaderboardID = GPGSIds.leaderboard_best_score;
    // Use this for initialization
	void Awake(){
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static void init(){
		PlayGamesPlatform.DebugLogEnabled = true;
		// Activate runs before the early return, so Social.Active is the PlayGamesPlatform that
		// showLeaderboard casts to even when init skips sign-in.
		PlayGamesPlatform.Activate();
		
		// Once three failures are counted, init stops trying; a successful sign-in from
		// showLeaderboard resets the counter to 0, while its failures are not counted.
		if(PlayerPrefs.GetInt("LEADERBOARD_FAIL_TIME") >= 3){
			Debug.Log("Fail 3 Times");
			return;
		}

		Social.localUser.Authenticate((bool success)=>{
    		if (success) {
	    		Debug.Log("Authentication successful");
				PlayerPrefs.SetInt("LEADERBOARD_FAIL_TIME", 0);
    		} else {
	    		Debug.Log("Authentication failed");
	    		int n = PlayerPrefs.GetInt("LEADERBOARD_FAIL_TIME");
	    		++n;
				PlayerPrefs.SetInt("LEADERBOARD_FAIL_TIME", n);
    		}
		});
	}
	
	public static void showLeaderboard() {
		var platform = Social.Active as PlayGamesPlatform;

		if(platform.IsAuthenticated()){
			platform.ShowLeaderboardUI(leaderboardID);
		} else {
			Social.localUser.Authenticate((bool success)=>{
	    		if (success) {
					Debug.Log("Authentication successful");
					PlayerPrefs.SetInt("LEADERBOARD_FAIL_TIME", 0);
					platform.ShowLeaderboardUI(leaderboardID);
	    		} else {
		    		Debug.Log("Authentication failed");
	    		}
    		});
		}
	}
	
	
	public static void reportScore(int score) {
		Social.ReportScore(score, leaderboardID, (bool success) => {
		    Debug.Log(success ? "Reported score successfully" : "Failed to report score");
		});
	}	
}
