// The host's part of the build: scene names by build index, and what each scene of this project holds,
// as the editor's scenes would (objects, positions, buttons, and the values a scene sets).
using System;
using UnityEngine;

public static class Scenes {
	public static void Build () {
		// Slots 0 to 25 hold build indexes; a slot no Add fills stays null, and loading it gives
		// an unnamed, empty scene.
		Engine.buildList = new string [26];
		Add (0, "mainscene", MainScene);
		Add (1, "recipes", Recipes);
		Add (2, "LoadingSceneC", () => new GameObject ("LoadingSceneChoc").AddComponent<LoadingSceneChoc> ());
		Add (3, "LoadingScene", () => new GameObject ("LoadingScene").AddComponent<LoadingScene> ());
		Add (4, "icecreamtitle", IceCreamTitle);
		Add (5, "stations", Stations);
		Add (11, "eggscene", Eggs);
		Add (20, "fieldingscene", Field);
		Add (21, "sepratingcorn", Corn);
		Add (22, "filterationscene", Filtering);
		// Index 23 has a name but no fill, so loading it prints "loaded an empty scene 23
		// popcornmaking" and creates nothing.
		Add (23, "popcornmaking", null);
		Add (24, "packingscene", Packing);
		Add (25, "eatingscene", Eating);
	}

	static void Add (int index, string name, Action fill) {
		Engine.buildList [index] = name;
		if (fill != null)
			Engine.scenes [name] = fill;
	}

