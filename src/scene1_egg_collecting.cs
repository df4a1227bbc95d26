/*
 * Runs the egg-collecting scene. Start sends murga1 and murga2 toward opposite x positions on
 * repeating loops, enables the hens animation after two seconds, and slides the basket in two
 * seconds later. Each egg-tagged object that enters the object named "back" raises
 * GameManagerIce.Instance.eggscount and appears in the matching one of six slots. The sixth egg
 * disables that catcher and, after two seconds, drives the train in. The train's completion
 * callback step1 enables the basket and train colliders for the drag that collider_train handles.
 * next1 loads the loading scene with scene number 12.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Diagnostics;
using Debug = UnityEngine.Debug;


public class scene1_egg_collecting : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		Camera.main.aspect = 1.5f; 
		ElneRex.ShowAddBanner (ElneRex.BannerPosition.BottomLeft);

		iTween.MoveTo(GameObject.Find("murga2"),iTween.Hash("x" , -7.7f , "easetype" , iTween.EaseType.linear , "speed" , 2.1f , "looptype" , iTween.LoopType.loop));
		iTween.MoveTo(GameObject.Find("murga1"),iTween.Hash("x" , 7.7f , "easetype" , iTween.EaseType.linear , "speed" , 2.1f , "looptype" , iTween.LoopType.loop));

		yield return new WaitForSeconds (2.0f);

		GameObject.Find ("hens").GetComponent<Animator> ().enabled = true;

		yield return new WaitForSeconds (2.0f);



		iTween.MoveTo(GameObject.Find("basket"),iTween.Hash("x" , -2.59f , "easetype" , iTween.EaseType.easeInOutBounce , "time" , 1.0f , "islocal" , true));



	}

	IEnumerator OnTriggerEnter(Collider col){


		// Any other pairing ends the coroutine at once without counting or revealing anything.
		if ((this.gameObject.transform.name == "back") && (col.gameObject.transform.tag == "eggs")) {
			// The count lives on GameManagerIce.Instance and is never reset in this script. For
			// example, the third egg raises it from 2 to 3 and reveals eg3 below.
			GameManagerIce.Instance.eggscount++;
			Debug.Log("collide ho rha hai");
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			Destroy (col.gameObject.GetComponent<DragIce> ());
			GameObject.Find ("stars").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("hit2").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("handd").GetComponent<SpriteRenderer> ().enabled = false;
		} else {
			yield break;
		}
		// Only a counted egg reaches these checks. The current count picks the slot to reveal and
		// hides the egg's sprite.
		if (GameManagerIce.Instance.eggscount == 1) {
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("eg1").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (GameManagerIce.Instance.eggscount == 2) {
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("eg2").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (GameManagerIce.Instance.eggscount == 3) {
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("eg3").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (GameManagerIce.Instance.eggscount == 4) {
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("eg4").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (GameManagerIce.Instance.eggscount == 5) {
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("eg5").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (GameManagerIce.Instance.eggscount == 6) {
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("eg6").GetComponent<SpriteRenderer> ().enabled = true;
			// Disabling the catcher at six stops further eggs from pushing the count past the last
			// slot.
			GameObject.Find("back").GetComponent<BoxCollider>().enabled=false;

			yield return new WaitForSeconds (2.0f);

			GameObject.Find("trainsound").GetComponent<AudioSource>().Play();

			// OnComplete names step1 with this object as target, so iTween calls it when the
			// 3-second move ends.
			iTween.MoveTo(GameObject.Find("train"),iTween.Hash("x" , 6.44f , "easetype" , iTween.EaseType.linear , "time" , 3.0f , "islocal" , true,"OnComplete" , "step1" , "OnCompleteTarget", this.gameObject));
		}
	}

	void step1(){
		GameObject.Find("trainsound").GetComponent<AudioSource>().Stop();
		GameObject.Find("basket").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("train").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find ("handd2").GetComponent<SpriteRenderer> ().enabled = true;
	}

	IEnumerator next1() {
		GameObject.Find ("click1").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("nexthit").GetComponent<ParticleSystem> ().Play ();

		yield return new WaitForSeconds (0.5f);

		LoadingSceneChoc.SceneNumber = 12;

		Debug.Log ("" + LoadingSceneChoc.SceneNumber);

		SceneManager.LoadScene ("LoadingSceneC");
	}
		

	// Update is called once per frame
	void Update () {
	
	}
}
