using UnityEngine;

public class ReviewScript : MonoBehaviour {
	public AudioClip clickSound;
	
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	/// <summary>
	/// Click volume follows SOUND, so it is silent while sound is off.
	/// </summary>
	void OnClick () {
		ReviewPlugin.review();
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		FlurryPlugin.logEvent ("Review");
	}
}
