/*
 * Two ground pieces scroll left at 1200 units per second until IS_GAME_OVER is 1. When a piece
 * passes x=-2048 it jumps to 2048 right of the other, and refreshBlock re-enables and randomizes
 * its obstacle and score trigger.
 */
using UnityEngine;

public class RowScript : MonoBehaviour {
	public GameObject ground1;
	public GameObject ground2;
	private int speed = 1200;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("IS_GAME_OVER") == 1){
			return;
		}
		
		ground1.transform.localPosition -= new Vector3 (Time.deltaTime * speed, 0, 0);
	    ground2.transform.localPosition -= new Vector3 (Time.deltaTime * speed, 0, 0);
	    
		if(ground1.transform.localPosition.x < -2048){
			// Placing it relative to the other piece keeps them touching: ground1 at -2050 with
			// ground2 at -2 moves to 2046.
			ground1.transform.localPosition = ground2.transform.localPosition + new Vector3 (2048, 0, 0);
			refreshBlock(ground1);
		}
		
		if(ground2.transform.localPosition.x < -2048){
			ground2.transform.localPosition = ground1.transform.localPosition + new Vector3 (2048, 0, 0);
			refreshBlock(ground2);
		}
	}
	
	private void refreshBlock(GameObject ground) {
		GameObject block = ground.transform.Find("Block").gameObject;
		block.SetActive(true);
		
		float scaleX = Random.Range(1f,5f);
		float scaleY = Random.Range(3f,7f);
		block.transform.localScale = new Vector3 (scaleX, scaleY, 1);
		
		
		GameObject scoreTrigger = ground.transform.Find("ScoreTrigger").gameObject;
		scoreTrigger.SetActive(true);
		
		
		// The block and score trigger share one random offset in [-700, 700], so the trigger
		// always sits 324 units above the block's x.
		float positionX = Random.Range(-700f,700f);
		Debug.Log("positionX="+positionX);
		block.transform.localPosition = new Vector3(0, 0, 1);
		block.transform.localPosition +=  new Vector3(positionX, 0, 0);
		
		
		scoreTrigger.transform.localPosition = new Vector3(0, 324, 1);
		scoreTrigger.transform.localPosition +=  new Vector3(positionX, 0, 0);
	}
}
