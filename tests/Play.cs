using System;
using System.IO;
using UnityEngine;

// The stand-in engine is one global state.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

// Plays example/'s scenes through the player's actions, as the start command does.
public abstract class Play {
	readonly StringWriter output = new StringWriter ();

	protected Play () {
		Console.SetOut (output);
		Engine.quit = false;
		Scenes.Build ();
	}

	protected static void Do (params string [] actions) {
		foreach (var action in actions)
			Program.Act (action);
	}

	protected static GameObject Obj (string name) {
		return GameObject.Find (name);
	}

	protected static T Get<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected string Printed { get { return output.ToString (); } }
}
