// Stand-in for Unity's value types and static services: Vector3, Quaternion, Random, Debug, Time,
// Screen, SleepTimeout, Application, PlayerPrefs and HideInInspector.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static float Distance(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		/// <summary>Moves current toward target by at most maxDistanceDelta, never past it.</summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta || distance == 0) {
				return target;
			}
			float f = maxDistanceDelta / distance;
			Vector3 d = target - current;
			return new Vector3(current.x + d.x * f, current.y + d.y * f, current.z + d.z * f);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion identity {
			get { return new Quaternion { w = 1 }; }
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static void InitState(int seed) {
			random = new System.Random(seed);
		}

		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class Application {
		/// <summary>No browser here: the address is printed.</summary>
		public static void OpenURL(string url) {
			Console.WriteLine("Open URL: " + url);
		}

		/// <summary>Tells the host to stop.</summary>
		public static void Quit() {
			Console.WriteLine("Quit");
			Engine.quit = true;
		}
	}

	/// <summary>Ints kept in memory and in a key=value text file, if the host names one.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string path;

		internal static void Open(string savePath) {
			path = savePath;
			values.Clear();
			if (path != null && File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					string[] pair = line.Split('=');
					if (pair.Length == 2) {
						values[pair[0].Trim()] = int.Parse(pair[1].Trim());
					}
				}
			}
		}

		public static int GetInt(string key) {
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
			if (path != null) {
				File.WriteAllLines(path, values.Select(kv => kv.Key + "=" + kv.Value));
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
