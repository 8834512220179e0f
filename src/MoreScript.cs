using UnityEngine;

public class MoreScript : MonoBehaviour {
	public AudioClip clickSound;
	
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	/// <summary>
	/// Click volume is the SOUND preference; an unset key reads 0, so it is silent.
	/// </summary>
	void OnClick () {
		MorePlugin.more ();
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		FlurryPlugin.logEvent ("More");
	}
}
