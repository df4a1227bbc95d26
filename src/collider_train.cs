/*
 * Runs when the object named "basket" enters the trigger of the object named "train". It locks the
 * basket in place and swaps basket1 for basket2 with a sound and particles. The train then drives
 * off, and the next button drops in.
 */
using UnityEngine;
using System.Collections;

public class collider_train : MonoBehaviour {

	public GameObject basket1;
	public GameObject basket2;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits below stagger the
	/// steps without blocking frames.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col){


		if(this.gameObject.transform.name=="train" && col.gameObject.transform.name=="basket") {




			// Disabling the collider and removing DragIce stops the basket from being dragged or
			// triggering again.
			col.gameObject.GetComponent<BoxCollider>().enabled=false;

			Destroy (col.gameObject.GetComponent<DragIce>());

			GameObject.Find ("handd2").GetComponent<SpriteRenderer> ().enabled = false;
			basket1.SetActive (false);
			basket2.SetActive (true);
			GameObject.Find ("stars").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("hit3").GetComponent<ParticleSystem> ().Play ();

			yield return new WaitForSeconds (1.0f);

			GameObject.Find("trainsound").GetComponent<AudioSource>().Play();

			iTween.MoveTo(GameObject.Find("train"),iTween.Hash("x" , 13.44f , "easetype" , iTween.EaseType.linear , "time" , 2.0f , "islocal" , true));

			yield return new WaitForSeconds (2.2f);

			GameObject.Find("trainsound").GetComponent<AudioSource>().Stop();
	
			iTween.MoveTo(GameObject.Find("nextbutton"),iTween.Hash("y" , -2.4f , "easetype" , iTween.EaseType.easeInOutBounce , "time" , 1.5f , "islocal" , true));

		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
