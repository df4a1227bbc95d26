// The host: loads build index 0, then plays the player's actions from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	public static void Main () {
		Scenes.Build ();
		Engine.Load (0);
		string line;
		// Each input line is one action; the loop ends at end of input or once Application.Quit
		// has set Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Act (line);
	}

	public static void Act (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// rest is the trimmed text after the first word, so object names may hold spaces: "show
		// egg 1" looks up "egg 1", and a blank line gives an empty rest.
		string rest = line.Trim ().Substring (words.FirstOrDefault ()?.Length ?? 0).Trim ();
		var named = Engine.Named (rest);
		var from = words.Length == 3 ? Engine.Named (words [1]) : null;
		var onto = words.Length == 3 ? Engine.Named (words [2]) : null;
		switch (words.FirstOrDefault ()) {
		case "tap" when named != null:
			Press (named.transform.position);
			Release ();
			break;
		case "press" when named != null:
			Press (named.transform.position);
			break;
		case "release":
			Release ();
			break;
		case "drag" when from != null && onto != null:
			Vector3 start = from.transform.position, end = onto.transform.position;
			Press (start);
			// Ten frames each move the mouse a tenth further, so the last one, at t = 1, ends
			// exactly on the target before the release.
			for (int i = 1; i <= 10; i++) {
				Input.mousePosition = Vector3.Lerp (start, end, i / 10f);
				Engine.Frame ();
			}
			Release ();
			break;
		case "key" when Enum.TryParse (rest, out KeyCode key):
			Input.keys.Add (key);
			Engine.Frame ();
			Input.keys.Clear ();
			break;
		case "wait" when float.TryParse (rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
			// Seconds become whole frames: "wait 1.5" at 1/60 s a frame runs 90 frames; zero or
			// less runs none.
			for (int i = (int)Math.Round (seconds / Time.deltaTime); i > 0 && !Engine.quit; i--)
				Engine.Frame ();
			break;
		case "show" when named != null:
			Show (named);
			break;
		case "scene" when rest != "":
			// A number loads by build index and other text by name, at once rather than at the end
			// of a frame.
			Engine.Load (int.TryParse (rest, out int index) ? index : rest);
			break;
		default:
			if (words.Length > 0)
				Console.WriteLine ("cannot follow: " + line);
			break;
		}
	}

	static void Press (Vector3 position) {
		Input.mousePosition = position;
		Input.mouseDown = true;
		Engine.Frame ();
	}

	static void Release () {
		Input.mouseUp = true;
		Engine.Frame ();
	}

	// The object's state, then each component with its public values.
	static void Show (GameObject g) {
		Console.WriteLine (g.name + ": active " + g.activeInHierarchy);
		foreach (var c in Engine.Components (g)) {
			// Members declared on Component and Object, such as name and tag, are left out;
			// enabled, declared on Behaviour, is shown.
			var values = c.GetType ().GetMembers (BindingFlags.Public | BindingFlags.Instance)
				.Where (m => (m is FieldInfo || m is PropertyInfo) && m.DeclaringType != typeof (Component) && m.DeclaringType != typeof (UnityEngine.Object))
				.Select (m => m.Name + " " + Text (m is FieldInfo f ? f.GetValue (c) : ((PropertyInfo)m).GetValue (c)));
			Console.WriteLine ("  " + c.GetType ().Name + ": " + string.Join (", ", values));
		}
	}

	static string Text (object value) {
		if (value is UnityEngine.Object o)
			return o.name;
		if (value is System.Collections.IEnumerable list && !(value is string))
			return "[" + string.Join (", ", list.Cast<object> ().Select (Text)) + "]";
		return value?.ToString () ?? "null";
	}
}
