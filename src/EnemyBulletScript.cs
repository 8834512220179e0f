using UnityEngine;

/// <summary>
/// Moves down and sideways at the speeds set by whoever spawns it.
/// </summary>
public class EnemyBulletScript : MonoBehaviour {

	public float speedV = 1200;
	public float speedH;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A positive speedH moves the bullet left.
		transform.localPosition -= new Vector3(Time.deltaTime * speedH, Time.deltaTime * speedV, 0);

		if(transform.localPosition.y < -1224){
			Destroy(gameObject);
		}
	}
}
