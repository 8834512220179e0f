using UnityEngine;

public class SinaWeiboScoreScript : MonoBehaviour {
	public AudioClip clickSound;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
		int score = PlayerPrefs.GetInt("SCORE");

		AudioSource audio = GetComponent<AudioSource>();
		// Silent while SOUND is 0, including before sound was ever toggled.
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		FlurryPlugin.logEvent ("SinaWeiboScore");
	}
}
