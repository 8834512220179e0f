/*
 * Toggles the SOUND value in PlayerPrefs between 0 and 1 and shows it on the first child's label.
 * The click scripts here pass SOUND as their PlayOneShot volume.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {
	public AudioClip clickSound;
	private Camera camera;

	
	// Use this for initialization
	void Start () {
		camera = NGUITools.FindCameraForLayer(gameObject.layer);
		refreshSound();
	}

	// Update is called once per frame
	void Update () {
	}
	
	void OnClick () {
		float value = PlayerPrefs.GetFloat("SOUND");
		// Any nonzero value counts as on, so a stored 0.5 flips to 0.
		if(value == 0){
			PlayerPrefs.SetFloat("SOUND", 1);
		} else {
			PlayerPrefs.SetFloat("SOUND", 0);
		}
		refreshSound();
		
		AudioSource audio = GetComponent<AudioSource>();
		// The sound plays at the new volume, so it is silent when switching off and at full volume
		// when switching on.
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		FlurryPlugin.logEvent ("Sound");
	}

	private void refreshSound() {
		GameObject go = gameObject.transform.GetChild(0).gameObject;
		UILabel label = go.GetComponent<UILabel>();
		float value = PlayerPrefs.GetFloat("SOUND");
		if(value == 0){
			label.text = LocalizationPlugin.getLocalString("Sound: Off");
		} else {
			label.text = LocalizationPlugin.getLocalString("Sound: On");
		}
	}
}
