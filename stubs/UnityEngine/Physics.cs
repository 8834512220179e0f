// Stand-in for the Unity engine's camera, colliders and ray casts: boxes without rotation,
// enough to run the scripts here.
using System.Collections.Generic;

namespace UnityEngine {

	// Orthographic.
	public class Camera : Component {
		public float orthographicSize = 1;
		public int cullingMask = -1;

		// Screen pixels from the bottom left to the world, through the orthographic view.
		public Vector3 ScreenToWorldPoint (Vector3 p) {
			Vector3 c = transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 c = transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
				((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
		}

		public Ray ScreenPointToRay (Vector3 p) {
			return new Ray { origin = ScreenToWorldPoint(p) };
		}
	}

	// Along the camera's view, from the point on the screen.
	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public BoxCollider collider;
	}

	public class BoxCollider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collider2D : Component {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public static class Physics {
		// Hits the nearest active box on a layer of the mask that holds the ray's point; of equal
		// depth, the one made last.
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance, int layerMask) {
			hit = new RaycastHit();
			foreach (GameObject o in Engine.objects) {
				BoxCollider box = o.GetComponent<BoxCollider>();
				if (box == null || !o.activeInHierarchy || (layerMask & 1 << o.layer) == 0) {
					continue;
				}
				Vector3 p = o.transform.position, s = Vector3.Scale(o.transform.lossyScale, box.size);
				if (System.Math.Abs(ray.origin.x - p.x) * 2 <= System.Math.Abs(s.x) && System.Math.Abs(ray.origin.y - p.y) * 2 <= System.Math.Abs(s.y)
					&& (hit.collider == null || p.z <= hit.collider.transform.position.z)) {
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}
	}

	public static class LayerMask {
		private static Dictionary<string, int> layers = new Dictionary<string, int> {
			{ "GameLayer", 8 }, { "UILayer", 9 }, { "OptionLayer", 10 }, { "GameOverLayer", 11 }
		};

		public static int NameToLayer (string layerName) {
			return layers.GetValueOrDefault(layerName, -1);
		}
	}
}
