// Stand-in for iTween, the tween library: the calls that the scripts make. Each tween is a component
// of its object that advances once a frame; every curve is linear.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInOutBounce, easeInBounce }
	public enum LoopType { none, loop, pingPong }

	internal LoopType loop;
	internal int loops = -1;
	string kind;
	Hashtable args;
	Action<float> step;
	float time, t;
	bool back;

	public static Hashtable Hash (params object [] args) {
		var table = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static iTween MoveTo (GameObject target, Hashtable args) {
		var tr = target.transform;
		if (args.Contains ("islocal") && (bool)args ["islocal"])
			return Run (target, "MoveTo", args, tr.localPosition, Axes (args, tr.localPosition), v => tr.localPosition = v);
		// Only the x, y and z entries are read; a "position" entry, which iTween accepts, is
		// ignored here.
		return Run (target, "MoveTo", args, tr.position, Axes (args, tr.position), v => tr.position = v);
	}

	public static iTween RotateTo (GameObject target, Hashtable args) {
		var tr = target.transform;
		return Run (target, "RotateTo", args, tr.eulerAngles, Axes (args, tr.eulerAngles), v => tr.eulerAngles = v);
	}

	// Counts in whole turns.
	public static iTween RotateBy (GameObject target, Hashtable args) {
		var tr = target.transform;
		return Run (target, "RotateBy", args, tr.eulerAngles, tr.eulerAngles + Axes (args, Vector3.zero) * 360, v => tr.eulerAngles = v);
	}

	public static iTween ScaleTo (GameObject target, Hashtable args) {
		var tr = target.transform;
		return Run (target, "ScaleTo", args, tr.localScale, args.Contains ("scale") ? (Vector3)args ["scale"] : Axes (args, tr.localScale), v => tr.localScale = v);
	}

	public static iTween ScaleAdd (GameObject target, Hashtable args) {
		var tr = target.transform;
		return Run (target, "ScaleAdd", args, tr.localScale, tr.localScale + (Vector3)args ["scale"], v => tr.localScale = v);
	}

	// Turns the object by random amounts within the amount, then back to where it started.
	public static iTween ShakeRotation (GameObject target, Hashtable args) {
		var tr = target.transform;
		var start = tr.eulerAngles;
		var a = (Vector3)args ["amount"];
		var random = new System.Random ();
		Func<float, float> shake = d => (float)(random.NextDouble () * 2 - 1) * d;
		return Run (target, "ShakeRotation", args, 0, p => tr.eulerAngles = p > 0 && p < 1 ? start + new Vector3 (shake (a.x), shake (a.y), shake (a.z)) : start);
	}

	public static void Stop (GameObject target) {
		foreach (var tween in Tweens (target))
			Destroy (tween);
	}

	public static void Pause (GameObject target) {
		foreach (var tween in Tweens (target))
			tween.enabled = false;
	}

	public static void Resume (GameObject target) {
		foreach (var tween in Tweens (target))
			tween.enabled = true;
	}

	static iTween [] Tweens (GameObject target) {
		return target.components.OfType<iTween> ().ToArray ();
	}

	static float Get (Hashtable args, string key, float value) {
		return args.Contains (key) ? Convert.ToSingle (args [key]) : value;
	}

	// Only the axes given change.
	static Vector3 Axes (Hashtable args, Vector3 v) {
		return new Vector3 (Get (args, "x", v.x), Get (args, "y", v.y), Get (args, "z", v.z));
	}

	static iTween Run (GameObject target, string kind, Hashtable args, Vector3 from, Vector3 to, Action<Vector3> set) {
		return Run (target, kind, args, (to - from).magnitude, p => set (Vector3.Lerp (from, to, p)));
	}

	// A new tween of a kind replaces the one of that kind running on the object; with a speed, the
	// time follows from the distance.
	static iTween Run (GameObject target, string kind, Hashtable args, float distance, Action<float> step) {
		foreach (var old in Tweens (target).Where (x => x.kind == kind))
			Destroy (old);
		var tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.step = step;
		tween.loop = args.Contains ("looptype") ? (LoopType)args ["looptype"] : LoopType.none;
		// A "delay" entry is not read here, so the tween starts on the next frame; iTween would
		// wait it out first.
		tween.time = args.Contains ("speed") ? distance / Get (args, "speed", 1) : Get (args, "time", 1);
		return tween;
	}

	void Update () {
		t += Time.deltaTime;
		float p = time > 0 ? Math.Min (t / time, 1) : 1;
		step (back ? 1 - p : p);
		if (p < 1)
			return;
		t = 0;
		back = loop == LoopType.pingPong && !back;
		if (loop == LoopType.none || --loops == 0) {
			Destroy (this);
			if (args.Contains ("oncomplete"))
				((GameObject)(args ["oncompletetarget"] ?? gameObject)).SendMessage ((string)args ["oncomplete"]);
		}
	}
}
