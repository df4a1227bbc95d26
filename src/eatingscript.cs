/*
 * Plays a scene driven only by timers. Start shows a banner through ElneRex, clears the "load"
 * PlayerPref, hides the second child, and starts two looping blink coroutines and the intro text.
 * text_work starts both character loops two seconds apart; each loop animates hands and a pack,
 * shows popcorn, plays sounds and then restarts itself. Update watches "load" to switch to
 * "mainscene". home_button, which nothing in this class starts, stops the voice clips and loads
 * "LoadingSceneC" with scene number 27.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class eatingscript : MonoBehaviour {

	public GameObject closed1,closed2,txt,c1_hnd1,c1_hnd2,c2_hnd1,c2_hnd2,pack1,pack2,lyr_pop1,lyr_pop2,pop1,pop2,home;
	public AudioSource txt_s,scmp,cmp,amazing,nice,clk,wow,fun,eat_s1,eat_s2;
	public ParticleSystem f_prt,gud;
	// Use this for initialization
	void Start () 
	{
		ElneRex.ShowAddBanner (ElneRex.BannerPosition.BOTTOM);
		// Clearing "load" on entry keeps an old value of 1 from triggering the reload in the first
		// Update.
		PlayerPrefs.SetInt ("load",0);
		
		this.gameObject.transform.GetChild (1).gameObject.SetActive (false);

		StartCoroutine (eyeswork1 ());
		StartCoroutine (eyeswork2 ());
		StartCoroutine (text_work ());

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Checked every frame. Setting it back to 0 before loading keeps the request from firing
		// twice.
		if (PlayerPrefs.GetInt ("load") == 1) {
			
			PlayerPrefs.SetInt ("load", 0);
			UnityEngine.Application.LoadLevel ("mainscene");
			
			
		}
		
	}
	
	
	/// <summary>
	/// One blink takes 1.1 s: 0.5 s open, 0.5 s closed, then a 0.1 s gap. Each pass starts a new
	/// coroutine and the current one ends.
	/// </summary>
	IEnumerator eyeswork1()
	{
		yield return new WaitForSeconds (0.5f);
		closed1.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		closed1.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		StartCoroutine (eyeswork1 ());
	}
	
	/// <summary>
	/// Uses the same timing as eyeswork1. Start launches both in the same frame, so the two eyes
	/// blink together.
	/// </summary>
	IEnumerator eyeswork2()
	{
		yield return new WaitForSeconds (0.5f);
		closed2.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		closed2.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		StartCoroutine (eyeswork2 ());
	}
	
	/// <summary>
	/// Timeline: the text scales over 2 s and is hidden at 2.6 s. Character 1 starts at 3.6 s;
	/// character 2 and the wow sound start at 5.6 s.
	/// </summary>
	IEnumerator text_work()
	{
		txt_s.Play ();
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo(txt,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",2f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (2.5f);
		txt.SetActive (false);
		txt_s.Stop ();
		yield return new WaitForSeconds (1f);
		StartCoroutine (chrcter1_work ());
		yield return new WaitForSeconds (2f);
		StartCoroutine (chrcter2_work ());
	wow.Play ();
	}
	
	/// <summary>
	/// One cycle lasts 7.5 s (0.5+1.5+1+1.5+3) before it restarts itself. ScaleAdd adds 0.4 to x
	/// and y on every cycle, so lyr_pop1 is larger after each repeat.
	/// </summary>
	IEnumerator chrcter1_work()
	{
		yield return new WaitForSeconds (0.5f);
		iTween.RotateTo (c1_hnd1, iTween.Hash ("z", 21f,"easetype",iTween.EaseType.linear,"time",0.5f));
		iTween.RotateTo (c1_hnd2, iTween.Hash ("z", -15.54f,"easetype",iTween.EaseType.linear,"time",0.5f));
		iTween.MoveTo (pack1,iTween.Hash("y",0.116f,"easetype",iTween.EaseType.linear,"time",0.5f,"islocal",true));
		iTween.ScaleAdd (lyr_pop1, iTween.Hash ("scale", new Vector3 (0.4f, 0.4f, 1f), "easetype", iTween.EaseType.linear, "time", 2f));
		yield return new WaitForSeconds (1.5f);
		iTween.RotateTo (c1_hnd1, iTween.Hash ("z", 0f,"easetype",iTween.EaseType.linear,"time",0.5f));
		iTween.RotateTo (c1_hnd2, iTween.Hash ("z", 0f,"easetype",iTween.EaseType.linear,"time",0.5f));
		iTween.MoveTo (pack1,iTween.Hash("y",-0.2f,"easetype",iTween.EaseType.linear,"time",0.5f,"islocal",true));
		yield return new WaitForSeconds (1f);
		// The popcorn, the eating sound and the smile animator stay on together for 1.5 s. Then
		// the particle burst plays and they are turned off.
		pop1.SetActive (true);
		eat_s1.Play ();
		GameObject.Find ("smile1").GetComponent<Animator> ().enabled = true;
		amazing.Play ();
		yield return new WaitForSeconds (1.5f);
		gud.Play ();
		pop1.SetActive (false);
		eat_s1.Stop ();
		GameObject.Find ("smile1").GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (3f);
		StartCoroutine (chrcter1_work ());
	}
	
	/// <summary>
	/// One cycle lasts 7.1 s (0.1+1.5+1+1.5+3). This run keeps going after it restarts itself, so
	/// it can also show the home button.
	/// </summary>
	IEnumerator chrcter2_work()
	{
	fun.Play ();
		yield return new WaitForSeconds (0.1f);
		iTween.RotateTo (c2_hnd1, iTween.Hash ("z", 33.54f,"easetype",iTween.EaseType.linear,"time",0.5f));
		iTween.RotateTo (c2_hnd2, iTween.Hash ("z", -39.6f,"easetype",iTween.EaseType.linear,"time",0.5f));
		iTween.MoveTo (pack2,iTween.Hash("y",2.33f,"easetype",iTween.EaseType.linear,"time",0.5f,"islocal",true));
		yield return new WaitForSeconds (1.5f);
		iTween.RotateTo (c2_hnd1, iTween.Hash ("z", 0f,"easetype",iTween.EaseType.linear,"time",0.5f));
		iTween.RotateTo (c2_hnd2, iTween.Hash ("z", 0f,"easetype",iTween.EaseType.linear,"time",0.5f));
		iTween.MoveTo (pack2,iTween.Hash("y",1.38f,"easetype",iTween.EaseType.linear,"time",0.5f,"islocal",true));
		yield return new WaitForSeconds (1f);
		pop2.SetActive (true);
		eat_s2.Play ();
		GameObject.Find ("smile2").GetComponent<Animator> ().enabled = true;
		nice.Play ();
		yield return new WaitForSeconds (1.5f);
		gud.Play ();
		pop2.SetActive (false);
		eat_s2.Stop ();
		GameObject.Find ("smile2").GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (3f);
		StartCoroutine (chrcter2_work ());
		// Comes 4 s after the restart, 11.1 s into the cycle. Every cycle reaches this line, so it
		// turns home on again and adds another ping-pong scale tween to it.
		yield return new WaitForSeconds (4f);
		home.SetActive (true);
		iTween.ScaleTo (home,iTween.Hash("scale",new Vector3(0.9f,1.1f,1f),"looptype",iTween.LoopType.pingPong,"time",0.6f));
	}
	
	/// <summary>
	/// Stops the voice clips and plays the click. After 0.5 s it plays the particles and sound, and
	/// after 2 s more it sets the scene number and loads the scene.
	/// </summary>
	IEnumerator home_button()
	{
		fun.Stop ();
		amazing.Stop ();
		nice.Stop ();
		wow.Stop ();
		
		clk.Play ();
		
		yield return new WaitForSeconds (0.5f);
		
		f_prt.Play ();
		
		scmp.Play ();
		
		yield return new WaitForSeconds (2f);
		// The static value is set before LoadScene, so it is already in place when the next scene
		// starts.
		LoadingSceneChoc.SceneNumber = 27;
		Debug.Log(""+LoadingSceneChoc.SceneNumber);
		SceneManager.LoadScene ("LoadingSceneC");
		// Turns back on the child hidden in Start. This runs right after the LoadScene call.
		this.gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}
}
