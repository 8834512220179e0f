using UnityEngine;

public class ScaleScript : MonoBehaviour {
	// Use this for initialization
	void Start () {	
		float expectedRatio = 1.3333334f;
		float currentRatio = (float) Screen.height / Screen.width;

		// Reference is height/width 4:3; a 16:9 portrait screen gives 1.333 / 1.778 = 0.75.
		float ratio = expectedRatio / currentRatio;

		transform.localScale = new Vector3(ratio*transform.localScale.x, ratio*transform.localScale.y, transform.localScale.z);
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
