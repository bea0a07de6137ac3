// Stand-in for the Unity player loop: the scene list, the frame (Start, Update, NavMeshAgent moves,
// triggers, Invoke, then Destroy and scene loads at the end) and its clock. Not a Unity type: the
// host example drives the game through it, as the engine drives a build.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Call {
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		/// <summary>The objects of the loaded scene; a prefab is removed from it by the host.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Action[] scenes;
		static int pendingScene;
		internal static double time;
		public static int scene { get; private set; }
		public static bool quit { get; internal set; }

		/// <summary>Opens the save, seeds Random, registers the scene builders in build order and loads scene 0.</summary>
		public static void Start(string savePath, params Action[] builders) {
			PlayerPrefs.Open(savePath);
			Screen.sleepTimeout = 0;
			Random.InitState(0);
			time = 0;
			quit = false;
			scenes = builders;
			Load(0);
		}

		internal static void LoadScene(int index) {
			pendingScene = index;
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			List<MonoBehaviour> scripts = objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
				if (Live(script)) {
					if (!script.enableSent) {
						script.enableSent = true;
						Send(script, "OnEnable");
					}
					script.started = true;
					Send(script, "Start");
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (script.started && Live(script)) {
					Send(script, "Update");
				}
			}
			foreach (NavMeshAgent agent in objects.SelectMany(go => go.components.OfType<NavMeshAgent>()).ToList()) {
				if (Live(agent) && agent.hasDestination) {
					agent.transform.position = Vector3.MoveTowards(agent.transform.position, agent.destination, agent.speed * deltaTime);
				}
			}
			Triggers();
			foreach (Call call in invokes.Where(c => c.due <= time + 1e-6).OrderBy(c => c.due).ToList()) {
				invokes.Remove(call);
				Send(call.target, call.method);
			}
			foreach (GameObject go in destroyed) {
				go.destroyed = true;
				objects.Remove(go);
			}
			destroyed.Clear();
			invokes.RemoveAll(c => c.target.gameObject.destroyed);
			if (pendingScene >= 0) {
				Load(pendingScene);
			}
		}

		static void Load(int index) {
			foreach (GameObject go in objects) {
				go.destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
			touching.Clear();
			pendingScene = -1;
			scene = index;
			scenes[index]();
		}

		/// <summary>OnTriggerEnter on both objects' scripts when two colliders begin to overlap.</summary>
		static void Triggers() {
			List<Collider> colliders = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider>()).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius) {
						now.Add((a, b));
						if (!touching.Contains((a, b))) {
							Enter(a, b);
							Enter(b, a);
						}
					}
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Enter(Collider self, Collider other) {
			foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList()) {
				Send(script, "OnTriggerEnter", other);
			}
		}

		static bool Live(Behaviour b) {
			return b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
		}

		/// <summary>Calls a script's message method, public or private, when it has one.</summary>
		internal static void Send(MonoBehaviour script, string method, params object[] args) {
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke(script, m.GetParameters().Length == 0 ? null : args);
			}
		}
	}
}
