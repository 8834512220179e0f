using UnityEngine;

public class BulletScript : MonoBehaviour {

	private float speed = 2000;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition += new Vector3(0, Time.deltaTime * speed, 0);

		// The top edge of the 2048-high space is at 1024.
		if(transform.localPosition.y > 1024){
			Destroy(gameObject);
		}
	}
}
