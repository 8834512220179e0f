/*
 * Calls the analytics, alert and runner-button scripts directly, outside the scene flow, and
 * checks the recorded AndroidJavaObject calls or the objects those scripts change. The runner test
 * clicks buttons under bare panels. The ground test builds a RowScript row by hand from two tiles
 * 2048 apart, each with hidden Block and ScoreTrigger children, then steps the engine and checks
 * how the tiles move and change.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PluginTests : SceneTest {
	[Fact]
	public void AnalyticsReachTheAgentWithTheActivityAndKey () {
		// The calls are cleared because the base constructor's Host.Start has already recorded
		// some.
		AndroidJavaObject.calls.Clear();
		FlurryPlugin.startSession();
		FlurryPlugin.logEvent("Event");
		FlurryPlugin.endSession();
		var calls = AndroidJavaObject.calls.FindAll(c => c.target.className == "com.flurry.android.FlurryAgent");
		Assert.Equal(new[] { "onStartSession", "logEvent", "onEndSession" }, calls.ConvertAll(c => c.method));
		// Arguments are compared as strings because the activity is an object whose string form
		// names currentActivity.
		Assert.Equal(new object[] { "com.unity3d.player.UnityPlayer.currentActivity", FlurryPlugin.API_KEY }, calls[0].args.Select(a => a.ToString()));
		Assert.Equal(new object[] { "Event" }, calls[1].args);
		Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity", calls[2].args[0].ToString());
	}

	[Theory]
	[InlineData(RuntimePlatform.OSXEditor)]
	[InlineData(RuntimePlatform.WindowsEditor)]
	public void AnalyticsStayOffTheBridgeInTheEditor (RuntimePlatform platform) {
		// On the editor platforms, no analytics call reaches the Java bridge.
		Application.platform = platform;
		AndroidJavaObject.calls.Clear();
		FlurryPlugin.startSession();
		FlurryPlugin.logEvent("Event");
		FlurryPlugin.endSession();
		Assert.Empty(AndroidJavaObject.calls);
	}

	[Fact]
	public void AlertPassesTitleMessageAndButton () {
		AndroidJavaObject.calls.Clear();
		AlertPlugin.alert("Title", "Message", "OK");
		var call = Assert.Single(AndroidJavaObject.calls);
		Assert.EndsWith(".alert.AlertPlugin", call.target.className);
		Assert.Equal("alert", call.method);
		Assert.Equal(new object[] { "Title", "Message", "OK" }, call.args);
	}

	static T Button<T> (GameObject panel) where T : MonoBehaviour {
		GameObject button = new GameObject("Button");
		// The button sits under the panel, so its click can hide that panel.
		button.transform.parent = panel.transform;
		button.AddComponent<AudioSource>();
		return button.AddComponent<T>();
	}

	[Fact]
	public void RunnerButtonsHideTheirPanel () {
		GameObject panel = new GameObject("Panel"), row1 = new GameObject("row1");
		row1.SetActive(false);
		Button<OneRunnerScript>(panel).row1 = row1;
		// The click shows row1, hides the panel and stores a player count of 1.
		panel.transform.GetChild(0).gameObject.SendMessage("OnClick");
		Assert.True(row1.activeSelf);
		Assert.False(panel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("PLAYER_COUNT"));
		PlayerPrefs.SetInt("PLAYER_COUNT", 3);
		panel = new GameObject("Panel");
		// The three-runner button stores 3 and likewise hides its panel.
		Button<ThreeRunnersScript>(panel).gameObject.SendMessage("OnClick");
		Assert.False(panel.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("PLAYER_COUNT"));
	}

	static GameObject Ground (GameObject row, float x) {
		GameObject ground = new GameObject("Ground");
		ground.transform.parent = row.transform;
		ground.transform.localPosition = new Vector3(x, 0, 0);
		foreach (string name in new[] { "Block", "ScoreTrigger" }) {
			GameObject child = new GameObject(name);
			child.transform.parent = ground.transform;
			// Both children start hidden, so the leapfrog can be seen turning them on.
			child.SetActive(false);
		}
		return ground;
	}

	[Fact]
	public void GroundTilesScrollLeftAndLeapfrogWithANewBlock () {
		GameObject row = new GameObject("Row");
		RowScript script = row.AddComponent<RowScript>();
		GameObject ground1 = script.ground1 = Ground(row, 0), ground2 = script.ground2 = Ground(row, 2048);
		Engine.Step();
		// One step moves a tile 20 units left.
		Assert.Equal(-20, ground1.transform.localPosition.x, 3);
		PlayerPrefs.SetInt("IS_GAME_OVER", 1);
		Engine.Step();
		// While IS_GAME_OVER is 1, the tiles keep scrolling: ground2 also moves 20 units.
		Assert.Equal(2028, ground2.transform.localPosition.x, 3);
		PlayerPrefs.SetInt("IS_GAME_OVER", 0);
		Engine.Step(1.7f);
		// Once ground1 has scrolled off, it jumps to 2048 units right of ground2 with a new block,
		// scaled 1–5 by 3–7, at x within ±700 and its trigger above it at y 324.
		Assert.Equal(ground2.transform.localPosition.x + 2048, ground1.transform.localPosition.x, 3);
		Transform block = ground1.transform.Find("Block"), trigger = ground1.transform.Find("ScoreTrigger");
		Assert.True(block.gameObject.activeSelf && trigger.gameObject.activeSelf);
		Assert.InRange(block.localScale.x, 1, 5);
		Assert.InRange(block.localScale.y, 3, 7);
		Assert.InRange(block.localPosition.x, -700, 700);
		Assert.Equal(new Vector3(block.localPosition.x, 324, 1), trigger.localPosition);
	}
}
