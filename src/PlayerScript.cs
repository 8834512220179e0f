/*
 * Player sprite logic. Start takes the first child as the bullet template and stores a 0.4 second
 * shot interval and a shot count of 1 in PlayerPrefs. shoot plays a sound, schedules itself again
 * and clones one or two bullets. Touching an enemy or enemy bullet triggers the parent
 * GameScript's explosion, the explode animation, and after 0.4 seconds destroyIt.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	public AudioClip shootSound;
	public AudioClip explodeSound;

	private GameObject bulletPrefab;
	
	// Use this for initialization
	void Start () {
		bulletPrefab = transform.GetChild(0).gameObject;
		PlayerPrefs.SetFloat("PLAYER_SHOOT_TIME", 0.4f);		
		PlayerPrefs.SetInt("PLAYER_SHOOT_NO", 1);		
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnTriggerEnter2D (Collider2D col) {
	    Debug.Log("col.gameObject.name="+col.gameObject.name);
	    if(col.gameObject.tag.Equals("Enemy") || col.gameObject.tag.Equals("EnemyBullet"))
		{
			GameObject parent = transform.parent.gameObject;
			parent.GetComponent<GameScript>().playExplode();
			
			this.GetComponent<Animator>().Play ("Player1Explode");
			Invoke ( "destroyIt", 0.4f );
		}
	}

	void destroyIt () {		
		Destroy(gameObject);

		// Destroy is deferred to the end of the frame, so the parent is still reachable here for
		// the gameOver call.
		GameObject parent = transform.parent.gameObject;
		parent.GetComponent<GameScript>().gameOver();
	}
	
	public void shoot () {
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(shootSound, PlayerPrefs.GetFloat("SOUND"));
		// The next shot is scheduled before any bullets spawn, and the interval is reread on every
		// call, so a change to PLAYER_SHOOT_TIME applies from the next shot on.
		Invoke( "shoot", PlayerPrefs.GetFloat("PLAYER_SHOOT_TIME"));
		if(PlayerPrefs.GetInt("PLAYER_SHOOT_NO") == 1){
			GameObject bullet = Instantiate(bulletPrefab);
			bullet.transform.parent = transform.parent;
			bullet.transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, 0);
			bullet.transform.localScale = new Vector3 (3.0f, 3.0f, 3.0f);
			// Clones are activated only after parenting, placement and scaling.
			bullet.SetActive(true);
		}else if(PlayerPrefs.GetInt("PLAYER_SHOOT_NO") == 2){
			GameObject bullet1 = Instantiate(bulletPrefab);
			bullet1.transform.parent = transform.parent;
			// With two shots, bullets sit 60 units either side: a player at x=100 fires from 160
			// and 40. Any count other than 1 or 2 spawns nothing but still plays the sound and
			// reschedules.
			bullet1.transform.localPosition = new Vector3 (transform.localPosition.x + 60 , transform.localPosition.y, 0);
			bullet1.transform.localScale = new Vector3 (3.0f, 3.0f, 3.0f);
			bullet1.SetActive(true);
			GameObject bullet2 = Instantiate(bulletPrefab);
			bullet2.transform.parent = transform.parent;
			bullet2.transform.localPosition = new Vector3 (transform.localPosition.x - 60 , transform.localPosition.y, 0);
			bullet2.transform.localScale = new Vector3 (3.0f, 3.0f, 3.0f);
			bullet2.SetActive(true);
		}
		
	}
}
