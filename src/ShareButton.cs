using UnityEngine;

public class ShareButton : MonoBehaviour {
	public AudioClip clickSound;
	
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	/// <summary>
	/// Shares the stored screenshot with a localized message through the Android chooser.
	/// </summary>
	void OnClick () {
		SharePlugin.share();
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		FlurryPlugin.logEvent ("ShareButton");
	}
}
