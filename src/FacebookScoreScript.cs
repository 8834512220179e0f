using UnityEngine;

public class FacebookScoreScript : MonoBehaviour {

	public AudioClip clickSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		// Reads the last score saved by gameOver.
		int score = PlayerPrefs.GetInt("SCORE");

		GetComponent<AudioSource>().PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		FlurryPlugin.logEvent("FacebookScore");
	}
}
