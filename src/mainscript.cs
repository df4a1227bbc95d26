/*
 * Runs the title scene: the title, play button, eyes and hand animate in loops, and a play tap
 * loads fieldingscene. Start launches eyeswork and hand_work, and each restarts itself at its end,
 * so both loop while the object exists.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using  GoogleMobileAds.Api;
public class mainscript : MonoBehaviour {
	public GameObject titl,play,more,rate,closed,c_hnd,c_corn;
	public Sprite ply;
	public ParticleSystem f_prt,p_ply;
	public AudioSource clik,scmp,eat_s;
	void Start ()
	{
		StartCoroutine("eyeswork");
		iTween.ShakeRotation (titl,iTween.Hash ("amount",new Vector3(6f,7f,5), "time", 1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong)); 
		iTween.ScaleTo(play,iTween.Hash("scale",new Vector3(0.9f,1.1f,1),"time",0.7f,"easetype",iTween.EaseType.easeInBounce,"looptype",iTween.LoopType.pingPong));
		StartCoroutine("hand_work");
		// bg_sound is looked up by name and started only when it is not already playing, so a
		// running track is not restarted from its beginning.
		if(!GameObject.Find("bg_sound").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("bg_sound").GetComponent<AudioSource>().Play();
		}
	}
	void Update () {
	}
	
	IEnumerator eyeswork(){
		yield return new WaitForSeconds(0.5f);
		closed.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		closed.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		// One blink cycle lasts 1.1 s: 0.5 open, 0.5 closed and 0.1 open, after which the
		// coroutine starts a fresh copy of itself.
		StartCoroutine("eyeswork");
	}
	
	IEnumerator play_buton()
	{
		clik.Play();
		p_ply.Play();	
		// The sprite swap and particles give feedback, and the scene loads 2.5 s after the tap.
		play.GetComponent<SpriteRenderer>().sprite=ply;
		yield return new WaitForSeconds(0.5f);
		scmp.Play();
		f_prt.Play();
		
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("fieldingscene");
	}
	public void rate_buton ()
	{
		// Both store buttons pass a fixed address to Application.OpenURL.
		Application.OpenURL("http://itunes.com/apps/sampledeveloper/my.popcorn.factory");
	}
	public void more_buton ()
	{
		Application.OpenURL("http://itunes.com/apps/sampledeveloper");
	}
	IEnumerator hand_work()
	{
		
		yield return new WaitForSeconds(0.1f);
		// One cycle takes 5.2 s. The hand turns to z = 6.05, then the lips Animator and eat_s run
		// for 1.9 s with c_corn hidden 0.7 s in. The hand then returns to -28.59, and c_corn
		// reappears 0.7 s later.
		iTween.RotateTo(c_hnd,iTween.Hash("z",6.05,"time",0.7f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("lips").GetComponent<Animator>().enabled=true;
		eat_s.Play();
		yield return new WaitForSeconds(0.7f);
		c_corn.SetActive(false);
		yield return new WaitForSeconds(1.2f);
		eat_s.Stop();
		GameObject.Find("lips").GetComponent<Animator>().enabled=false;
		iTween.RotateTo(c_hnd,iTween.Hash("z",-28.59,"time",0.7f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.7f);
		c_corn.SetActive(true);
		yield return new WaitForSeconds(2f);
		StartCoroutine("hand_work");

	}

}
