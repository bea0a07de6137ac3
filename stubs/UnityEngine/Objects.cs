// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour): only what the game's scripts and the host example call.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			Engine.destroyed.Add((GameObject)obj);
		}

		/// <summary>Copies a GameObject with its components; the copy is live at once.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					copy.components.Add(c.CopyTo(copy));
				}
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; }
		internal bool destroyed;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>A new object is in the loaded scene.</summary>
		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (value == activeSelf) {
				return;
			}
			activeSelf = value;
			foreach (Component c in components.ToArray()) {
				MonoBehaviour script = c as MonoBehaviour;
				if (script != null && script.enableSent != value) {
					script.enableSent = value;
					Engine.Send(script, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T) {
					return c as T;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>The first active object in the scene with this tag, or null.</summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject go in Engine.objects) {
				if (go.tag == tag && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	/// <summary>Positions are kept in world space; a parent only decides what is shown.</summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Transform root {
			get { return parent == null ? this : parent.root; }
		}

		public void SetParent(Transform p) {
			parent = p;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal bool enableSent;

		/// <summary>Calls the named method on this script once that much game time has passed.</summary>
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Engine.time + time });
		}

		internal override Component CopyTo(GameObject owner) {
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
			copy.started = false;
			copy.enableSent = false;
			return copy;
		}
	}
}
