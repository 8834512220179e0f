// Stand-in for the NGUI user-interface library: labels, textures, and the UI camera that turns a
// tap into OnClick on the object under it.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
	public int spacingX;
}

public class UITexture : MonoBehaviour {
	public int width;
	public int height;
}

public class UICamera : MonoBehaviour {
	public int eventReceiverMask = -1;
	private GameObject pressed;

	// A touch that begins and ends on the same box of a layer in the mask clicks it.
	void Update () {
		if (Input.touchCount == 0) {
			return;
		}
		Touch t = Input.touches[0];
		RaycastHit hit;
		GameObject under = null;
		if (Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(t.position), out hit, Mathf.Infinity, eventReceiverMask)) {
			under = hit.collider.gameObject;
		}
		if (t.phase == TouchPhase.Began) {
			pressed = under;
		} else if (t.phase == TouchPhase.Ended && under != null && under == pressed) {
			under.SendMessage("OnClick");
		}
	}
}

public static class NGUITools {
	// The camera whose culling mask holds the layer.
	public static Camera FindCameraForLayer (int layer) {
		foreach (GameObject o in Engine.objects) {
			Camera camera = o.GetComponent<Camera>();
			if (camera != null && o.activeInHierarchy && (camera.cullingMask & 1 << layer) != 0) {
				return camera;
			}
		}
		return null;
	}
}
