/*
 * Drives a two-hit enemy that fires a pair of slanted bullets on a timer. It reads its fall speed
 * from PlayerPrefs every frame, so level changes also affect enemies already on screen. It reports
 * score and explosion sound to the GameScript on its parent and removes itself below y -1224.
 */
using UnityEngine;

public class Enemy2Script : MonoBehaviour {
	
	public AudioClip shootSound;
	public AudioClip explodeSound;

	private GameObject enemyBulletPrefab;
	private int health = 2;
	
	// Use this for initialization
	void Start () {
		enemyBulletPrefab = transform.GetChild(0).gameObject;
		Invoke("shoot", 0.8f); 
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition -= new Vector3(0, Time.deltaTime * PlayerPrefs.GetFloat("ENEMY2_SPEED"), 0);
		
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
			// The first hit only plays the IsShot animation, and the second brings health to 0 and
			// scores 2 points.
			if(health == 0){
				GameObject parent = transform.parent.gameObject;
				parent.GetComponent<GameScript>().addScore();
				parent.GetComponent<GameScript>().addScore();
				parent.GetComponent<GameScript>().playEnemyExplode();
				GetComponent<Animator>().Play("Enemy2Explode");
				Invoke("destroyIt", 0.4f);
			}else{
				GetComponent<Animator>().SetTrigger("IsShot");
			}
		}
	}
	
	void destroyIt(){
		Destroy(gameObject);
	}
	
	void shoot(){
		
		// Leaving before the Invoke stops this enemy's firing for the rest of the game.
		if(PlayerPrefs.GetInt("IS_GAME_OVER") == 1){
			return;
		}
		
		GetComponent<AudioSource>().PlayOneShot(shootSound, PlayerPrefs.GetFloat("SOUND"));

		Invoke("shoot", PlayerPrefs.GetFloat("ENEMY2_SHOOT_TIME"));
		
		float yo = -200;
		float speed = PlayerPrefs.GetFloat("ENEMY2_BULLET_SPEED");
		
		
		{
			GameObject bullet = Object.Instantiate(enemyBulletPrefab);
			bullet.transform.parent = transform.parent;
			bullet.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + yo, -2); 
			bullet.transform.localScale = new Vector3(3, 3, 3);
			bullet.SetActive(true);
			bullet.GetComponent<EnemyBulletScript>().speedV = speed;
			// A sideways speed of a tenth of speedV gives a ratio of 0.1 and a tilt of about 5.7
			// degrees. At level 3, with speed 650, each bullet moves 650 down and 65 to the side.
			bullet.GetComponent<EnemyBulletScript>().speedH = speed/10;
			
			float ratio = bullet.GetComponent<EnemyBulletScript>().speedH/bullet.GetComponent<EnemyBulletScript>().speedV;
			float atan = Mathf.Atan(ratio);
			float angle = atan * 180 / Mathf.PI; 
			
			bullet.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -angle));
			
		}
		
		{
			GameObject bullet = Object.Instantiate(enemyBulletPrefab);
			bullet.transform.parent = transform.parent;
			bullet.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + yo, -2); 
			bullet.transform.localScale = new Vector3(3, 3, 3);
			bullet.SetActive(true);
			bullet.GetComponent<EnemyBulletScript>().speedV = speed;
			// The negative sideways speed mirrors the first bullet to the other side.
			bullet.GetComponent<EnemyBulletScript>().speedH = -speed/10;
			
			float ratio = bullet.GetComponent<EnemyBulletScript>().speedH/bullet.GetComponent<EnemyBulletScript>().speedV;
			float atan = Mathf.Atan(ratio);
			float angle = atan * 180 / Mathf.PI; 
			
			bullet.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -angle));
		}
	}
}
