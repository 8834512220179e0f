/*
 * On click, opens the option panel, limits UI camera events to the OptionLayer so only the panel
 * responds, freezes game time with timeScale 0, and plays the click sound at the stored volume.
 */
using UnityEngine;

public class OptionScript : MonoBehaviour {
	public GameObject optionPanel;
	public AudioClip clickSound;
	
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	void OnClick () {
		optionPanel.SetActive (true);
		
		Camera cam = NGUITools.FindCameraForLayer (gameObject.layer);
		UICamera uicam = cam.GetComponent<UICamera>();
		uicam.eventReceiverMask = 1 << LayerMask.NameToLayer("OptionLayer");
		
		Time.timeScale = 0;
		
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
	}
}
