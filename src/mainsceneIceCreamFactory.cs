/*
 * Sets up the title screen by fixing the camera aspect, keeping the background-sound object alive
 * across scene loads, and bouncing the play button and title into place. The title, rate and
 * more-games objects then rock back and forth. Each of the three coroutines plays a click sound
 * and a particle effect and waits half a second. It then either loads the loading scene with scene
 * number 1 or opens a store page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Diagnostics;
using Debug = UnityEngine.Debug;



public class mainsceneIceCreamFactory : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.5f; 


		// DontDestroyOnLoad keeps the background music playing through the scenes loaded
		// afterwards.
		DontDestroyOnLoad (GameObject.Find("bgsound"));
		iTween.MoveTo (GameObject.Find ("play"), iTween.Hash ("y", -0.4f, "easetype", iTween.EaseType.easeInOutBounce , "speed" , 2.0f));
		iTween.MoveTo (GameObject.Find ("title"), iTween.Hash ("x", 0.13f,"y", 1.24f ,"easetype", iTween.EaseType.easeInOutBounce , "speed" , 2.0f));


		// With pingPong, the "z" target swings the title between its start angle and 20 degrees,
		// paced by speed rather than a fixed time.
		iTween.RotateTo (GameObject.Find ("title"), iTween.Hash ("z", 20.0f  ,"easetype", iTween.EaseType.linear , "speed" ,50.0f, "looptype" , iTween.LoopType.pingPong));
		iTween.RotateTo (GameObject.Find ("rateus"), iTween.Hash ("z", 5.0f  ,"easetype", iTween.EaseType.linear , "speed" ,100.0f, "looptype" , iTween.LoopType.pingPong));
		iTween.RotateTo (GameObject.Find ("moregames"), iTween.Hash ("z", 5.0f  ,"easetype", iTween.EaseType.linear , "speed" ,100.0f, "looptype" , iTween.LoopType.pingPong));

	}

	IEnumerator play1()
	{

		GameObject.Find ("click1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hit").GetComponent<ParticleSystem> ().Play ();

		// The half-second wait lets the click sound and particles play before the scene or page
		// changes.
		yield return new WaitForSeconds (0.5f);

		LoadingScene.SceneNumber = 1;

		SceneManager.LoadScene ("LoadingScene");

	}
	IEnumerator rateus1()
	{
		GameObject.Find ("click1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hit2").GetComponent<ParticleSystem> ().Play ();

		yield return new WaitForSeconds (0.5f);

		Application.OpenURL ("http://itunes.com/apps/renvinex/ice.cream.game");

	}
	IEnumerator moregames1() {
		GameObject.Find ("click1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hit1").GetComponent<ParticleSystem> ().Play ();

		yield return new WaitForSeconds (0.5f);

		Application.OpenURL ("http://itunes.com/apps/renvinex");
	}





	// Update is called once per frame
	void Update () {
	
	}
}
