using UnityEngine;

public class SinaWeiboScript : MonoBehaviour {
	public AudioClip clickSound;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
		// The event is logged before the click, which is muted when SOUND is 0.
		FlurryPlugin.logEvent ("SinaWeibo");
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
	}
}
