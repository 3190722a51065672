// Stand-in for the Unity engine: game objects and their components, as the scripts and the example call them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		/// <summary>
		/// Only components can be destroyed here, a game object fails the cast, and removal happens
		/// at once; Unity also accepts game objects and destroys at the end of the frame.
		/// </summary>
		public static void Destroy(Object component) {
			Component c = (Component)component;
			c.gameObject.components.Remove(c);
		}
	}

	public class GameObject : Object {
		public static List<GameObject> all = new();
		internal List<Component> components = new();
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		public GameObject(string name) {
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		// Reaches private methods too.
		public void SendMessage(string method, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				b.Send(method, value);
		}
		internal static T[] All<T>() => all.SelectMany(g => g.components.OfType<T>()).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name => gameObject.name;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.tag == tag;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		internal void Send(string method, object value = null) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	// A child moves and turns with its parent.
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition, localScale = new(1, 1, 1);
		public Quaternion localRotation = new(0, 0, 0, 1);
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}
		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public void Rotate(Vector3 degrees) { localRotation = localRotation * Quaternion.Euler(degrees); }
	}

	public enum ForceMode { Force, Acceleration }

	// Mass is 1, so a force and an acceleration change the velocity alike.
	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;
		internal Vector3 spin;
		/// <summary>
		/// The velocity changes at once, rather than during the next physics step as in Unity.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += force * Time.fixedDeltaTime; }
		public void AddTorque(Vector3 torque) { spin += torque * Time.fixedDeltaTime; }
	}

	// A box of its transform's localScale around its position.
	public class Collider : Component {
		public bool isTrigger;
		internal Vector3 low => transform.position - transform.localScale / 2;
		internal Vector3 high => low + transform.localScale;
	}

	public class Collision {
		public Transform transform;
	}

	// Holds its connectedBody still where the joint is.
	public class Joint : Component {
		public Vector3 anchor;
		public Rigidbody connectedBody;
	}
	public class CharacterJoint : Joint { }
	public class HingeJoint : Joint { }

	public class Material : Object {
		public Color color;
	}
	public class Renderer : Component {
		public Material material = new();
	}

	public class Camera : Component {
		public static Camera main => GameObject.all.Find(g => g.tag == "MainCamera")?.GetComponent<Camera>();
		public static Camera mainCamera => main;
	}

	public class AudioClip : Object { }
	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) { System.Console.WriteLine("sound " + clip.name); }
	}
}
