/*
 * Exercises the option panel, the game-over buttons, sharing, leaderboard sign-in and the debug
 * keys through clicks and key presses. Results are read from Time.timeScale, the UICamera event
 * mask, PlayerPrefs, console output and the recorded AndroidJavaObject calls. Logged and
 * AssertShared search those recorded calls. The share check follows one Intent object from
 * setAction through putExtra and setType to createChooser and startActivity.
 */
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {
	/// <summary>
	/// The mask has only the OptionLayer bit set; while the panel is open, the camera sends events
	/// only to that layer.
	/// </summary>
	static int OptionMask = 1 << LayerMask.NameToLayer("OptionLayer");

	static UICamera Events () {
		return Find("Camera").GetComponent<UICamera>();
	}

	static bool Logged (string eventName) {
		return AndroidJavaObject.calls.Exists(c => c.method == "logEvent" && (string)c.args[0] == eventName);
	}

	[Fact]
	public void OptionPausesAndTakesEveryTap () {
		Run("click Option");
		Assert.True(Find("OptionPanel").activeSelf);
		Assert.Equal(OptionMask, Events().eventReceiverMask);
		Assert.Equal(0, Time.timeScale);
		AudioSource click = Find("Option").GetComponent<AudioSource>();
		// A volume of -1 marks the click sound as unplayed, because any later play would overwrite
		// it.
		click.lastVolume = -1;
		// With the panel open, neither the Option button, a field tap nor a second of waiting
		// plays a click, starts the run or restarts time.
		Run("click Option", "tap 540 300", "wait 1");
		Assert.Equal(-1, click.lastVolume);
		Assert.Equal(0, PlayerPrefs.GetInt("IS_STARTING"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ResumeRunsTimeAgainButNotAfterGameOver () {
		Run("click Option", "click Resume");
		Assert.Null(Find("OptionPanel"));
		Assert.Equal(1, Time.timeScale);
		Run("tap 540 300");
		Assert.Equal(1, PlayerPrefs.GetInt("IS_STARTING"));
		// After game over, Resume leaves time stopped and the mask on the game-over layers.
		GameOver();
		Run("click Option", "click Resume");
		Assert.Equal(0xb00, Events().eventReceiverMask); // GameLayer, UILayer and GameOverLayer
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void SoundTogglesInTheSystemLanguage () {
		Application.systemLanguage = SystemLanguage.Japanese;
		Host.Start(dataPath);
		Run("click Option", "wait 0.1");
		// The sound label reads on or off in the system language and flips as SOUND goes between 1
		// and 0.
		Assert.Equal("サウンド: オープン", Label("Sound"));
		Run("click Sound");
		Assert.Equal(0, PlayerPrefs.GetFloat("SOUND"));
		Assert.Equal("サウンド: オフ", Label("Sound"));
		Run("click Sound");
		Assert.Equal(1, PlayerPrefs.GetFloat("SOUND"));
		Assert.Equal("サウンド: オープン", Label("Sound"));
	}

	[Fact]
	public void RetryLoadsTheSceneAnewAndHidesTheBanner () {
		Run("tap 540 1200");
		MoveShipAway();
		// The hit makes the best score 1. Retry then resets the score to 0 but keeps the best,
		// hides and destroys the banner, and brings back the start screen.
		Hit(Find("Enemy1(Clone)"));
		// The ship is put back on the field so that the enemy placed on it collides.
		Find("Player1").transform.localPosition = new Vector3(0, -700, 0);
		PutEnemyOnShip();
		Run("wait 0.5", "click Retry", "wait 0.1");
		Assert.Contains(" hidden", output.ToString());
		Assert.Contains(" destroyed", output.ToString());
		Assert.Equal("0", Text("ScoreLabel"));
		Assert.Equal("1", Text("BestLabel"));
		Assert.Equal("TAP TO START", Text("InfoLabel"));
		Assert.Null(Find("GameOverPanel"));
	}

	void AssertShared (string text) {
		var calls = AndroidJavaObject.calls;
		var action = calls.Find(c => c.method == "setAction");
		AndroidJavaObject intent = action.target;
		// The intent must be a send action that carries the screenshot's file URI, the image/png
		// type and the given text.
		Assert.Equal("android.content.Intent.ACTION_SEND", action.args[0]);
		Assert.Contains(calls, c => c.target == intent && c.method == "putExtra" && (string)c.args[0] == "android.content.Intent.EXTRA_STREAM"
			&& c.args[1].ToString() == "android.net.Uri.parse(file://" + dataPath + "/Screenshot.png)");
		Assert.Contains(calls, c => c.target == intent && c.method == "setType" && (string)c.args[0] == "image/png");
		Assert.Contains(calls, c => c.target == intent && c.method == "putExtra" && (string)c.args[0] == "android.content.Intent.EXTRA_TEXT" && (string)c.args[1] == text);
		var chooser = calls.Find(c => c.method == "createChooser");
		// Assert.Same checks that the chooser wraps the very intent built above.
		Assert.Same(intent, chooser.args[0]);
		Assert.Equal(LocalizationPlugin.getAppName(), chooser.args[1]);
		var start = calls.Find(c => c.method == "startActivity");
		Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity", start.target.className);
		Assert.StartsWith("android.content.Intent.createChooser(", start.args[0].ToString());
	}

	[Fact]
	public void ShareSendsTheScreenshotAndText () {
		Run("click Option", "click Share");
		AssertShared(LocalizationPlugin.getShareString(LocalizationPlugin.SocialPlatform.Others));
	}

	[Fact]
	public void ShareScoreSendsTheStoredScore () {
		GameOver();
		// SCORE is set after game over, so the shared number must come from the stored pref.
		PlayerPrefs.SetInt("SCORE", 7);
		Run("click ShareScore");
		AssertShared(LocalizationPlugin.getShareScoreString(7, LocalizationPlugin.SocialPlatform.Others));
	}

	[Fact]
	public void RanklistShowsTheBoardSigningInFirst () {
		GameOver();
		Run("click Ranklist");
		// When signed in, the board is shown with the best score from the label.
		Assert.Contains("Leaderboard LEADERBOARD_ID_PLACEHOLDER: best score " + Text("BestLabel"), output.ToString());
		PlayGamesPlatform.Instance.SignOut();
		output.GetStringBuilder().Clear();
		Run("click Ranklist");
		// When signed out, authentication runs first and the board follows it.
		Assert.Matches("Authentication successful\\s+Leaderboard ", output.ToString());
		PlayGamesPlatform.Instance.SignOut();
		// If sign-in is declined, the board is not shown.
		PlayGamesPlatform.declineSignIn = true;
		output.GetStringBuilder().Clear();
		Run("click Ranklist");
		Assert.Contains("Authentication failed", output.ToString());
		Assert.DoesNotContain("Leaderboard LEADERBOARD", output.ToString());
	}

	[Fact]
	public void ReviewAdviceAndMoreReachTheJavaPlugins () {
		Run("click Option", "click Review", "click Advice", "click More");
		var calls = AndroidJavaObject.calls;
		Assert.Contains(calls, c => c.method == "review" && c.target.className.EndsWith(".review.ReviewPlugin"));
		Assert.Contains(calls, c => c.method == "more" && c.target.className.EndsWith(".more.MorePlugin"));
		var advice = calls.Find(c => c.method == "advice");
		Assert.EndsWith(".advice.AdvicePlugin", advice.target.className);
		// The advice plugin receives the address, the subject and the localized advice text, in
		// that order.
		Assert.Equal(new object[] { "support@mail.example", "Advice", LocalizationPlugin.getAdviceString() }, advice.args);
		Assert.True(Logged("Review") && Logged("Advice") && Logged("More"));
	}

	[Fact]
	public void SocialButtonsClickAtTheSoundVolumeAndLogTheirEvent () {
		GameOver();
		// Half volume is used, so each click must play at the SOUND value rather than at full
		// volume.
		PlayerPrefs.SetFloat("SOUND", 0.5f);
		string[] buttons = { "FacebookScore", "TwitterScore", "SinaWeiboScore", "Option", "Twitter", "SinaWeibo" };
		foreach (string button in buttons) {
			Run("click " + button, "wait 0.02");
			Assert.Equal(0.5f, Find(button).GetComponent<AudioSource>().lastVolume);
		}
		// Option is left out of the event check.
		Assert.All(buttons.Where(b => b != "Option"), b => Assert.True(Logged(b)));
	}

	[Fact]
	public void SignInAtStartStopsAfterThreeDeclinesInARow () {
		PlayGamesPlatform.declineSignIn = true;
		Host.Start(dataPath);
		Host.Start(dataPath);
		// Two declined starts count 2, and one accepted start clears the count.
		Assert.Equal(2, PlayerPrefs.GetInt("LEADERBOARD_FAIL_TIME"));
		PlayGamesPlatform.declineSignIn = false;
		Host.Start(dataPath);
		Assert.Equal(0, PlayerPrefs.GetInt("LEADERBOARD_FAIL_TIME"));
		PlayGamesPlatform.declineSignIn = true;
		for (int i = 0; i < 3; i++) {
			Host.Start(dataPath);
		}
		PlayGamesPlatform.declineSignIn = false;
		output.GetStringBuilder().Clear();
		Host.Start(dataPath);
		// After three declines in a row, the start skips authentication, prints the fail notice
		// and keeps the count at 3; a Ranklist click then clears it.
		Assert.Contains("Fail 3 Times", output.ToString());
		Assert.DoesNotContain("Authentication", output.ToString());
		Assert.Equal(3, PlayerPrefs.GetInt("LEADERBOARD_FAIL_TIME"));
		GameOver();
		Run("click Ranklist");
		Assert.Equal(0, PlayerPrefs.GetInt("LEADERBOARD_FAIL_TIME"));
	}

	[Fact]
	public void KeysTakeAScreenshotAndPause () {
		Run("key J");
		// J saves one screenshot with a timestamp-shaped name, and each P press toggles timeScale
		// between 0 and 1.
		Assert.Single(Directory.GetFiles(dataPath, "????-??-?? ??-??-??.???.png"));
		Run("key P");
		Assert.Equal(0, Time.timeScale);
		Run("key P");
		Assert.Equal(1, Time.timeScale);
	}
}
