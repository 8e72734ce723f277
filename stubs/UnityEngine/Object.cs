// Stands in for Unity's engine: objects, components and behaviours, with only the members that the
// game's scripts, the player and the tests call. No rendering, no sound device, no gravity or collisions.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		string ownName;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		// False when null or destroyed, as in Unity.
		public static implicit operator bool(Object o) {
			return o != null && !o.destroyed;
		}

		public static void Destroy(Object o) {
			o.destroyed = true;
			Component c = o as Component;
			if (c != null)
				c.gameObject.components.Remove(c);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		// A new object belongs to the loaded scene.
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Host.scene.Add(this);
		}

		// A RectTransform takes the place of the plain Transform, as on a UI object.
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			if (c is Transform) {
				components.Remove(transform);
				transform = c as Transform;
			}
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name) {
			return Host.scene.Find(g => g.name == name);
		}

		// Calls the method of that name, private ones too, on each behaviour still on this object.
		public void SendMessage(string method, object value) {
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				if (components.Contains(b))
					b.Call(method, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<KeyValuePair<string, double>> invokes = new List<KeyValuePair<string, double>>();

		// The delay counts scaled time.
		public void Invoke(string method, float delay) {
			invokes.Add(new KeyValuePair<string, double>(method, Host.clock + delay));
		}

		internal void Call(string method, object value) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		public Vector3 localScale = new Vector3(1, 1, 1);

		public void Rotate(Vector3 eulers) {
			rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		// Turns forward toward the target, with no roll.
		public void LookAt(Vector3 target) {
			Vector3 d = target - position;
			float degrees = 180 / (float)System.Math.PI;
			rotation = Quaternion.Euler(-(float)System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) * degrees, (float)System.Math.Atan2(d.x, d.z) * degrees, 0);
		}
	}

	public class RectTransform : Transform {
		public enum Axis { Horizontal, Vertical }

		public Vector2 anchorMin, anchorMax;
		public Vector2 sizeDelta = new Vector2(100, 100);

		public void SetSizeWithCurrentAnchors(Axis axis, float size) {
			if (axis == Axis.Horizontal)
				sizeDelta.x = size;
			else
				sizeDelta.y = size;
		}
	}

	// Mass 1; it moves after each fixed step (Host.Frame), with no gravity.
	public class Rigidbody : Component {
		public Vector3 velocity;
		internal bool asleep;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce(Vector3 force) {
			velocity += force * 0.02f;
		}

		public void Sleep() {
			velocity = new Vector3(0, 0, 0);
			asleep = true;
		}

		public void WakeUp() {
			asleep = false;
		}
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Renderer : Behaviour {
	}

	// Sprites and clips are named blank placeholders.
	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		// No sound device: prints what would play.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			System.Console.WriteLine("sound " + clip.name + " at " + position);
		}
	}
}
