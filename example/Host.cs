// Does Unity's part for the game: builds its scene in code on the stand-ins of stubs/, runs frames
// of 1/60 s and plays it from typed commands, one a line, until the input ends.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host {
	/// <summary>
	/// Each of these numbers is also the bit index of its layer in the masks built in Build.
	/// </summary>
	const int GameLayer = 8, UILayer = 9, OptionLayer = 10, GameOverLayer = 11;

	public static void Main (string[] args) {
		string dataPath = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "game-data");
		Console.WriteLine("persistentDataPath: " + dataPath);
		Start(dataPath);
		string line;
		// Reads one command per line until the input ends. A command that throws, such as one
		// missing an argument or holding a number that does not parse, has its exception printed,
		// and the loop goes on with the next line.
		while ((line = Console.ReadLine()) != null) {
			try {
				Console.Write(Command(line));
			} catch (Exception e) {
				Console.WriteLine(e);
			}
		}
	}

	// Loads the scene and runs its first frame.
	public static void Start (string dataPath) {
		Application.persistentDataPath = dataPath;
		// loadScene must be set before LoadLevel, which calls it right away. The same delegate
		// rebuilds the scene whenever a script calls Application.LoadLevel.
		Engine.loadScene = Build;
		Engine.LoadLevel(0);
		Engine.Step();
	}

	// Screen coordinates are pixels from the bottom left; what show prints is returned.
	public static string Command (string line) {
		// Empty entries are dropped, so repeated spaces do not shift the arguments, and a blank
		// line yields no words and falls into the empty case.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w[0]) {
		case "":
			break;
		case "tap":
			Tap(Number(w[1]), Number(w[2]));
			break;
		case "drag":
			// A drag takes twelve frames: Began at the start, ten Moved at even tenths of the way,
			// and Ended at the end. For drag 0 0 100 200 the moves pass (10, 20), (20, 40) and so
			// on up to (100, 200), so the last Moved already sits on the end point.
			float x1 = Number(w[1]), y1 = Number(w[2]), x2 = Number(w[3]), y2 = Number(w[4]);
			Touch(x1, y1, TouchPhase.Began);
			for (int i = 1; i <= 10; i++) {
				Touch(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10, TouchPhase.Moved);
			}
			Touch(x2, y2, TouchPhase.Ended);
			break;
		case "click":
			GameObject o = GameObject.Find(w[1]);
			// Maps the object's world position to screen pixels through the camera whose culling
			// mask holds its layer, then taps there. An unknown or inactive name makes Find return
			// null, and the command throws to Main.
			Vector3 p = NGUITools.FindCameraForLayer(o.layer).WorldToScreenPoint(o.transform.position);
			Tap(p.x, p.y);
			break;
		case "key":
			// The key name is matched ignoring case, so key j gives KeyCode.J. Step clears
			// keysDown at its end, so the key is down for this one frame only.
			Input.keysDown.Add(Enum.Parse<KeyCode>(w[1], true));
			Engine.Step();
			break;
		case "wait":
			// Seconds become frames at 60 per second, rounded: wait 0.5 runs 30 frames, and a zero
			// or negative time runs none.
			for (int i = (int)Math.Round(Number(w[1]) * 60); i > 0; i--) {
				Engine.Step();
			}
			break;
		case "show":
			StringBuilder s = new StringBuilder();
			// The printout starts at UI Root, so objects without a parent, such as copies made by
			// Instantiate, do not appear.
			Show(GameObject.Find("UI Root").transform, "", s);
			return s.ToString();
		default:
			return "unknown command: " + w[0] + "\n";
		}
		return "";
	}

	static float Number (string s) {
		// Invariant culture makes 0.5 parse the same way on a machine whose locale uses a decimal
		// comma.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// What the tap opens starts on the frame after it.
	static void Tap (float x, float y) {
		Touch(x, y, TouchPhase.Began);
		Touch(x, y, TouchPhase.Ended);
		Engine.Step();
	}

	static void Touch (float x, float y, TouchPhase phase) {
		// The array holds the touch for exactly one Step and is then emptied. UICamera therefore
		// sees each phase once, and sees no touch on frames that other commands run.
		Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
		Engine.Step();
		Input.touches = new Touch[0];
	}

	static void Show (Transform t, string path, StringBuilder s) {
		// Checking activeSelf is enough here: an inactive object ends the recursion, so nothing
		// beneath it is printed.
		if (!t.gameObject.activeSelf) {
			return;
		}
		path += t.gameObject.name;
		// Each line holds the slash-joined path of names and the local position rounded half to
		// even, as in UI Root/UI/ScoreLabel (-400, 900) text="0".
		s.Append(path + " (" + Math.Round(t.localPosition.x) + ", " + Math.Round(t.localPosition.y) + ")");
		UILabel label = t.GetComponent<UILabel>();
		if (label != null) {
			s.Append(" text=\"" + label.text + "\"");
		}
		s.Append('\n');
		for (int i = 0; i < t.childCount; i++) {
			Show(t.GetChild(i), path + "/", s);
		}
	}

	// The game's scene: the scripts' 2048-unit-high space fills the camera's view.
	static void Build (int level) {
		GameObject root = Make("UI Root", null, 0, 0);
		// Scaling by 2/2048 maps script space onto the camera's orthographicSize of 1, whose view
		// is 2 units high. For example, y 900 becomes 0.879 world units, which is about pixel 1804
		// from the bottom of the 1920-pixel screen.
		root.transform.localScale = new Vector3(2 / 2048f, 2 / 2048f, 2 / 2048f);

		GameObject cameraObject = Make("Camera", root, 0, 0, typeof(Camera), typeof(UICamera), typeof(ScreenshotPlugin));
		cameraObject.GetComponent<Camera>().cullingMask = 1 << GameLayer | 1 << UILayer | 1 << OptionLayer | 1 << GameOverLayer;
		cameraObject.GetComponent<UICamera>().eventReceiverMask = 1 << GameLayer | 1 << UILayer | 1 << GameOverLayer;

		GameObject background = Make("Background", root, 0, 0, typeof(BackgroundScript));
		background.layer = GameLayer;
		BackgroundScript backgroundScript = background.GetComponent<BackgroundScript>();
		backgroundScript.background1 = Make("Background1", background, 0, 0, typeof(UITexture));
		backgroundScript.background2 = Make("Background2", background, 0, 0, typeof(UITexture));

		GameObject game = Make("Game", root, 0, 0, typeof(GameScript), typeof(AudioSource));
		game.layer = GameLayer;
		GameObject player = Make("Player1", game, 0, -700, typeof(PlayerScript), typeof(AudioSource), typeof(Animator), typeof(BoxCollider2D));
		player.GetComponent<BoxCollider2D>().size = new Vector2(120, 120);
		// The bullet template stays inactive, so no frame runs its scripts or tests its box.
		Template("Bullet", player, "PlayerBullet", 6, 20, typeof(BulletScript));

		GameObject ui = Make("UI", root, 0, 0);
		ui.layer = UILayer;
		GameObject scoreLabel = Label("ScoreLabel", ui, -400, 900, "0", false);
		GameObject bestLabel = Label("BestLabel", ui, 400, 900, "", false);
		Label("Best", ui, 400, 960, "BEST", true);
		GameObject infoLabel = Label("InfoLabel", ui, 0, 0, "TAP TO START", true);
		GameObject option = Button("Option", ui, -450, 960, typeof(OptionScript), "OPTION");

		// The option panel's box behind its buttons takes every tap while it is open.
		GameObject optionPanel = Panel("OptionPanel", root, OptionLayer);
		// This box is added before the buttons below are made, and Raycast lets the box made later
		// win a tie in depth. A tap on a button therefore reaches the button rather than this box.
		optionPanel.AddComponent<BoxCollider>().size = new Vector3(4096, 4096, 1);
		option.GetComponent<OptionScript>().optionPanel = optionPanel;
		Button("Resume", optionPanel, 0, 600, typeof(ResumeScript), "Resume").GetComponent<ResumeScript>().optionPanel = optionPanel;
		Button("Sound", optionPanel, 0, 400, typeof(SoundScript), "Sound: On");
		Button("Review", optionPanel, 0, 200, typeof(ReviewScript), "Review");
		Button("Advice", optionPanel, 0, 0, typeof(AdviceScript), "Advice");
		Button("More", optionPanel, 0, -200, typeof(MoreScript), "More");
		Button("Share", optionPanel, 0, -400, typeof(ShareButton), "Share");
		Button("Twitter", optionPanel, -250, -600, typeof(TwitterScript), "Twitter");
		Button("SinaWeibo", optionPanel, 250, -600, typeof(SinaWeiboScript), "SinaWeibo");

		GameObject gameOverPanel = Panel("GameOverPanel", root, GameOverLayer);
		Label("GameOverLabel", gameOverPanel, 0, 600, "Game Over", true);
		Button("Retry", gameOverPanel, 0, 300, typeof(RetryScript), "Retry");
		Button("ShareScore", gameOverPanel, 0, 100, typeof(ShareScoreButton), "Share");
		Button("Ranklist", gameOverPanel, 0, -100, typeof(RanklistScript), "RANKLIST");
		Button("FacebookScore", gameOverPanel, -350, -400, typeof(FacebookScoreScript), "Facebook");
		Button("TwitterScore", gameOverPanel, 0, -400, typeof(TwitterScoreScript), "Twitter");
		Button("SinaWeiboScore", gameOverPanel, 350, -400, typeof(SinaWeiboScoreScript), "SinaWeibo");

		GameObject prefabs = Make("Prefabs", root, 0, 0);
		// The inactive Prefabs parent keeps every enemy template out of frames, Find and raycasts,
		// even though Enemy leaves each template itself active.
		prefabs.SetActive(false);
		GameScript gameScript = game.GetComponent<GameScript>();
		gameScript.enemyPrefab = Enemy("Enemy1", prefabs, 40, 30, typeof(EnemyScript));
		gameScript.enemy2Prefab = Enemy("Enemy2", prefabs, 50, 40, typeof(Enemy2Script));
		gameScript.boss1Prefab = Enemy("Boss1", prefabs, 120, 60, typeof(Boss1Script));
		gameScript.gameOverPanel = gameOverPanel;
		gameScript.scoreLabel = scoreLabel;
		gameScript.bestLabel = bestLabel;
		gameScript.infoLabel = infoLabel;
		gameScript.player = player;
		gameScript.camera = cameraObject.GetComponent<Camera>();
	}

	// Children take the parent's layer; every sound a script names gets a blank clip.
	static GameObject Make (string name, GameObject parent, float x, float y, params Type[] types) {
		GameObject o = new GameObject(name);
		if (parent != null) {
			o.transform.parent = parent.transform;
			// The layer is copied once, at creation. Changing a parent's layer later does not
			// reach children already made, which is why Panel sets its layer before Build adds any
			// child.
			o.layer = parent.layer;
		}
		o.transform.localPosition = new Vector3(x, y, 0);
		foreach (Type type in types) {
			Component component = o.AddComponent(type);
			// GetFields returns only public fields. Each public AudioClip field of an added script
			// therefore gets a blank clip named after that field, so PlayOneShot calls receive a
			// clip that is not null.
			foreach (FieldInfo field in type.GetFields()) {
				if (field.FieldType == typeof(AudioClip)) {
					field.SetValue(component, new AudioClip { name = field.Name });
				}
			}
		}
		return o;
	}

	static GameObject Label (string name, GameObject parent, float x, float y, string text, bool localize) {
		GameObject o = Make(name, parent, x, y, typeof(UILabel));
		o.GetComponent<UILabel>().text = text;
		if (localize) {
			o.AddComponent<LocalizePlugin>();
		}
		return o;
	}

	static GameObject Button (string name, GameObject parent, float x, float y, Type script, string text) {
		GameObject o = Make(name, parent, x, y, script, typeof(AudioSource), typeof(BoxCollider));
		o.GetComponent<BoxCollider>().size = new Vector3(400, 120, 1);
		Label("Label", o, 0, 0, text, true);
		return o;
	}

	static GameObject Panel (string name, GameObject parent, int layer) {
		GameObject o = Make(name, parent, 0, 0, typeof(ScaleScript));
		o.layer = layer;
		o.SetActive(false);
		return o;
	}

	static GameObject Template (string name, GameObject parent, string tag, float width, float height, params Type[] types) {
		GameObject o = Make(name, parent, 0, 0, types);
		o.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		o.tag = tag;
		o.SetActive(false);
		return o;
	}

	static GameObject Enemy (string name, GameObject parent, float width, float height, Type script) {
		GameObject o = Template(name, parent, "Enemy", width, height, script, typeof(AudioSource), typeof(Animator));
		// A copy made with Instantiate keeps the active flag and has no parent, so copies of this
		// template start active, while Prefabs keeps the template itself out of frames. Its
		// EnemyBullet child stays inactive.
		o.SetActive(true);
		Template("EnemyBullet", o, "EnemyBullet", 6, 12, typeof(EnemyBulletScript));
		return o;
	}
}
