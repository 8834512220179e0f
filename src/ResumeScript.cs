/*
 * Undoes OptionScript: plays the click sound, hides the panel, routes UI events back to GameLayer,
 * UILayer and GameOverLayer, and sets timeScale to 1 only while IS_GAME_OVER is 0, so a finished
 * game stays frozen.
 */
using UnityEngine;

public class ResumeScript : MonoBehaviour {
	public GameObject optionPanel;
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
		optionPanel.SetActive (false);
		
		Camera cam = NGUITools.FindCameraForLayer (gameObject.layer);
		UICamera uicam = cam.GetComponent<UICamera>();
		uicam.eventReceiverMask = 1 << LayerMask.NameToLayer("GameLayer") 
			| 1 << LayerMask.NameToLayer("UILayer") | 1 << LayerMask.NameToLayer("GameOverLayer");
		
		if(PlayerPrefs.GetInt("IS_GAME_OVER") == 0){
			Time.timeScale = 1;
		}
		
		FlurryPlugin.logEvent ("Resume");
	}
}
