/*
 * Runs a play session: the first touch outside the UI and option layers starts the game, and after
 * that the finger drags the player. Every 3 seconds levelUp rewrites the difficulty values in
 * PlayerPrefs that spawned enemies and the boss read. Spawners reschedule themselves with Invoke.
 * They, the enemies and touch handling all stop once gameOver sets IS_GAME_OVER to 1. The score
 * lives in the score label's text.
 */
using UnityEngine;

public class GameScript : MonoBehaviour {

	public GameObject gameOverPanel;
	public GameObject scoreLabel;
	public GameObject bestLabel;
	public AudioClip errorSound;
	public AudioClip clickSound;
	public GameObject infoLabel;
	public GameObject player;
	
	private Vector3 offsetPosition;

	public GameObject enemyPrefab;
	public GameObject enemy2Prefab;
	public GameObject boss1Prefab;

	public AudioClip explodeSound;
	public AudioClip explodeEnemySound;
	public Camera camera;
	private int levelNo;

	// Use this for initialization
	void Start () {

		FlurryPlugin.startSession();
		FlurryPlugin.logEvent("StartGame");
		ReviewPlugin.init();
		
		SharePlugin.init();
		LeaderboardPlugin.init();
		AdPlugin.showAd();
		
		// SOUND is set to full volume only on the first run, so a stored volume survives later
		// sessions.
		if(PlayerPrefs.GetInt("IS_LOADED") == 0){
			PlayerPrefs.SetInt("IS_LOADED", 1);
			
			PlayerPrefs.SetFloat("SOUND", 1);
		}
		
		Time.timeScale = 1;
		// Both flags are cleared each session so the first touch starts play and the enemy loops
		// run.
		PlayerPrefs.SetInt("IS_STARTING", 0);
		PlayerPrefs.SetInt("IS_GAME_OVER", 0);
		
		int bestScore = PlayerPrefs.GetInt("BEST_SCORE");
		UILabel label = bestLabel.GetComponent<UILabel>();
		label.text = "" + bestScore;

		Invoke("screenshot", 0.5f);
	}

	void refreshOffsetPosition(){
		// Stores the finger-to-player offset so dragging moves the player by the finger's motion
		// instead of snapping it under the finger.
		Touch t = Input.touches[0];
		float xo = camera.ScreenToWorldPoint(t.position).x - player.transform.position.x;
		float yo = camera.ScreenToWorldPoint(t.position).y - player.transform.position.y;
		offsetPosition = new Vector3(xo, yo, 2);


	}

