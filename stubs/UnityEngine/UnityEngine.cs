// A plain stand-in of the Unity engine (Unity 4 API), not the engine itself: only what the
// game's scripts in src/ call, and what a host (example/) needs to drive them. No rendering,
// no physics steps and no scene files: the host makes the objects and sends the messages.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		bool destroyed;

		/// <summary>
		/// Here the object goes at once; Unity destroys it at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj != null) obj.destroyed = true;
			if (obj is GameObject) GameObject.all.Remove ((GameObject)obj);
		}
		// all the objects not destroyed, the components of each with them
		public static T[] FindObjectsOfType<T> () where T : Object {
			// Inactive objects are included here; Unity's version returns only active ones.
			return GameObject.all.SelectMany (g => g.components.Prepend<Object> (g)).OfType<T> ().ToArray ();
		}
		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public string tag;
		public int layer;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
			transform = AddComponent<Transform> ();
		}
		public void SetActive (bool value) {
			activeSelf = value;
		}
		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}
		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public static GameObject FindGameObjectWithTag (string tag) {
			// This ignores activeSelf and gives null for any tag. Unity throws for an undefined
			// tag and finds only active objects.
			return all.Find (g => g.tag == tag);
		}
		// calls the method of that name on each component that has one, as the engine does
		public void SendMessage (string methodName, object value = null) {
			// A component without the method is skipped silently; Unity's default logs an error
			// when nothing receives the message.
			foreach (Component c in components.ToArray ()) {
				MethodInfo method = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) method.Invoke (c, method.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public void Translate (Vector3 translation) {
			position = new Vector3 (position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
		public static Vector3 operator - (Vector3 a) {
			return new Vector3 (-a.x, -a.y, -a.z);
		}
		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct LayerMask {
		public int value;
	}

	public enum KeyCode {
		None,
		Escape
	}

	// kept in memory for the run
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			object value;
			return prefs.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}
		public static void SetInt (string key, int value) {
			prefs[key] = value;
		}
		public static string GetString (string key) {
			object value;
			return prefs.TryGetValue (key, out value) && value is string ? (string)value : "";
		}
		public static void SetString (string key, string value) {
			prefs[key] = value;
		}
		public static void DeleteAll () {
			prefs.Clear ();
		}
	}

	// the host sets the time of a frame
	public static class Time {
		public static float deltaTime;
	}

	// the host sets the player's input for one frame
	public static class Input {
		public static KeyCode keyDown;
		public static bool mouseDown;
		public static float horizontal;

		public static bool GetKeyDown (KeyCode key) {
			return key == keyDown;
		}
		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseDown;
		}
		public static float GetAxis (string axisName) {
			return axisName == "Horizontal" ? horizontal : 0f;
		}
	}

	// keeps the scene asked for; the host loads it
	public static class Application {
		public static string loadedLevelName = "";
		public static bool quit;

		public static void LoadLevel (string name) {
			loadedLevelName = name;
		}
		public static void Quit () {
			quit = true;
		}
	}

	public class Camera : Behaviour {
		public static Camera main;
		public float aspect;
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip played;

		public void PlayOneShot (AudioClip clip) {
			played = clip;
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> values = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			values[name] = value;
		}
		public bool GetBool (string name) {
			bool value;
			return values.TryGetValue (name, out value) && value;
		}
	}

	public class GUIText : Behaviour {
		public string text;
	}

	// no gravity and no moving: a force changes the velocity at once, for a mass of 1
	public class Rigidbody2D : Component {
		public Vector2 velocity;

		public void AddForce (Vector2 force) {
			velocity = new Vector2 (velocity.x + force.x, velocity.y + force.y);
		}
	}

	public class Collider2D : Behaviour {
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public static class Physics2D {
		// a collider of an object on a layer of the mask within the radius of the point
		public static Collider2D OverlapCircle (Vector2 point, float radius, LayerMask layerMask) {
			foreach (GameObject g in GameObject.all) {
				Vector3 p = g.transform.position;
				Collider2D collider = g.GetComponent<Collider2D> ();
				if (collider != null && (layerMask.value & 1 << g.layer) != 0 && (p.x - point.x) * (p.x - point.x) + (p.y - point.y) * (p.y - point.y) <= radius * radius) {
					return collider;
				}
			}
			return null;
		}
	}
}
