/*
 * Drives a boss that descends from its spawn point, fires a fan of four bullets on a timer and
 * dies after a number of hits. Health, shoot interval and bullet speed come from PlayerPrefs
 * values that GameScript.levelUp writes before it spawns the boss. Score and sound go through the
 * GameScript on its parent, and the firing loop ends once IS_GAME_OVER is 1.
 */
using UnityEngine;

public class Boss1Script : MonoBehaviour {

	public AudioClip shootSound;
	public AudioClip explodeSound;

	private GameObject enemyBulletPrefab;

	private int health;
	private float speed = 300;

	// Use this for initialization
	void Start () {
		// The first child serves as the bullet template, and each clone is activated only after it
		// is placed.
		enemyBulletPrefab = transform.GetChild(0).gameObject;
		Invoke("shoot", 1);
		// GameScript sets this before spawning the boss, for example 8 at level 10.
		health = PlayerPrefs.GetInt("BOSS1_HEALTH");
	}
	
	// Update is called once per frame
	void Update () {
		// The boss starts at y 2048 and stops on the first frame it is below 800.
		if(transform.localPosition.y < 800){
			return;
		}
		
		transform.localPosition -= new Vector3(0, Time.deltaTime * speed, 0);
		
		
	}

	void OnTriggerEnter2D(Collider2D col){
		// Ignores hits that arrive during the explosion animation, before destroyIt runs.
		if(health <= 0){
			return;
		}
		
		if(col.gameObject.tag == "PlayerBullet"){
			Destroy(col.gameObject);
			health--;
			if(health == 0){
				// Ten addScore calls make the boss worth 10 points.
				GameObject parent = transform.parent.gameObject;
				parent.GetComponent<GameScript>().addScore();
				parent.GetComponent<GameScript>().addScore();
				parent.GetComponent<GameScript>().addScore();
				parent.GetComponent<GameScript>().addScore();
				parent.GetComponent<GameScript>().addScore();
				
				parent.GetComponent<GameScript>().addScore();
				parent.GetComponent<GameScript>().addScore();
				parent.GetComponent<GameScript>().addScore();
				parent.GetComponent<GameScript>().addScore();
				parent.GetComponent<GameScript>().addScore();
				
				parent.GetComponent<GameScript>().playExplode();

				GetComponent<Animator>().Play("Boss1Explode");
				Invoke("destroyIt", 0.7f);
				
				// LEVEL_NO is read at the moment of the kill. A kill after level 9 raises the
				// player's fire rate, and a kill after level 19 also sets a second shot.
				int levelNo = PlayerPrefs.GetInt("LEVEL_NO");
				if(levelNo > 9){
					PlayerPrefs.SetFloat("PLAYER_SHOOT_TIME", 0.15f);
				}
				if(levelNo > 19){
					PlayerPrefs.SetInt("PLAYER_SHOOT_NO", 2);
				}
				
			}else{
				GetComponent<Animator>().SetTrigger("IsShot");
			}
		}
	}

	void destroyIt(){
		Destroy(gameObject);
	}

	void shoot(){
		
		// Returning before the Invoke below ends the firing loop for good.
		if(PlayerPrefs.GetInt("IS_GAME_OVER") == 1){
			return;
		}
		
		GetComponent<AudioSource>().PlayOneShot(shootSound, PlayerPrefs.GetFloat("SOUND"));
		
		Invoke("shoot", PlayerPrefs.GetFloat("BOSS1_SHOOT_TIME"));

		float yo = -400;
		// This local hides the descent speed field, so bullet speed comes only from PlayerPrefs.
		float speed = PlayerPrefs.GetFloat("BOSS1_BULLET_SPEED");
		
		// Horizontal speed is vertical speed times a ratio. With speed 1000 the inner pair moves
		// 1000 down and 140 sideways, and the outer pair about 950 down and 400 sideways.
		float innerRatio = 0.14f;
		float outerRatio = 0.42105263f;
		float outerSpeedScale = 0.95f;
		
		{
			GameObject bullet = Object.Instantiate(enemyBulletPrefab);
			// Parenting to the boss's parent lets bullets outlive the boss and ignore its
			// movement.
			bullet.transform.parent = transform.parent;
			bullet.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + yo, -1); 
			bullet.transform.localScale = new Vector3(3, 3, 3);
			bullet.SetActive(true);
			bullet.GetComponent<EnemyBulletScript>().speedV = speed;
			bullet.GetComponent<EnemyBulletScript>().speedH = speed * innerRatio;

			// The sprite is turned by -atan(ratio) in degrees, about 8 degrees here, to line up
			// with its slanted path.
			float atan = Mathf.Atan(innerRatio);
			float angle = atan * 180 / Mathf.PI; 

			bullet.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -angle));
			
		}
		
		{
			GameObject bullet = Object.Instantiate(enemyBulletPrefab);
			bullet.transform.parent = transform.parent;
			bullet.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + yo, -1); 
			bullet.transform.localScale = new Vector3(3, 3, 3);
			bullet.SetActive(true);
			bullet.GetComponent<EnemyBulletScript>().speedV = speed;
			bullet.GetComponent<EnemyBulletScript>().speedH = -speed * innerRatio;
			
			float atan = Mathf.Atan(-innerRatio);
			float angle = atan * 180 / Mathf.PI; 
			
			bullet.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -angle));
		}
		
		
		{
			GameObject bullet = Object.Instantiate(enemyBulletPrefab);
			bullet.transform.parent = transform.parent;
			bullet.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + yo, -1); 
			bullet.transform.localScale = new Vector3(3, 3, 3);
			bullet.SetActive(true);
			bullet.GetComponent<EnemyBulletScript>().speedV = speed * outerSpeedScale;
			bullet.GetComponent<EnemyBulletScript>().speedH = speed * outerSpeedScale * outerRatio;

			float atan = Mathf.Atan(outerRatio);
			float angle = atan * 180 / Mathf.PI; 
			
			bullet.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -angle));
		}
		
		{
			GameObject bullet = Object.Instantiate(enemyBulletPrefab);
			bullet.transform.parent = transform.parent;
			bullet.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + yo, -1); 
			bullet.transform.localScale = new Vector3(3, 3, 3);
			bullet.SetActive(true);
			bullet.GetComponent<EnemyBulletScript>().speedV = speed * outerSpeedScale;
			bullet.GetComponent<EnemyBulletScript>().speedH = -speed * outerSpeedScale * outerRatio;
			
			float atan = Mathf.Atan(-outerRatio);
			float angle = atan * 180 / Mathf.PI; 
			
			bullet.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -angle));
		}
		
	}

}
