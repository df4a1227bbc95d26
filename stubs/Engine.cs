// Stand-in for the Unity engine's running part, driven by the host (example/, tests): the build list,
// scene loads, frames of a fixed Time.deltaTime, collisions, messages and printing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// Scene names by build index, and the code that fills each scene of this project.
		public static string [] buildList = new string [0];
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static HashSet<GameObject> kept = new HashSet<GameObject> ();
		internal static object pending;
		internal static double now;
		static long frames;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		public static void Print (object text) {
			Console.WriteLine ("[{0:0.00}] {1}", now, text);
		}

		public static GameObject Named (string name) {
			return objects.FirstOrDefault (g => g.name == name);
		}

		public static Component [] Components (GameObject g) {
			return g.components.ToArray ();
		}

		internal static void Remove (Func<GameObject, bool> gone) {
			foreach (var g in objects.Where (gone).ToList ()) {
				g.destroyed = true;
				objects.Remove (g);
			}
		}

		// Ends every object not kept by DontDestroyOnLoad and fills the scene, by name or build index.
		public static void Load (object scene) {
			pending = null;
			Remove (g => !kept.Any (k => g.transform.IsChildOf (k.transform)));
			int index = scene is int i ? i : Array.IndexOf (buildList, scene);
			string name = scene as string ?? (index >= 0 && index < buildList.Length ? buildList [index] : null);
			Application.loadedLevel = index;
			Action fill = null;
			if (name != null)
				scenes.TryGetValue (name, out fill);
			Print (((fill == null ? "loaded an empty scene " : "loaded scene ") + index + " " + name).TrimEnd ());
			fill?.Invoke ();
		}

		public static void Frame () {
			now = ++frames * (double)Time.deltaTime;
			Collide ();
			foreach (var b in Behaviours ())
				if (b.enabled && b.alive) {
					if (!b.started) {
						b.started = true;
						Call (b, "Start", null);
					}
					Call (b, "Update", null);
				}
			foreach (var b in Behaviours ())
				foreach (var r in b.routines.Where (r => r.Value <= now + 1e-5).Select (r => r.Key).ToList ())
					if (b.alive && b.routines.ContainsKey (r))
						b.Step (r);
			Input.mouseDown = Input.mouseUp = false;
			if (pending != null)
				Load (pending);
		}

		static List<MonoBehaviour> Behaviours () {
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		// OnTriggerEnter goes to both objects when two enabled colliders begin to overlap.
		static void Collide () {
			var all = objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Collider> ()).Where (c => c.enabled).ToList ();
			var overlaps = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all [i].bounds.Intersects (all [j].bounds) && overlaps.Add ((all [i], all [j])) && !touching.Contains ((all [i], all [j]))) {
						Send (all [i].gameObject, "OnTriggerEnter", all [j]);
						Send (all [j].gameObject, "OnTriggerEnter", all [i]);
					}
			touching = overlaps;
		}

		internal static bool Send (GameObject target, string methodName, object value) {
			return target.components.OfType<MonoBehaviour> ().ToList ().Count (b => Call (b, methodName, value)) > 0;
		}

		// Finds the method by name, public or not; a value goes to its parameter or is dropped, and
		// a method that returns IEnumerator runs as a coroutine of its behaviour.
		internal static bool Call (MonoBehaviour b, string methodName, object value) {
			MethodInfo m = null;
			for (var t = b.GetType (); m == null && t != null && methodName != null; t = t.BaseType)
				m = t.GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (m == null)
				return false;
			if (m.Invoke (b, m.GetParameters ().Length == 0 ? null : new [] { value }) is IEnumerator routine)
				b.StartCoroutine (routine);
			return true;
		}
	}
}
