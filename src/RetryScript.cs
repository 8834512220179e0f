using UnityEngine;

public class RetryScript : MonoBehaviour {
	public AudioClip clickSound;

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick () {
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		
		// LoadLevel takes effect at frame end, so the lines below still run.
		Application.LoadLevel(Application.loadedLevel);
		
		FlurryPlugin.logEvent ("Retry");
		
		AdPlugin.hideAd();
	}
}
