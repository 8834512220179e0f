// Stand-in for the Unity engine's player loop: the host calls Step once a frame, and it runs
// Start, Update, OnTriggerEnter2D and Invoke the way Unity does, then applies Destroy and LoadLevel.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal class Invocation {
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static double clock;
		// Builds the scene of a level; Application.LoadLevel calls it at the end of the frame.
		public static Action<int> loadScene;
		internal static int levelToLoad = -1;
		private static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		public static void LoadLevel (int level) {
			foreach (GameObject o in objects.ToArray()) {
				if (o.transform.parent == null) {
					Destroy(o);
				}
			}
			invokes.Clear();
			touching.Clear();
			loadScene(level);
			Application.loadedLevel = level;
		}

		public static void Step (float seconds = 1 / 60f) {
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;

			// As in Unity: Start, then the physics' triggers, then Update.
			List<GameObject> frame = objects.FindAll(o => o.activeInHierarchy);
			foreach (MonoBehaviour script in Scripts(frame)) {
				if (!script.started && script.gameObject.activeInHierarchy) {
					script.started = true;
					Call(script, "Start", null);
				}
			}
			Triggers(frame);
			foreach (MonoBehaviour script in Scripts(frame)) {
				if (script.gameObject.activeInHierarchy) {
					Call(script, "Update", null);
				}
			}

			List<Invocation> due = invokes.FindAll(i => i.due <= clock);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Invocation call in due) {
				if (invokes.Remove(call)) {
					Call(call.target, call.method, null);
				}
			}

			foreach (GameObject o in destroyed) {
				Destroy(o);
			}
			destroyed.Clear();
			Input.keysDown.Clear();
			if (levelToLoad >= 0) {
				int level = levelToLoad;
				levelToLoad = -1;
				LoadLevel(level);
			}
		}

		private static List<MonoBehaviour> Scripts (List<GameObject> frame) {
			return frame.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		// OnTriggerEnter2D goes to both objects on the first frame that their boxes overlap.
		private static void Triggers (List<GameObject> frame) {
			List<BoxCollider2D> colliders = new List<BoxCollider2D>();
			foreach (GameObject o in frame) {
				BoxCollider2D box = o.GetComponent<BoxCollider2D>();
				if (box != null && o.activeInHierarchy) {
					colliders.Add(box);
				}
			}
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					BoxCollider2D a = colliders[i];
					BoxCollider2D b = colliders[j];
					if (!Overlap(a, b)) {
						continue;
					}
					now.Add((a, b));
					if (!touching.Contains((a, b)) && !destroyed.Contains(a.gameObject) && !destroyed.Contains(b.gameObject)) {
						// Any two overlapping active boxes get the message here. Unity sends
						// OnTriggerEnter2D only when one of the colliders is a trigger and one of
						// the objects has a Rigidbody2D.
						a.gameObject.SendMessage("OnTriggerEnter2D", b);
						b.gameObject.SendMessage("OnTriggerEnter2D", a);
					}
				}
			}
			touching = now;
		}

		private static bool Overlap (BoxCollider2D a, BoxCollider2D b) {
			Vector3 pa = a.transform.position, pb = b.transform.position;
			Vector3 sa = a.transform.lossyScale, sb = b.transform.lossyScale;
			return Math.Abs(pa.x - pb.x) * 2 < Math.Abs(a.size.x * sa.x) + Math.Abs(b.size.x * sb.x)
				&& Math.Abs(pa.y - pb.y) * 2 < Math.Abs(a.size.y * sa.y) + Math.Abs(b.size.y * sb.y);
		}

		internal static void Call (Component target, string name, object value) {
			MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
				// An exception in a script leaves Step at once and reaches the host's loop,
				// whereas Unity logs it and goes on with the other scripts.
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		// Removes the object with its children and their pending Invokes.
		private static void Destroy (GameObject o) {
			foreach (Transform child in o.transform.children.ToArray()) {
				Destroy(child.gameObject);
			}
			o.transform.parent = null;
			objects.Remove(o);
			invokes.RemoveAll(i => i.target.gameObject == o);
		}
	}
}
