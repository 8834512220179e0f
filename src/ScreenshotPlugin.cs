/*
 * Debug keys checked each frame: J saves a screenshot named after the local time to the
 * millisecond, and P toggles timeScale, where any value other than 1 becomes 1.
 */
using UnityEngine;
using System;

public class ScreenshotPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.J)) {      
			Debug.Log ("Screenshot");
			string screenshotFilename = System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss.fff");
			Application.CaptureScreenshot ( screenshotFilename + ".png");
        }
		if(Input.GetKeyDown(KeyCode.P)){
			if(Time.timeScale == 1){
				Time.timeScale = 0;
				Debug.Log ("Pause");
			} else {
				Time.timeScale = 1;
				Debug.Log ("Play");
			}
		}
	}
}
