// Stand-in for the Unity engine: input, time, levels, log, gizmos, physics, and the frame that the host runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Input {
		static HashSet<string> held = new(), last = new();
		static Dictionary<string, float> axes = new();
		// One frame's state from a typed line: a bare token holds that button, Name=value sets an axis.
		public static void Set(string line) {
			last = held;
			held = new();
			axes.Clear();
			foreach (string token in line.Split(',')) {
				string[] pair = token.Trim().Split('=');
				if (pair.Length > 1)
					axes[pair[0]] = float.Parse(pair[1]);
				else
					held.Add(pair[0]);
			}
		}
		public static bool GetButton(string button) => held.Contains(button);
		public static bool GetButtonDown(string button) => held.Contains(button) && !last.Contains(button);
		// The left mouse button is Fire1.
		public static bool GetMouseButtonDown(int button) => GetButtonDown("Fire1");
		public static float GetAxis(string axis) => axes.GetValueOrDefault(axis);
	}

	public static class Time {
		/// <summary>
		/// Both are fixed at 0.02 here; in Unity deltaTime is the measured length of each frame.
		/// </summary>
		public const float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
	}

	public static class Application {
		public static string loadedLevelName;
		public static void LoadLevel(string name) { loadedLevelName = name; }
		// New scripts get Awake then Start; then every FixedUpdate, a physics step, every Update, the gizmos.
		public static void RunFrame() {
			MonoBehaviour[] fresh = GameObject.All<MonoBehaviour>().Where(b => !b.started).ToArray();
			foreach (MonoBehaviour b in fresh)
				b.started = true;
			Each(fresh, "Awake");
			Each(fresh, "Start");
			// Exactly one FixedUpdate pass and one physics step run per frame here; Unity runs as
			// many as the elapsed time calls for, possibly none.
			Each(GameObject.All<MonoBehaviour>(), "FixedUpdate");
			Physics.Step();
			Each(GameObject.All<MonoBehaviour>(), "Update");
			if (Input.GetButton("Gizmos"))
				Each(GameObject.All<MonoBehaviour>(), "OnDrawGizmos");
		}
		static void Each(MonoBehaviour[] behaviours, string method) {
			foreach (MonoBehaviour b in behaviours)
				b.Send(method);
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Draws as text, a line a shape.
	public static class Gizmos {
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { Console.WriteLine($"gizmo sphere {center} radius {radius}"); }
		public static void DrawRay(Vector3 from, Vector3 direction) { Console.WriteLine($"gizmo ray {from} {direction} {color}"); }
	}

	// No gravity, no collision response, no joint solving.
	public static class Physics {
		static HashSet<(Collider, Collider)> touching = new();

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) {
			hit = new();
			bool found = false;
			foreach (Collider c in GameObject.All<Collider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0)) {
				float near = float.MinValue, far = float.MaxValue;
				for (int i = 0; i < 3; i++) {
					float a = (c.low[i] - ray.origin[i]) / ray.direction[i], b = (c.high[i] - ray.origin[i]) / ray.direction[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (near >= 0 && near <= far && near <= distance) {
					distance = near;
					hit.point = ray.origin + ray.direction * near;
					found = true;
				}
			}
			return found;
		}

		internal static void Step() {
			foreach (Rigidbody b in GameObject.All<Rigidbody>().Where(b => !b.isKinematic)) {
				b.transform.position += b.velocity * Time.fixedDeltaTime;
				b.transform.rotation = Quaternion.Euler(b.spin * (Time.fixedDeltaTime * 180 / Mathf.PI)) * b.transform.rotation;
			}
			foreach (Joint j in GameObject.All<Joint>().Where(j => j.connectedBody != null)) {
				j.connectedBody.velocity = Vector3.zero;
				j.connectedBody.transform.position = j.transform.position;
			}
			Collider[] c = GameObject.All<Collider>();
			HashSet<(Collider, Collider)> now = new();
			for (int i = 0; i < c.Length; i++)
				for (int k = i + 1; k < c.Length; k++)
					if (Enumerable.Range(0, 3).All(n => c[i].low[n] <= c[k].high[n] && c[k].low[n] <= c[i].high[n])
						&& now.Add((c[i], c[k])) && !touching.Contains((c[i], c[k]))) {
						Enter(c[i], c[k]);
						Enter(c[k], c[i]);
					}
			touching = now;
		}

		static void Enter(Collider self, Collider other) {
			if (self.isTrigger || other.isTrigger)
				self.gameObject.SendMessage("OnTriggerEnter", other);
			else
				self.gameObject.SendMessage("OnCollisionEnter", new Collision { transform = other.transform });
		}
	}
}
