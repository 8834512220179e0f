using UnityEngine;

public class OneRunnerScript : MonoBehaviour {
	public AudioClip clickSound;
	public GameObject row1;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
		
	/// <summary>
	/// Swaps this button's parent panel for row1 and stores PLAYER_COUNT as 1.
	/// </summary>
	void OnClick () {
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		FlurryPlugin.logEvent ("One Runner");
		row1.SetActive(true);
		this.gameObject.transform.parent.gameObject.SetActive(false);

		PlayerPrefs.SetInt("PLAYER_COUNT", 1);
	}
}
