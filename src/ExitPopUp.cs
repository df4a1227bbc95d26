/*
 * Shows an exit confirmation panel when Escape is pressed, tints it with a random colour from
 * arrayOfColors, and hides the main-page buttons while it is open. The Yes, No, rate and more-fun
 * handlers are public so UI buttons can call them, and each plays the click sound first. No
 * restores the white tint and brings the hidden buttons back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitPopUp : MonoBehaviour {

	public GameObject ExitPopBg;
	public GameObject playOfMainPage;
	public GameObject rateOfMainPage;
	public GameObject moreFunOfMainPage;

	public AudioSource buttonAudioSource;
	public AudioClip buttonClickSound;


	public string RateUs_Android;
	public string MoreFun_Android;
	public string RateUs_iOS;
	public string MoreFun_iOS;


	public Color[] arrayOfColors = new Color[7];
	// Use this for initialization
	void Start () {
		ExitPopBg.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		// GetKey stays true on every frame the key is held, so the activeSelf check stops the open
		// panel from being re-tinted each frame.
		if (Input.GetKey (KeyCode.Escape) && !ExitPopBg.activeSelf) {
			// The integer Random.Range excludes its upper bound, so with 7 colours the index runs
			// from 0 to 6; arrayOfColors must not be empty.
			ExitPopBg.GetComponent<Image> ().color = arrayOfColors [Random.Range (0, arrayOfColors.Length)];
			Debug.Log ("Exit Button Pressed");

			ExitPopBg.SetActive (true);

			if (playOfMainPage != null)
				playOfMainPage.SetActive (false);
			if (rateOfMainPage != null)
				rateOfMainPage.SetActive (false);
			if (moreFunOfMainPage != null)
				moreFunOfMainPage.SetActive (false);
		}
	}


	public void YesButton () {
		buttonAudioSource.PlayOneShot (buttonClickSound);
		Application.Quit ();
	}

	public void NoButton () {
		buttonAudioSource.PlayOneShot (buttonClickSound);
		ExitPopBg.GetComponent<Image> ().color = Color.white;

		ExitPopBg.SetActive (false);
		if (playOfMainPage != null)
			playOfMainPage.SetActive (true);
		if (rateOfMainPage != null)
			rateOfMainPage.SetActive (true);
		if (moreFunOfMainPage != null)
			moreFunOfMainPage.SetActive (true);
	}

	public void rateButton () {
		buttonAudioSource.PlayOneShot (buttonClickSound);
		Application.OpenURL (RateUs_Android);
	}

	public void moreFunButton () {
		buttonAudioSource.PlayOneShot (buttonClickSound);
		Application.OpenURL (MoreFun_Android);
	}

}
