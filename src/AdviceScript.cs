using UnityEngine;

public class AdviceScript : MonoBehaviour {

	public AudioClip clickSound;
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Opens advice, plays the click at the stored sound volume and logs the event.
	/// </summary>
	void OnClick(){
		AdvicePlugin.advice();
		GetComponent<AudioSource>().PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		FlurryPlugin.logEvent("Advice");
	}


}