	/// <summary>
	/// Positions are local to the parent, so a child moves with it; an inactive object and all its
	/// children are skipped by frames and collisions.
	/// </summary>
	static GameObject Obj (string name, float x = 0, float y = 0, bool active = true, GameObject parent = null) {
		var g = new GameObject (name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3 (x, y);
		g.SetActive (active);
		return g;
	}

	// The object that carries a scene script, with the two children that the script hides one of,
	// and the text that the script grows.
	static GameObject Carrier (string name) {
		var g = new GameObject (name);
		// txt is a root object made before the script, so a public field of that name would be
		// wired to it; children are made in order, so GetChild (0) is name + " 0".
		Obj ("txt").transform.localScale = Vector3.zero;
		Obj (name + " 0", parent: g);
		Obj (name + " 1", parent: g);
		return g;
	}

	static GameObject Button<T> (string name, float x, float y, GameObject target, string message, string upMessage = null, int number = 0, bool on = true, GameObject parent = null) where T : JawPoP {
		// The sprite box is one unit square around (x, y), so tapping the object's position hits
		// it; with on false the button ignores the mouse until enabled.
		var g = Obj (name, x, y, true, parent);
		var button = g.AddComponent<T> ();
		button.target = target;
		button.message = message;
		button.upMessage = upMessage;
		button.number = number;
		button.enabled = on;
		return g;
	}

	static GameObject Button (string name, float x, float y, GameObject target, string message, string upMessage = null, bool on = true, GameObject parent = null) {
		return Button<JawPoP> (name, x, y, target, message, upMessage, 0, on, parent);
	}

	static GameObject Piece (string name, string tag, float x, float y) {
		var g = Obj (name, x, y);
		g.tag = tag;
		// The collider, one unit square like the sprite, makes overlaps with other enabled
		// colliders send OnTriggerEnter to both objects.
		g.AddComponent<BoxCollider> ();
		g.AddComponent<DragIce> ();
		return g;
	}

	static void MainScene () {
		var main = new GameObject ("mainscript");
		var bg = Obj ("ExitPopBg");
		var play = Button ("play", 0, -2, main, "play_buton");
		var rate = Button ("rate", -3, -2, main, "rate_buton");
		var more = Button ("more", 3, -2, main, "more_buton");
		Obj ("closed", active: false);
		Obj ("lips").AddComponent<Animator> ().enabled = false;
		// Scripts are added after the objects they use; anything set after AddComponent lands
		// after Awake but before Start, which runs on the script's first frame.
		main.AddComponent<mainscript> ().ply = new Sprite { name = "ply" };
		var exit = main.AddComponent<ExitPopUp> ();
		exit.playOfMainPage = play;
		exit.rateOfMainPage = rate;
		exit.moreFunOfMainPage = more;
		for (int i = 0; i < 7; i++)
			exit.arrayOfColors [i] = new Color (1, i / 7f, 0.5f);
		exit.buttonClickSound = new AudioClip { name = "click" };
		exit.RateUs_Android = "market://details?id=factory.popcorn";
		exit.MoreFun_Android = "market://search?q=factory";
		Button ("Yes", -3, 1, main, "YesButton", parent: bg);
		Button ("No", -1, 1, main, "NoButton", parent: bg);
		Button ("RateUs", 1, 1, main, "rateButton", parent: bg);
		Button ("MoreFun", 3, 1, main, "moreFunButton", parent: bg);
	}

	static void Recipes () {
		Obj ("1", -3, 0);
		Obj ("2", 3, 0);
		new GameObject ("SelectionScene").AddComponent<SelectionScene> ();
	}

	static void IceCreamTitle () {
		var s = new GameObject ("mainsceneIceCreamFactory");
		Button<TorrezoIce> ("play", 0, 4, s, "play1");
		Button<TorrezoIce> ("rateus", -6, -3, s, "rateus1");
		Button<TorrezoIce> ("moregames", 6, -3, s, "moregames1");
		Obj ("title", 0, 6);
		var cloud = Obj ("cloud", -8, 4).AddComponent<cloudMove> ();
		cloud.speed = 0.02f;
		cloud.startingPoint = -10;
		cloud.endPoint = 10;
		s.AddComponent<mainsceneIceCreamFactory> ();
	}

	// The door row holds a station every 10 units; the arrows scroll it.
	static void Stations () {
		var s = new GameObject ("SelectionMainGame");
		var row = Obj ("doors");
		string [] names = { "Choco", "IceCream", "PopCorn" };
		for (int n = 1; n <= 3; n++) {
			// Door n and its button sit at x = 10n - 10, so 0, 10 and 20; as children of the row,
			// they move when the row does.
			Obj ("Door" + n, 10 * n - 10, 0, parent: row);
			Button<TorrezoIce> (names [n - 1], 10 * n - 10, -1, s, "Btn", number: n, parent: row);
		}
		Button<TorrezoIce> ("arrow1", 7, -3, s, "R", number: 1);
		Button<TorrezoIce> ("arrow2", -7, -3, s, "R", number: 2);
		s.AddComponent<SelectionMainGame> ().moveparent = row;
	}

	static void Eggs () {
		new GameObject ("GameManagerIce").AddComponent<GameManagerIce> ();
		var back = Obj ("back", 0, -0.5f);
		// Scaled to 3 by 1 at y -0.5, back's collider spans x -1.5 to 1.5 and y -1 to 0; an egg
		// dragged there triggers scene1_egg_collecting on back.
		back.transform.localScale = new Vector3 (3, 1, 1);
		back.AddComponent<BoxCollider> ();
		for (int i = 1; i <= 6; i++) {
			// i runs 1 to 6, placing eggs at x -5 to 7.5 in steps of 2.5 at y 3, each above a
			// hidden eg slot at y -4.
			Piece ("egg" + i, "eggs", 2.5f * i - 7.5f, 3);
			Obj ("eg" + i, 2.5f * i - 7.5f, -4).AddComponent<SpriteRenderer> ().enabled = false;
		}
		Obj ("handd2").AddComponent<SpriteRenderer> ().enabled = false;
		Obj ("hens").AddComponent<Animator> ().enabled = false;
		// The basket can be dragged, but its collider starts disabled, as does the train's, so
		// neither sends trigger events until enabled.
		Piece ("basket", "Untagged", -10, -3).GetComponent<BoxCollider> ().enabled = false;
		Obj ("basket2", active: false);
		var train = Obj ("train", -12, -3);
		train.AddComponent<BoxCollider> ().enabled = false;
		train.AddComponent<collider_train> ();
		Button<TorrezoIce> ("nextbutton", 6, 6, back, "next1");
		back.AddComponent<scene1_egg_collecting> ();
	}

	static void Field () {
		var s = Carrier ("fieldscript");
		string [] arrows = { "left", "right", "up", "down" };
		var control = new GameObject [5];
		for (int i = 1; i <= 4; i++)
			control [i] = Button ("b_" + arrows [i - 1], 2 * i - 11, -3, s, arrows [i - 1] + "_btn_down", arrows [i - 1] + "_btn_up", false);
		Button ("train1", -6, 3, s, "train_buton", on: false);
		Button ("next", 7, -3, s, "next_button");
		var field = s.AddComponent<fieldscript> ();
		field.butns = new bool [5];
		field.control_btn = control;
	}

	static void Corn () {
		new GameObject ("GameManagerPopCorn").AddComponent<GameManagerPopCorn> ();
		var fan = Obj ("fan");
		fan.tag = "fan_tag";
		fan.AddComponent<BoxCollider> ();
		for (int i = 1; i <= 5; i++)
			Piece ("corn" + i, "corn_tag", 2.5f * i - 7.5f, -3);
		Piece ("plant", "plant_tag", 7.5f, -3);
		Obj ("next", 6, 3);
		Obj ("b_down", -6, 3).AddComponent<JawPoP> ().enabled = false;
		fan.AddComponent<corncoliderscript> ();
	}

	static void Filtering () {
		var s = Carrier ("filterationscript");
		Button ("train1", -6, -3, s, "train_buton", on: false);
		// of and on share one spot; on starts inactive, so a tap there reaches only of, once it is
		// enabled.
		Button ("of", 0.18f, -1.32f, s, "off_buton_work", on: false);
		Button ("on", 0.18f, -1.32f, s, "on_buton_work").SetActive (false);
		Button ("nt1", -3.46f, 2.42f, s, "nut1_buton", on: false);
		Button ("nt2", -1.5f, 2.42f, s, "nut2_buton", on: false);
		Button ("nxt", 6, -3, s, "next_btn").SetActive (false);
		Obj ("black_corn", active: false);
		s.AddComponent<filterationscript> ();
	}

	static void Packing () {
		var s = Carrier ("packingscript");
		Button ("train1", -6, -3, s, "train_buton", on: false);
		Button ("butn", 0, -3, s, "main_buton_work", "action_up_btn");
		Button ("off", 3, -1, s, "off_buton_working", on: false);
		Obj ("on", 3, -1, false);
		for (int i = 1; i <= 3; i++)
			Obj ("corn_lyr" + i).transform.localScale = new Vector3 (1, 0, 1);
		Button ("nxt", 9, -2.83f, s, "next_buton_work");
		s.AddComponent<packingscript> ().pos = 1;
	}

	static void Eating () {
		var s = Carrier ("eatingscript");
		Button ("home", 6, -3, s, "home_button").SetActive (false);
		s.AddComponent<eatingscript> ();
	}
}
