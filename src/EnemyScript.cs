/*
 * Drives the basic one-hit enemy, which falls at a jittered speed and on a timer aims one bullet
 * at the sibling object named Player1. A kill adds one point and an explosion sound through the
 * GameScript on its parent. The enemy removes itself below y -1224.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {

	public AudioClip shootSound;
	public AudioClip explodeSound;

	int health = 1;
	GameObject enemyBulletPrefab;

	// Use this for initialization
	void Start () {
		enemyBulletPrefab = transform.GetChild(0).gameObject;
		// Firing is scheduled only if levelUp has already stored a positive shoot interval.
		if(PlayerPrefs.GetFloat("ENEMY1_SHOOT_TIME") > 0){
			Invoke("shoot", 0.3f);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is re-rolled every frame. At level 1 it is 250 plus 0 to 200, capped at 2000.
		float speed = PlayerPrefs.GetFloat("ENEMY1_SPEED") + Random.Range(0f, 200f);
		if(speed > 2000){
			speed = 2000;
		}
		transform.localPosition -= new Vector3(0, Time.deltaTime *speed, 0);
		
		if(transform.localPosition.y < -1224){
			Destroy(gameObject);
		}

	}

	void OnTriggerEnter2D(Collider2D col){
		if(health <= 0){
			return;
		}
		
		if(col.gameObject.tag == "PlayerBullet"){
			Destroy(col.gameObject);
			health--;
			if(health == 0){
				GameObject parent = transform.parent.gameObject;
				parent.GetComponent<GameScript>().addScore();
				parent.GetComponent<GameScript>().playEnemyExplode();

				GetComponent<Animator>().Play("Enemy1Explode");
				Invoke("destroyIt", 0.4f);
			}
		}
	}

	void destroyIt(){
		Destroy(gameObject);
	}

	void shoot(){
		
		if(PlayerPrefs.GetInt("IS_GAME_OVER") == 1){
			return;
		}
		
		GetComponent<AudioSource>().PlayOneShot(shootSound, PlayerPrefs.GetFloat("SOUND"));
		
		float yo = -70;
		
		Invoke("shoot", PlayerPrefs.GetFloat("ENEMY1_SHOOT_TIME"));
		
		
		GameObject bullet = Object.Instantiate(enemyBulletPrefab);
		bullet.transform.parent = transform.parent;
		bullet.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + yo, -2); 
		bullet.transform.localScale = new Vector3(3, 3, 3);
		
		GameObject player = transform.parent.Find("Player1").gameObject;
		// Fires only when the player is at least 800 units below; otherwise the clone is
		// destroyed unfired.
		if(bullet.transform.localPosition.y - player.transform.localPosition.y < 800){
			Destroy(bullet);
			return;
		}
		
		
		bullet.SetActive(true);
		
		// The ratio is horizontal over vertical distance to the player. Because EnemyBulletScript
		// subtracts speedH, a bullet to the right of the player drifts left toward it.
		float ratio = (bullet.transform.position.x - player.transform.position.x) / (bullet.transform.position.y - player.transform.position.y) ;
		
		float speed = PlayerPrefs.GetFloat("ENEMY1_BULLET_SPEED") + Random.Range(0f, 200f);
		if(speed > 1500){
			speed = 1500;
		}
		// For steep angles the speed is divided by |ratio|, e.g. a ratio of 2 halves speedV so speedH
		// does not exceed the base speed.
		if(Mathf.Abs(ratio) > 1){
			speed /= Mathf.Abs(ratio);
		}
		bullet.GetComponent<EnemyBulletScript>().speedV = speed;
		bullet.GetComponent<EnemyBulletScript>().speedH = speed * ratio;
		
		// With a ratio of 0.5 the bullet moves at full speed downward and half that sideways,
		// tilted about 26.6 degrees.
		float atan = Mathf.Atan(ratio);
		float angle = atan * 180 / Mathf.PI; 
		
		bullet.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -angle));

	}
}
