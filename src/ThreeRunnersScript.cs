using UnityEngine;

public class ThreeRunnersScript : MonoBehaviour {
	public AudioClip clickSound;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
		
	/// <summary>
	/// Only hides the parent panel; PLAYER_COUNT is left unchanged, unlike the one-runner button.
	/// </summary>
	void OnClick () {
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		FlurryPlugin.logEvent ("Three Runners");
		this.gameObject.transform.parent.gameObject.SetActive(false);
	}
}
