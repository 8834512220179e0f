using UnityEngine;

public class TwitterScript : MonoBehaviour {
	public AudioClip clickSound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Click volume follows SOUND; an unset value reads 0 and mutes it.
	/// </summary>
	void OnClick () {
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		FlurryPlugin.logEvent ("Twitter");
	}
}
