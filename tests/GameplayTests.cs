/*
 * Drives the game scene through SceneTest's text commands (tap, drag, click, wait) and direct
 * engine steps, then checks the PlayerPrefs values, object positions, labels, console output and
 * recorded plugin calls that the scene leaves behind. Each test begins from the fresh scene that
 * the base constructor starts; calling Host.Start again inside a test restarts it after prefs or
 * the language have been changed. MoveShipAway and Alone isolate one object so that falling
 * enemies and stray bullets do not disturb a check. Hit fires one ship bullet onto a target and
 * advances exactly one frame.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest {
	/// <summary>
	/// Local rather than world position, so the values line up with the play-area coordinates the
	/// tests assert, such as the ±576 by ±1024 bounds.
	/// </summary>
	static Vector3 At (string name) {
		return Find(name).transform.localPosition;
	}

	// Leaves the boss alone low on the field, so that no other enemy takes its hits.
	static GameObject Alone (GameObject boss) {
		// Only enemies that share the boss's parent are destroyed, so the ship and anything under
		// another parent are left in place.
		foreach (GameObject o in Engine.objects.FindAll(o => o.tag == "Enemy" && o != boss && o.transform.parent == boss.transform.parent)) {
			Object.Destroy(o);
		}
		boss.transform.localPosition = new Vector3(0, -500, -1);
		// Returning the boss lets a freshly found boss be isolated and used in one expression, as
		// with the second boss.
		return boss;
	}

	[Fact]
	public void StartOpensTheSessionSignsInShowsTheBannerAndTheBest () {
		PlayerPrefs.SetInt("BEST_SCORE", 42);
		// The best score is seeded before Start so that the best label can be checked against it.
		Host.Start(dataPath);
		Assert.Contains(AndroidJavaObject.calls, c => c.method == "onStartSession" && c.args[1] == (object)FlurryPlugin.API_KEY);
		Assert.Contains(AndroidJavaObject.calls, c => c.method == "logEvent" && (string)c.args[0] == "StartGame");
		Assert.Contains(AndroidJavaObject.calls, c => c.method == "init" && (string)c.args[3] == "No, Thanks");
		Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
		Assert.Contains("shown at Bottom", output.ToString());
		// SOUND becomes 1 when it is unset; SoundIsSetOnTheFirstRunOnly shows that a stored 0 is
		// kept.
		Assert.Equal(1, PlayerPrefs.GetFloat("SOUND"));
		Assert.Equal("42", Text("BestLabel"));
		// The start screenshot must appear between 0.4 s and 0.6 s, so moving its delay out of
		// that window fails one of the two checks.
		Run("wait 0.4");
		Assert.False(File.Exists(Path.Combine(dataPath, "Screenshot.png")));
		Run("wait 0.2");
		Assert.True(File.Exists(Path.Combine(dataPath, "Screenshot.png")));
	}

	[Fact]
	public void SoundIsSetOnTheFirstRunOnly () {
		PlayerPrefs.SetFloat("SOUND", 0);
		Host.Start(dataPath);
		Assert.Equal(0, PlayerPrefs.GetFloat("SOUND"));
	}

	[Fact]
	public void FirstTapStartsFireAndLevels () {
		// A tap on the field, away from the Option button, starts the run, removes the info label
		// and sets level 1.
		Run("tap 540 1200");
		Assert.Null(Find("InfoLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_NO"));
		GameObject first = Find("Bullet(Clone)");
		float y = first.transform.localPosition.y;
		Run("wait 0.5");
		// The bullet rises 1000 units in 0.5 s, which is 2000 units per second; precision 0 allows
		// rounding.
		Assert.Equal(y + 1000, first.transform.localPosition.y, 0);
		Assert.Equal(2, Count("Bullet(Clone)"));
		Run("wait 0.5");
		// By 1 s the first bullet has flown off the field and been destroyed.
		Assert.DoesNotContain(first, Engine.objects);
		Run("wait 2");
		// Within 3 s of the start the level has moved from 1 to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("LEVEL_NO"));
	}

	[Fact]
	public void TapOnOptionDoesNotStartTheRun () {
		Run("click Option");
		Assert.Equal(0, PlayerPrefs.GetInt("IS_STARTING"));
		Assert.Equal(0, Count("Bullet(Clone)"));
	}

	[Fact]
	public void ShipFollowsTheFingerKeepingItsOffset () {
		Run("drag 540 100 740 300");
		// The drag moves 200 px on each axis, which scales to 200 × 2048 / 1920 ≈ 213.3 units; the
		// ship starts at y -700, so it ends near (213.3, -486.7).
		Assert.Equal(-700 + 200 * 2048 / 1920f, At("Player1").y, 1);
		Assert.Equal(200 * 2048 / 1920f, At("Player1").x, 1);
	}

	[Fact]
	public void ShipStaysWithinThePlayArea () {
		Run("drag 540 100 1500 1900");
		// A drag far past the corner is held at (576, 1024); z is read back from the ship so that
		// only x and y are checked.
		Assert.Equal(new Vector3(576, 1024, At("Player1").z), At("Player1"));
		Run("drag 1000 1800 -1000 -1000");
		Assert.Equal(-576, At("Player1").x);
		Assert.Equal(-1024, At("Player1").y);
	}

	[Fact]
	public void LevelTableAndItsClamps () {
		Run("tap 540 1200");
		// These are the level-1 values, read right after the first tap.
		Assert.Equal(1.9f, PlayerPrefs.GetFloat("SPAWN_ENEMY1_TIME"), 3);
		Assert.Equal(250, PlayerPrefs.GetFloat("ENEMY1_SPEED"));
		Assert.Equal(550, PlayerPrefs.GetFloat("ENEMY1_BULLET_SPEED"));
		Assert.Equal(4.8f, PlayerPrefs.GetFloat("ENEMY1_SHOOT_TIME"), 3);
		Assert.Equal(120, PlayerPrefs.GetFloat("ENEMY2_SPEED"));
		Assert.Equal(2.9f, PlayerPrefs.GetFloat("ENEMY2_SHOOT_TIME"), 3);
		while (PlayerPrefs.GetInt("LEVEL_NO") < 10) {
			Engine.Step(3);
		}
		// At level 10 the enemy spawn gaps read 5 and 10 and the boss fire gap reads 2.
		Assert.Equal(5, PlayerPrefs.GetFloat("SPAWN_ENEMY1_TIME"));
		Assert.Equal(10, PlayerPrefs.GetFloat("SPAWN_ENEMY2_TIME"));
		Assert.Equal(2, PlayerPrefs.GetFloat("BOSS1_SHOOT_TIME"), 3);
		while (PlayerPrefs.GetInt("LEVEL_NO") < 60) {
			Engine.Step(3);
		}
		// By level 60 every fire gap has settled at 0.5 and the bullet speeds at 3000, which are
		// the clamped values.
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("ENEMY1_SHOOT_TIME"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("ENEMY2_SHOOT_TIME"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("BOSS1_SHOOT_TIME"));
		Assert.Equal(3000, PlayerPrefs.GetFloat("ENEMY2_BULLET_SPEED"));
		Assert.Equal(3000, PlayerPrefs.GetFloat("BOSS1_BULLET_SPEED"));
		Assert.Equal(48, PlayerPrefs.GetInt("BOSS1_HEALTH"));
	}

	[Fact]
	public void NegativeSpawnGapsAreClamped () {
		Run("tap 540 1200");
		MoveShipAway();
		while (PlayerPrefs.GetInt("LEVEL_NO") < 67) {
			Engine.Step(3);
		}
		// By level 67 the stored Enemy2 gap has gone negative, and the spawns over the next 180
		// single steps are then counted.
		Assert.True(PlayerPrefs.GetFloat("SPAWN_ENEMY2_TIME") < 0);
		HashSet<GameObject> before = new HashSet<GameObject>(Engine.objects), spawned = new HashSet<GameObject>();
		for (int i = 0; i < 180; i++) {
			Engine.Step();
			spawned.UnionWith(Engine.objects.FindAll(o => !before.Contains(o)));
		}
		// Ranges allow for frame timing. Even with a negative gap, Enemy2 must still arrive only a
		// few times rather than once per frame.
		Assert.InRange(spawned.Count(o => o.name == "Enemy1(Clone)"), 14, 16);
		Assert.InRange(spawned.Count(o => o.name == "Enemy2(Clone)"), 2, 4);
	}

	[Fact]
	public void EnemiesComeByLevelFallAndShoot () {
		Run("tap 540 1200");
		MoveShipAway();
		GameObject enemy = Find("Enemy1(Clone)");
		// A new Enemy1 appears within 16 units below the top edge at y 1024.
		Assert.InRange(enemy.transform.localPosition.y, 1008, 1024);
		Run("wait 1");
		// After 1 s it has fallen between 250 and 450 units, which bounds its speed.
		Assert.InRange(enemy.transform.localPosition.y, 1008 - 450, 1024 - 250);
		Assert.Equal(0, Count("Enemy2(Clone)"));
		Run("wait 5.1");
		GameObject enemy2 = Find("Enemy2(Clone)");
		float y = enemy2.transform.localPosition.y;
		// Enemy2 first appears above the visible edge, between y 1370 and 1400.
		Assert.InRange(y, 1370, 1400);
		Run("wait 0.85");
		// Enemy2 falls at 160 units per second, so 0.85 s moves it 136 units.
		Assert.Equal(y - 0.85f * 160, enemy2.transform.localPosition.y, 0);
		List<EnemyBulletScript> pair = Engine.objects.FindAll(o => o.name == "EnemyBullet(Clone)")
			.ConvertAll(o => o.GetComponent<EnemyBulletScript>()).FindAll(b => b.speedV == 650);
		// Its shot is a pair with vertical speed 650 and horizontal speeds +65 and -65, in that
		// order.
		Assert.Equal(new[] { 65f, -65f }, pair.ConvertAll(b => b.speedH).ToArray());
	}

	[Fact]
	public void EnemyOneAimsOnlyWhenTheShipIsFarBelow () {
		Run("tap 540 1200");
		GameObject enemy = Find("Enemy1(Clone)");
		enemy.transform.localPosition = new Vector3(300, 1000, -1);
		Run("wait 0.35");
		EnemyBulletScript shot = Find("EnemyBullet(Clone)").GetComponent<EnemyBulletScript>();
		Vector3 p = shot.transform.localPosition;
		// The bullet's path is projected down to the ship's height of -700. The expression is 0
		// when x over (y + 700) equals speedH over speedV, so the shot points at the ship at x 0.
		Assert.Equal(0, p.x - shot.speedH * (p.y + 700) / shot.speedV, 0);
		// The restart gives a clean scene for the second case.
		Host.Start(dataPath);
		Run("tap 540 1200");
		// At y -100 the enemy is only 600 units above the ship, and it fires no shot at all.
		Find("Enemy1(Clone)").transform.localPosition = new Vector3(300, -100, -1);
		Run("wait 0.35");
		Assert.Null(Find("EnemyBullet(Clone)"));
		Assert.DoesNotContain(Engine.objects, o => o.name == "EnemyBullet(Clone)");
	}

	[Fact]
	public void BossComesDownFiresFourShotsAndPaysOnItsLastHit () {
		Run("tap 540 1200");
		MoveShipAway();
		Run("wait 27.1");
		GameObject boss = Find("Boss1(Clone)");
		// After 27.1 s of play the first Boss1 is present, and its health at that level is 8.
		Assert.Equal(8, PlayerPrefs.GetInt("BOSS1_HEALTH"));
		Run("wait 1");
		List<float> spread = Engine.objects.FindAll(o => o.name == "EnemyBullet(Clone)")
			.ConvertAll(o => o.GetComponent<EnemyBulletScript>().speedH).FindAll(h => new[] { 140f, -140f, 400f, -400f }.Any(x => System.Math.Abs(h - x) < 0.01f));
		Assert.Equal(4, spread.Distinct().Count());
		Run("wait 4");
		float y = boss.transform.localPosition.y;
		// The boss stops descending near y 795–800 and then holds still.
		Assert.InRange(y, 795, 800);
		Run("wait 1");
		Assert.Equal(y, boss.transform.localPosition.y);
		Alone(boss);
		// Seven hits leave the score at 0. The eighth hit matches health 8, pays 10 points, and
		// sets the ship's fire gap to 0.15 with one shot.
		for (int i = 0; i < 7; i++) {
			Hit(boss);
		}
		Assert.Equal("0", Text("ScoreLabel"));
		Hit(boss);
		Assert.Equal("10", Text("ScoreLabel"));
		Assert.Equal(0.15f, PlayerPrefs.GetFloat("PLAYER_SHOOT_TIME"));
		Assert.Equal(1, PlayerPrefs.GetInt("PLAYER_SHOOT_NO"));
		Run("wait 0.7");
		Assert.DoesNotContain(boss, Engine.objects);
		// A later boss needs 16 hits and again pays 10 points, after which the ship fires two
		// bullets at x +60 and -60.
		Run("wait 30");
		boss = Alone(Find("Boss1(Clone)"));
		for (int i = 0; i < 16; i++) {
			Hit(boss);
		}
		Assert.Equal("20", Text("ScoreLabel"));
		// Calling shoot directly makes this volley the only live ship bullets, because bullets
		// fired from high above leave at once.
		Find("Player1").GetComponent<PlayerScript>().shoot();
		Assert.Equal(new[] { 60f, -60f }, Engine.objects.FindAll(o => o.name == "Bullet(Clone)").ConvertAll(o => o.transform.localPosition.x));
	}

	[Fact]
	public void HitsScoreAndTheBestFollows () {
		Run("tap 540 1200");
		MoveShipAway();
		// One Enemy1 hit scores 1, and both the best label and BEST_SCORE follow it up from 0.
		Hit(Find("Enemy1(Clone)"));
		Assert.Equal("1", Text("ScoreLabel"));
		Assert.Equal("1", Text("BestLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt("BEST_SCORE"));
	}

	[Fact]
	public void EnemyTwoTakesTwoHitsAndIgnoresMore () {
		// The best score is preset to 2, so equalling it must leave the best at 2.
		PlayerPrefs.SetInt("BEST_SCORE", 2);
		Host.Start(dataPath);
		Run("tap 540 1200");
		MoveShipAway();
		Run("wait 6.1");
		GameObject enemy = Find("Enemy2(Clone)");
		enemy.transform.localPosition = new Vector3(0, 0, -1);
		Hit(enemy);
		Assert.Equal("0", Text("ScoreLabel"));
		Hit(enemy);
		Assert.Equal("2", Text("ScoreLabel"));
		Assert.Equal("2", Text("BestLabel"));
		// A third hit scores nothing, and its bullet stays alive, so a dying Enemy2 no longer
		// takes shots.
		Hit(enemy);
		Assert.Equal("2", Text("ScoreLabel"));
		Assert.Equal(1, Count("Bullet(Clone)"));
		// Enemy2 is removed within 0.4 s of its second hit.
		Run("wait 0.4");
		Assert.DoesNotContain(enemy, Engine.objects);
	}

	[Fact]
	public void CollisionEndsTheRun () {
		PlayerPrefs.SetInt("BEST_SCORE", 5);
		Host.Start(dataPath);
		Run("tap 540 1200", "wait 0.6");
		string screenshot = Path.Combine(dataPath, "Screenshot.png");
		// By 0.6 s the start screenshot exists; deleting it means the later check sees the
		// game-over screenshot.
		File.Delete(screenshot);
		GameObject ship = PutEnemyOnShip();
		// The ship survives 0.35 s and is gone by 0.45 s, which matches the 0.4 s explosion delay.
		Run("wait 0.35");
		Assert.Contains(ship, Engine.objects);
		Run("wait 0.1");
		Assert.DoesNotContain(ship, Engine.objects);
		Assert.True(Find("GameOverPanel").activeSelf);
		Assert.Equal(Text("ScoreLabel"), "" + PlayerPrefs.GetInt("SCORE"));
		Run("click Ranklist");
		// Ranklist reports the best score of 5 that was preset before the start.
		Assert.Contains(": best score 5", output.ToString());
		HashSet<GameObject> before = new HashSet<GameObject>(Engine.objects);
		Run("wait 5");
		Assert.True(File.Exists(screenshot));
		// After game over, nothing new tagged with an Enemy prefix appears during 5 s.
		Assert.DoesNotContain(Engine.objects, o => !before.Contains(o) && o.tag.StartsWith("Enemy"));
	}

	[Fact]
	public void EnemyBulletsEndTheRunAndTheShipsOwnDoNot () {
		Run("tap 540 1200");
		GameObject ship = Find("Player1");
		// The ship's own bullet on it does no harm, while a bullet cloned from Enemy1's first
		// child ends the run.
		Hit(ship);
		Run("wait 0.5");
		Assert.Contains(ship, Engine.objects);
		Fire(Find("Enemy1(Clone)").transform.GetChild(0).gameObject, ship);
		Run("wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("IS_GAME_OVER"));
	}

	[Fact]
	public void BackgroundTilesFillTheScreenScrollAndWrap () {
		UITexture tile = Find("Background1").GetComponent<UITexture>();
		Assert.Equal(1152, tile.width);
		Assert.Equal(2044, tile.height);
		// The tiles are 2044 high but spaced 2042.8 apart, so they overlap by 1.2 units.
		Assert.Equal(2042.8f, At("Background2").y - At("Background1").y, 1);
		Run("wait 1");
		// After 1 s the first tile is expected at -500 - 500/60, about -508.3.
		Assert.Equal(-500 - 500 / 60f, At("Background1").y, 1);
		Run("wait 3.2");
		// By 4.2 s the first tile has wrapped above the second, keeping the same 2042.8 spacing.
		Assert.Equal(2042.8f, At("Background1").y - At("Background2").y, 1);
	}

	[Theory]
	[InlineData(SystemLanguage.English, "TAP TO START", "Resume", 7)]
	[InlineData(SystemLanguage.Japanese, "タップしてゲームを開始する", "続ける", 8)]
	[InlineData(SystemLanguage.ChineseTraditional, "點擊開始遊戲", "繼續遊戲", 8)]
	public void PanelsScaleAndLabelsFollowTheLanguage (SystemLanguage language, string info, string resume, int spacing) {
		// The language is set before Host.Start because the label text and spacing are checked
		// right after the start.
		Application.systemLanguage = language;
		Host.Start(dataPath);
		Assert.Equal(info, Text("InfoLabel"));
		Assert.Equal(spacing, Find("InfoLabel").GetComponent<UILabel>().spacingX);
		Run("click Option", "wait 0.02");
		// After the 0.02 s wait the option panel's x scale reads 0.75.
		Assert.Equal(0.75f, Find("OptionPanel").transform.localScale.x, 3);
		Assert.Equal(resume, Label("Resume"));
	}
}
