using UnityEngine;

public class RanklistScript : MonoBehaviour {
	public AudioClip clickSound;

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Shows the leaderboard, prompting sign-in first when not yet authenticated.
	/// </summary>
	void OnClick () {
		LeaderboardPlugin.showLeaderboard();
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(clickSound, PlayerPrefs.GetFloat("SOUND"));
		FlurryPlugin.logEvent ("Leaderboard");
	}

}