	// Update is called once per frame
	void Update () {
		
		if(PlayerPrefs.GetInt("IS_GAME_OVER") == 1){
			return;
		}

		if(Input.touchCount > 0){
			Touch t = Input.touches[0];
			if(t.phase == TouchPhase.Began){
				Ray ray = camera.ScreenPointToRay(t.position);
				RaycastHit hit;
				// Touches that hit a UI or option collider neither start play nor refresh the drag
				// offset.
				if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("UILayer"))) {
					Debug.Log("UI Clicked");
					return;
				}

				if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("OptionLayer"))) {
					Debug.Log("Option Clicked");
					return;
				}
				
				
				if(PlayerPrefs.GetInt("IS_STARTING") == 0){
					PlayerPrefs.SetInt("IS_STARTING", 1);
					infoLabel.SetActive(false);
					player.GetComponent<PlayerScript>().shoot();
					GetComponent<AudioSource>().PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
					levelUp();
				}

				refreshOffsetPosition();
				
			}else if(t.phase == TouchPhase.Moved){
				player.transform.position = camera.ScreenToWorldPoint(t.position) - offsetPosition;
				
				// The play area is 2048 high and as wide as the screen aspect gives. On a 640x1136
				// screen that is about 1153.8, so x stays within about ±576.9 and y within ±1024.
				float w = 2048.0f * Screen.width/Screen.height;
				float h = 2048;

				if(player.transform.localPosition.x < -w/2){
					player.transform.localPosition = new Vector3(-w/2, player.transform.localPosition.y, player.transform.localPosition.z);
					// Refreshing the offset after a clamp lets the player leave the edge as soon
					// as the finger turns back.
					refreshOffsetPosition();
				}else if(player.transform.localPosition.x > w/2){
					player.transform.localPosition = new Vector3(w/2, player.transform.localPosition.y, player.transform.localPosition.z);
					refreshOffsetPosition();
				}
				
				if(player.transform.localPosition.y < -h/2){
					player.transform.localPosition = new Vector3(player.transform.localPosition.x, -h/2, player.transform.localPosition.z);
					refreshOffsetPosition();
				}else if(player.transform.localPosition.y > h/2){
					player.transform.localPosition = new Vector3(player.transform.localPosition.x, h/2, player.transform.localPosition.z);
					refreshOffsetPosition();
				}
			}
		}
		
		
	}

	void levelUp(){
		
		levelNo++;
		PlayerPrefs.SetInt("LEVEL_NO", levelNo);
		
		{
			// At level 1 this block sets a 1.9 s spawn time, enemy speed 250, bullet speed 550 and
			// a 4.8 s shoot interval. The interval reaches its 0.5 floor at level 23.
			float t = 2-levelNo*0.1f;
			PlayerPrefs.SetFloat("SPAWN_ENEMY1_TIME", t);
			
			float speed = 200+levelNo*50;
			
			PlayerPrefs.SetFloat("ENEMY1_SPEED", speed);

			float s = 500+levelNo*50;
			
			PlayerPrefs.SetFloat("ENEMY1_BULLET_SPEED", s);
			
			float st = 5-levelNo*0.2f;
			if(st < 0.5f){
				st = 0.5f;
			}
			PlayerPrefs.SetFloat("ENEMY1_SHOOT_TIME", st);

			// Each spawn chain starts once, at its level, and then reschedules itself.
			if(levelNo == 1){
				spawnEnemy1();
			}
		}
		
		
		{
			float t = 5-levelNo*0.1f;
			PlayerPrefs.SetFloat("SPAWN_ENEMY2_TIME", t);
			
			float speed = 100+levelNo*20;
			
			PlayerPrefs.SetFloat("ENEMY2_SPEED", speed);
			
			float s = 500+levelNo*50;
			if(s > 3000){
				s = 3000;
			}
			
			PlayerPrefs.SetFloat("ENEMY2_BULLET_SPEED", s);
			
			float st = 3-levelNo*0.1f;
			if(st < 0.5f){
				st = 0.5f;
			}
			PlayerPrefs.SetFloat("ENEMY2_SHOOT_TIME", st);

			if(levelNo == 3){
				spawnEnemy2();
			}
		}

		if(levelNo % 10 == 0){
			// At level 10 the boss gets health 8, a 2 s shoot interval and bullet speed 1000. At
			// level 20 it gets health 16, 0.5 s and 1500.
			float st = 4-levelNo*0.2f;
			if(st < 0.5f){
				st = 0.5f;
			}
			PlayerPrefs.SetFloat("BOSS1_SHOOT_TIME", st);
			
			int h = levelNo - Mathf.FloorToInt(0.2f * levelNo);
			PlayerPrefs.SetInt("BOSS1_HEALTH", h);
			
			float s = 500+levelNo*50;
			if(s > 3000){
				s = 3000;
			}
			PlayerPrefs.SetFloat("BOSS1_BULLET_SPEED", s);

			spawnBoss();

			// These spawn times hold only until the next levelUp, 3 s later, overwrites them with
			// the per-level formulas.
			if(levelNo == 10){
				PlayerPrefs.SetFloat("SPAWN_ENEMY1_TIME", 5);
				PlayerPrefs.SetFloat("SPAWN_ENEMY2_TIME", 10);
			}else if(levelNo == 20){
				PlayerPrefs.SetFloat("SPAWN_ENEMY1_TIME", 3);
				PlayerPrefs.SetFloat("SPAWN_ENEMY2_TIME", 6);
			}else{
				PlayerPrefs.SetFloat("SPAWN_ENEMY1_TIME", 2);
				PlayerPrefs.SetFloat("SPAWN_ENEMY2_TIME", 4);
			}
		}

		Invoke("levelUp", 3);
	}

	void spawnEnemy1(){
		
		if(PlayerPrefs.GetInt("IS_GAME_OVER") == 1){
			return;
		}
		
		// Rescheduling comes before spawning. The jitter and the 0.2 s floor keep the interval
		// positive once the stored time drops below zero after level 20.
		float t = PlayerPrefs.GetFloat("SPAWN_ENEMY1_TIME") + Random.Range(0, 1.0f);
		if(t < 0.2f){
			t = 0.2f;
		}
		Invoke("spawnEnemy1", t);
		
		GameObject enemy = Object.Instantiate(enemyPrefab);
		// Enemies are parented here so they can reach addScore through transform.parent.
		enemy.transform.parent = transform;
		enemy.transform.localScale = new Vector3(4, 4, 4);
		
		float w = 2048.0f * Screen.width/Screen.height;
		
		enemy.transform.localPosition = new Vector3(Random.Range(-w/2, w/2), 1024, -1);
	}

	void spawnEnemy2(){
		
		if(PlayerPrefs.GetInt("IS_GAME_OVER") == 1){
			return;
		}
		
		float t = PlayerPrefs.GetFloat("SPAWN_ENEMY2_TIME") + Random.Range(0, 3.0f);
		if(t < 1){
			t = 1;
		}
		
		Invoke("spawnEnemy2", t);
		
		GameObject enemy = Object.Instantiate(enemy2Prefab);
		enemy.transform.parent = transform;
		enemy.transform.localScale = new Vector3(4, 4, 4);
		
		float w = 2048.0f * Screen.width/Screen.height;
		
		enemy.transform.localPosition = new Vector3(Random.Range(-w/2, w/2), 1400, -1);
	}

	void spawnBoss(){
		
		if(PlayerPrefs.GetInt("IS_GAME_OVER") == 1){
			return;
		}

		
		GameObject boss = Object.Instantiate(boss1Prefab);
		boss.transform.parent = transform;
		boss.transform.localScale = new Vector3(3, 3, 3);
		
		
		boss.transform.localPosition = new Vector3(0, 2048, -1);
	}
	
	public void addScore(){
		UILabel label = scoreLabel.GetComponent<UILabel>();
		// The label text is the only store of the current score, so it must hold a number.
		int score = int.Parse(label.text);
		score++;
		label.text = "" + score;
		
		int bestScore = PlayerPrefs.GetInt("BEST_SCORE");
		if(bestScore < score){
			PlayerPrefs.SetInt("BEST_SCORE", score);
			
			UILabel label2 = bestLabel.GetComponent<UILabel>();
			label2.text = "" + score;
		}
	}
	public void gameOver(){
		
		gameOverPanel.SetActive(true);
		PlayerPrefs.SetInt("IS_GAME_OVER", 1);

		Invoke("screenshot", 0.5f);

		UILabel label = scoreLabel.GetComponent<UILabel>();
		int score = int.Parse(label.text);
		PlayerPrefs.SetInt("SCORE", score);

		UILabel bestLabel2 = bestLabel.GetComponent<UILabel>();
		// addScore keeps the best label at or above the current score, so the leaderboard gets the
		// best score.
		int bestScore = int.Parse(bestLabel2.text);
		if(bestScore > score){
			score = bestScore;
		}
		LeaderboardPlugin.reportScore(score);
	}
	
	public void playExplode(){
		GetComponent<AudioSource>().PlayOneShot(explodeSound, PlayerPrefs.GetFloat("SOUND"));
	}

	public void playEnemyExplode(){
		GetComponent<AudioSource>().PlayOneShot(explodeEnemySound, PlayerPrefs.GetFloat("SOUND"));
	}

	void screenshot(){
		// Writes Screenshot.png half a second after the session starts and again after game over.
		Application.CaptureScreenshot("Screenshot.png");
	}
}
