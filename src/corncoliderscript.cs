/*
 * Runs a timed sequence when something enters the trigger of a "fan_tag" object. A "corn_tag"
 * object makes the fan spin with sound, is hidden after a second and retagged "plant_tag", and
 * raises the shared GameManagerPopCorn.Instance.corn_count, which Start resets to zero. When the
 * count reaches five, the "next" object moves to a fixed position. A "plant_tag" object is instead
 * rotated after a delay.
 */
using UnityEngine;
using System.Collections;

public class corncoliderscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Resetting here means the count starts from zero each time this object starts.
	GameManagerPopCorn.Instance.corn_count = 0;

	}
	
	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// Runs as a coroutine so the handler can wait between steps. The tags are checked only after
	/// the 0.2 s delay.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{
		yield return new WaitForSeconds (0.2f);
		if (transform.gameObject.transform.tag =="fan_tag") {
			
			if (col.gameObject.transform.tag=="corn_tag") {
				
				Debug.Log ("cornnnnn");
				
				// Turning off both colliders stops new triggers while the sequence runs. This
				// fan's collider is turned back on near the end.
				gameObject.GetComponent<BoxCollider> ().enabled = false;
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				iTween.RotateBy (gameObject, iTween.Hash("z",90f,"speed",200f,"time",0.7f,"looptype",iTween.LoopType.loop));
				GameObject.Find ("fan_sound").GetComponent<AudioSource> ().Play ();
				yield return new WaitForSeconds (1);
				
				col.gameObject.SetActive(false);
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;


				iTween.Stop (gameObject);
				GameObject.Find ("fan_sound").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("star").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("cmplt").GetComponent<AudioSource> ().Play ();

				yield return new WaitForSeconds (1.2f);

				GameManagerPopCorn.Instance.corn_count ++;
				StartCoroutine (corn_move ());
				// After this tag change, the same object takes the plant branch if it enters
				// again, so it is not counted twice.
				col.gameObject.tag ="plant_tag";


				GameObject.Find("b_down").GetComponent<JawPoP> ().enabled = true;

				gameObject.GetComponent<BoxCollider> ().enabled = true;
				
				// An exact equality test, so this fires once, when the fifth corn is counted.
				if (GameManagerPopCorn.Instance.corn_count == 5) {

					iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x",4.25f,"y",2.42f,"easetype",iTween.EaseType.linear));
				}
				
				
				
				
				
			} 

			else if (col.gameObject.transform.tag=="plant_tag") {
				
				Debug.Log ("plantss");
				
				yield return new WaitForSeconds (1.5f);
				
				iTween.RotateTo(col.gameObject,iTween.Hash("z",100f,"easetype",iTween.EaseType.linear,"time",0.7f));
				
			}
			
			


			}




		}


	/// <summary>
	/// Shows t_corn, then after 0.5 s moves it in local space. After one more second it hides
	/// t_corn and moves it to a second local position.
	/// </summary>
	IEnumerator corn_move()
	{
		GameObject.Find ("t_corn").GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("t_corn"), iTween.Hash("x",-0.98f, "y",0.19f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("t_corn").GetComponent<SpriteRenderer> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("t_corn"), iTween.Hash("x",-1.85f, "y",0.94f,"easetype",iTween.EaseType.linear,"islocal",true));

	}






	}
