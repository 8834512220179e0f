// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour): a plain host that runs the scripts here; Engine drives the frames.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;

		public static Object Instantiate (Object original) {
			// Only a GameObject can be copied here; a component throws on the cast. The copy has
			// no parent and takes the original's local position as its world position, whereas
			// Unity also copies components and keeps the original's world position.
			return ((GameObject)original).Clone(original.name + "(Clone)");
		}

		public static T Instantiate<T> (T original) where T : Object {
			return (T)Instantiate((Object)original);
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) {
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			// No OnEnable or OnDisable is sent here, unlike in Unity.
			active = value;
		}

		public Component AddComponent (System.Type type) {
			Component component = (Component)System.Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		// Calls the method on every script of the object that has it.
		public void SendMessage (string methodName, object value = null) {
			// A name that no component has is silently skipped, whereas Unity's default
			// SendMessage logs an error when nothing receives it.
			foreach (Component component in components.ToArray()) {
				Engine.Call(component, methodName, value);
			}
		}

		// The first active object of that name, as Unity's GameObject.Find.
		public static GameObject Find (string name) {
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		internal GameObject Clone (string cloneName) {
			GameObject copy = (GameObject)MemberwiseClone();
			copy.name = cloneName;
			copy.components = new List<Component>();
			foreach (Component component in components) {
				Component c = component.Copy();
				c.gameObject = copy;
				copy.components.Add(c);
			}
			copy.transform = copy.GetComponent<Transform>();
			Engine.objects.Add(copy);
			foreach (Transform child in transform.children) {
				child.gameObject.Clone(child.gameObject.name).transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy () {
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.clock + time });
		}

		internal override Component Copy () {
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				// The local position is kept, so the world position moves with the new parent.
				// Unity's parent setter instead keeps the world position.
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}

		public Transform Find (string name) {
			return children.Find(c => c.gameObject.name == name);
		}

		public Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		// World position through the parents' positions and scales; rotation is left out.
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				if (parent == null) {
					localPosition = value;
				} else {
					Vector3 scale = parent.lossyScale;
					Vector3 d = value - parent.position;
					localPosition = new Vector3(d.x / scale.x, d.y / scale.y, d.z / scale.z);
				}
			}
		}

		internal override Component Copy () {
			Transform copy = (Transform)base.Copy();
			copy.children = new List<Transform>();
			copy.parentTransform = null;
			return copy;
		}
	}
}
