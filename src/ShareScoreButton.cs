using UnityEngine;

public class ShareScoreButton : MonoBehaviour {
	public AudioClip clickSound;
	
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	void OnClick () {
		// Shares the last stored SCORE; an unset key reads 0.
		int score = PlayerPrefs.GetInt("SCORE");

		SharePlugin.shareWithScore(score);
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		FlurryPlugin.logEvent ("ShareScoreButton");
	}
}
