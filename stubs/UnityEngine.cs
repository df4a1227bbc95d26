// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that the scripts in src/ call. Engine.cs beside it is the host's side: scenes, frames, input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static void Destroy (Object obj) {
			if (obj is Component c)
				c.gameObject.components.Remove (c);
			else if (obj is GameObject g)
				Engine.Remove (o => o.transform.IsChildOf (g.transform));
			// Destroy takes effect at once here, while Unity waits until the end of the frame.
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object target) {
			// Only a GameObject is accepted here; Unity also takes a component and keeps its
			// object.
			Engine.kept.Add ((GameObject)target);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			// No OnEnable or OnDisable is sent here, unlike Unity.
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof (T));
		}

		public Component GetComponent (Type type) {
			// A missing component is added and returned here, unlike Unity, which returns null.
			return components.FirstOrDefault (type.IsInstanceOfType) ?? AddComponent (type);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		// A new behaviour gets, for each public field of type GameObject or of a component type that
		// is still null, the scene's object of that name, as the editor would have wired it.
		public Component AddComponent (Type type) {
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			if (c is MonoBehaviour b) {
				foreach (var f in type.GetFields (BindingFlags.Public | BindingFlags.Instance).Where (f => f.GetValue (c) == null))
					if (f.FieldType == typeof (GameObject))
						f.SetValue (c, Find (f.Name));
					else if (typeof (Component).IsAssignableFrom (f.FieldType))
						f.SetValue (c, Find (f.Name).GetComponent (f.FieldType));
				Engine.Call (b, "Awake", null);
			}
			return c;
		}

		public void SendMessage (string methodName, object value = null) {
			if (!Engine.Send (this, methodName, value))
				Engine.Print ("error: no receiver for " + methodName + " on " + name);
		}

		public static GameObject Find (string name) {
			// A name that matches nothing gives a new empty object here, unlike Unity, which
			// returns null; inactive objects are found too, which Unity's Find skips.
			return Engine.Named (name) ?? new GameObject (name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		// A sprite or a box: centred on the object, the size of its scale.
		internal Bounds box { get { return new Bounds (transform.position, transform.localScale); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal bool alive { get { return !destroyed && !gameObject.destroyed; } }
		internal Dictionary<IEnumerator, double> routines = new Dictionary<IEnumerator, double> ();

		public void StartCoroutine (IEnumerator routine) {
			Step (routine);
		}

		public void StartCoroutine (string methodName) {
			Engine.Call (this, methodName, null);
		}

		public void Invoke (string methodName, float time) {
			StartCoroutine (Later (methodName, time));
		}

		IEnumerator Later (string methodName, float time) {
			yield return new WaitForSeconds (time);
			Engine.Call (this, methodName, null);
		}

		// Runs the routine up to its next yield; it is due again when its wait has passed.
		internal void Step (IEnumerator routine) {
			if (!routine.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			var wait = routine.Current as WaitForSeconds;
			routines [routine] = Engine.now + (wait == null ? 0 : wait.seconds);
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition, eulerAngles, localScale = Vector3.one;

		public Vector3 position {
			// Parent rotation and scale are ignored here; Unity applies them.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Translate (float x, float y, float z) {
			localPosition += new Vector3 (x, y, z);
		}

		public Transform GetChild (int index) {
			return Engine.objects.Where (g => g.transform.parent == this).ElementAt (index).transform;
		}

		public bool IsChildOf (Transform other) {
			return this == other || parent != null && parent.IsChildOf (other);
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
		public static readonly Vector3 zero = new Vector3 (0, 0, 0), one = new Vector3 (1, 1, 1);

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * t;
		}

		public override string ToString () {
			return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color white = new Color (1, 1, 1);

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return string.Format ("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public bool Contains (Vector3 point) {
			return Reaches (point, Vector3.zero);
		}

		public bool Intersects (Bounds other) {
			return Reaches (other.center, other.size * 0.5f);
		}

		bool Reaches (Vector3 c, Vector3 half) {
			return Math.Abs (c.x - center.x) <= size.x / 2 + half.x && Math.Abs (c.y - center.y) <= size.y / 2 + half.y && Math.Abs (c.z - center.z) <= size.z / 2 + half.z;
		}

		public override string ToString () {
			return center + " size " + size;
		}
	}

	public enum KeyCode { Escape }

	public static class Time {
		public static float deltaTime = 1 / 60f;
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Print (message);
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static int GetInt (string key) {
			// Values live only in memory and are lost when the program ends, unlike Unity's saved
			// prefs.
			return values.GetValueOrDefault (key);
		}
	}

	// The host sets the mouse and keys; mouseDown and mouseUp last one frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) { return keys.Contains (key); }
		/// <summary>
		/// The button argument is ignored, so every button reads as the left one here; Unity tells
		/// them apart.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return mouseDown; }
		public static bool GetMouseButtonUp (int button) { return mouseUp; }
	}

	// Screen units are world units here.
	public class Camera : Behaviour {
		public static Camera main = new Camera ();
		public float aspect;

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}

	public static class Application {
		public static int loadedLevel;

		public static void OpenURL (string url) {
			Engine.Print ("open " + url);
		}

		public static void Quit () {
			Engine.Print ("quit");
			Engine.quit = true;
		}

		public static void LoadLevel (string name) {
			Engine.pending = name;
		}

		public static void LoadLevel (int index) {
			Engine.pending = index;
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public Bounds bounds { get { return box; } }
	}

	public class Collider : Behaviour {
		public Bounds bounds { get { return box; } }
	}

	public class BoxCollider : Collider {
	}

	public class Animator : Behaviour {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Nothing is heard, and isPlaying stays true until Stop, unlike Unity, where it turns
		/// false when the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { isPlaying = true; }
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Color color = Color.white;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			Application.LoadLevel (sceneName);
		}

		public static void LoadScene (int sceneBuildIndex) {
			Application.LoadLevel (sceneBuildIndex);
		}
	}
}
