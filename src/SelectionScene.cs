/*
 * Runs a two-choice screen in which the objects named "1" and "2" pulse in scale. A click inside
 * either one's sprite bounds stores the choice in the static chocolateSelection, plays a click
 * sound and a particle burst at the click point, and loads the loading scene 1.5 seconds later. A
 * "1" click passes scene number 7 and a "2" click passes 6. Update turns mouse button events into
 * begin, move and end calls, and only the begin step acts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

using DG.Tweening;

public class SelectionScene : MonoBehaviour {
	private bool isMouseDown;
	bool touchEnable = true;
	public static int chocolateSelection = 2;
	void Start(){
		// Fixes the camera to a 3:2 aspect, the same value the other scenes set.
		Camera.main.aspect = 1.5f; 
		ElneRex.ShowAddBanner (ElneRex.BannerPosition.Bottom);

		// SetLoops(-1) repeats the 0.7-second scale tween without end until DOPause stops it on
		// selection.
		GameObject.Find ("1").transform.DOScale (0.9f, 0.7f).SetLoops (-1);
		GameObject.Find ("2").transform.DOScale (0.9f, 0.7f).SetLoops (-1);
	}
	void Update(){
		if (Input.GetMouseButtonDown(0))
		{
			isMouseDown = true;
			onTouchBegan ();
		}
		if (isMouseDown) {
			onTouchMoved ();
		}
		if (Input.GetMouseButtonUp(0))
		{
			isMouseDown = false;
			onTouchEnded ();
		}

	}
	bool  onTouchBegan(){
		Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		touchPos.z = 0;


		// touchEnable is cleared on the first hit and never set back here, so later clicks are
		// ignored while the delayed load is pending.
		if (touchEnable) {


			if (GameObject.Find ("1").GetComponent<SpriteRenderer> ().bounds.Contains (touchPos)) {
				touchEnable = false;
				GameObject.Find ("1").transform.DOPause ();
				chocolateSelection = 1;

				GameObject.Find ("clickSound").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("Liberate_02 Butterfly").transform.position = touchPos;
				GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

				Invoke ("goToSceneSeven", 1.5f);

			} 

			if (GameObject.Find ("2").GetComponent<SpriteRenderer> ().bounds.Contains (touchPos)) {
				touchEnable = false;
				chocolateSelection = 2;


				GameObject.Find ("2").transform.DOPause ();

				GameObject.Find ("clickSound").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("Liberate_02 Butterfly").transform.position = touchPos;
				GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

				Invoke ("goToSceneSix", 1.5f);

			} 

		}
		return true;
	}
	void goToSceneSix(){
		LoadingSceneChoc.SceneNumber = 6;
		SceneManager.LoadScene ("LoadingSceneC");

	}
	void goToSceneSeven(){
		LoadingSceneChoc.SceneNumber = 7;
		SceneManager.LoadScene ("LoadingSceneC");

	}
	void onTouchMoved(){
		Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		touchPos.z = 0;

	}
	void onTouchEnded(){
		Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		touchPos.z = 0;

	}
}
