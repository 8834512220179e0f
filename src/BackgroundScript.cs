/*
 * Scrolls two stacked copies of a background down at 500 units per second. Whichever copy leaves
 * the bottom jumps to sit on top of the other, so the image repeats without end; Start sizes both
 * copies to the screen aspect.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour {

	public GameObject background1;
	public GameObject background2;

	private float speed = 500;
	private float backgroundWidth;
	private float backgroundHeight;

	// Use this for initialization
	void Start () {
		// On a 640x1136 screen the width is about 1153.8 and the height 2048, which keeps the
		// texture's 640:1136 ratio.
		backgroundWidth = Screen.width * 2048f / Screen.height;
		backgroundHeight = backgroundWidth * 1136 / 640;

		background1.GetComponent<UITexture>().width = Mathf.FloorToInt(backgroundWidth);
		background1.GetComponent<UITexture>().height = Mathf.FloorToInt(backgroundHeight);
		background1.transform.localPosition = new Vector3(0, 0, 1);

		background2.GetComponent<UITexture>().width = Mathf.FloorToInt(backgroundWidth);
		background2.GetComponent<UITexture>().height = Mathf.FloorToInt(backgroundHeight);
		// The 2 unit overlap keeps a seam from opening between the copies.
		background2.transform.localPosition = new Vector3(0, backgroundHeight - 2, 1);

	}
	
	// Update is called once per frame
	void Update () {
		background1.transform.localPosition -= new Vector3(0, Time.deltaTime * speed, 0);
		background2.transform.localPosition -= new Vector3(0, Time.deltaTime * speed, 0);

		if(background1.transform.localPosition.y < -backgroundHeight){
			background1.transform.localPosition = background2.transform.localPosition + new Vector3(0, backgroundHeight - 2, 0);
		}

		if(background2.transform.localPosition.y < -backgroundHeight){
			background2.transform.localPosition = background1.transform.localPosition + new Vector3(0, backgroundHeight - 2, 0);
		}

	}
}
