// Stand-in for the Unity components the scripts use: Collider (a trigger sphere), Rigidbody, Canvas,
// Camera, NavMeshAgent (walks straight to its destination, no navigation mesh) and Animation.
namespace UnityEngine {
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Canvas : Behaviour {
	}

	public class Camera : Behaviour {
		/// <summary>The active, enabled camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled && go.tag == "MainCamera" && go.activeInHierarchy) {
						return camera;
					}
				}
				return null;
			}
		}
	}

	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		internal Vector3 destination;
		internal bool hasDestination;

		public bool SetDestination(Vector3 target) {
			destination = target;
			hasDestination = true;
			return true;
		}
	}

	/// <summary>Nothing is drawn here, so playing an animation does nothing.</summary>
	public class Animation : Behaviour {
		public void Play(string animation) {
		}
	}
}
