using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The engine is one for the process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's scene afresh, as on a new install in English, and keeps what it prints.
public abstract class SceneTest : IDisposable {
	protected StringWriter output = new StringWriter();
	protected string dataPath = Directory.CreateTempSubdirectory().FullName;

	protected SceneTest () {
		PlayerPrefs.DeleteAll();
		AndroidJavaObject.calls.Clear();
		Application.systemLanguage = SystemLanguage.English;
		Application.platform = RuntimePlatform.Android;
		PlayGamesPlatform.Instance = null;
		PlayGamesPlatform.declineSignIn = false;
		Console.SetOut(output);
		Host.Start(dataPath);
	}

	public void Dispose () {
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Directory.Delete(dataPath, true);
	}

	protected static void Run (params string[] commands) {
		foreach (string command in commands) {
			Host.Command(command);
		}
	}

	protected static GameObject Find (string name) {
		return GameObject.Find(name);
	}

	protected static string Text (string name) {
		return Find(name).GetComponent<UILabel>().text;
	}

	// The text of a button's label, its first child.
	protected static string Label (string button) {
		return Find(button).transform.GetChild(0).GetComponent<UILabel>().text;
	}

	protected static int Count (string name) {
		return Engine.objects.FindAll(o => o.name == name && o.activeInHierarchy).Count;
	}

	// Puts the ship far above the field, where nothing that falls or is fired reaches it, and
	// its bullets from there leave at once; those already fired are taken off.
	protected static void MoveShipAway () {
		Find("Player1").transform.localPosition = new Vector3(0, 100000, 0);
		Engine.objects.FindAll(o => o.name == "Bullet(Clone)").ForEach(UnityEngine.Object.Destroy);
	}

	// An enemy on the ship, which explodes it and ends the run 0.4 s later.
	protected static GameObject PutEnemyOnShip () {
		GameObject ship = Find("Player1");
		Find("Enemy1(Clone)").transform.localPosition = ship.transform.localPosition;
		return ship;
	}

	protected static void GameOver () {
		Run("tap 540 1200");
		PutEnemyOnShip();
		Run("wait 0.5");
	}

	// A clone of the bullet template, as the scripts fire them, on the target.
	protected static void Fire (GameObject template, GameObject target) {
		GameObject bullet = UnityEngine.Object.Instantiate(template);
		bullet.transform.parent = target.transform.parent;
		bullet.transform.localPosition = target.transform.localPosition;
		bullet.SetActive(true);
	}

	// A bullet of the ship's on the target for one frame.
	protected static void Hit (GameObject target) {
		Fire(Find("Player1").transform.GetChild(0).gameObject, target);
		Engine.Step();
	}
}
