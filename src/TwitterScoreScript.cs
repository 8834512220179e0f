using UnityEngine;

public class TwitterScoreScript : MonoBehaviour {
	public AudioClip clickSound;
	

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
		int score = PlayerPrefs.GetInt("SCORE");

		// Click volume follows SOUND; an unset value reads 0 and mutes it.
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		FlurryPlugin.logEvent ("TwitterScore");
	}
}
