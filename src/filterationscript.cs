/*
 * Runs a filtering scene in which a train arrives and leaves, then a switch and two taps release
 * corn through a net before a next button appears. Start shows the top banner and starts
 * train_work; after train_buton, text_work places the hand prompt and enables JawPoP on of alone.
 * off_buton_work, nut1_buton and nut2_buton each enable JawPoP on the next object, which fixes the
 * tap order, and on_buton_work undoes the running state. Update watches the stored 'load' value
 * and loads popcornmaking when it is 1.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
public class filterationscript : MonoBehaviour {
	public GameObject nt1,nt2,of,on,net,hnd,black_corn,tr1,tr2,tr3,tr4,t_bg,train,train_1,hnd1,nxt,txt;
	public ParticleSystem b_corn,n_corn,p_corn,clk_prt,clk_p1,clk_p2,clk_p3,cmplt,f_prt,leave,t_prt,p_prt;
	public AudioSource scmp,cmp,clk,pipe_s,txt_s,train_s;
	void Start () 
	{
		ElneRex.ShowAddBanner(ElneRex.BannerPosition.Top);
		// A leftover 'load' value from an earlier scene is cleared so Update does not switch
		// scenes at once.
		PlayerPrefs.SetInt("load",0);
		transform.GetChild(1).gameObject.SetActive(false);
		StartCoroutine("train_work");
	}
	void Update(){
		if(PlayerPrefs.GetInt("load")==1)
		{
			PlayerPrefs.SetInt("load",0);
			Application.LoadLevel("popcornmaking");
		}
	}
	IEnumerator nut1_buton()
	{
		nt1.GetComponent<JawPoP>().enabled=false;
		clk_p1.Play();
		clk.Play();
		// nt1 is scaled back to 1 and turned to z = 15 over 0.7 s. 1.6 s after the tap, nt2 starts
		// pulsing and receives JawPoP.
		iTween.ScaleTo(nt1,iTween.Hash("scale",new Vector3(1,1,1),"time",0.7f));
		hnd.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		iTween.RotateTo(nt1,iTween.Hash("z",15,"easetype",iTween.EaseType.linear,"time",0.7f));
		cmplt.Play();
		cmp.Play();
		yield return new WaitForSeconds(1.5f);
		iTween.ScaleTo(nt2,iTween.Hash("scale",new Vector3(1.1f,1.2f,1),"looptype",iTween.LoopType.pingPong,"time",0.7f));
		nt2.GetComponent<JawPoP>().enabled=true;
	}
	IEnumerator nut2_buton()
	{
		clk.Play();
		clk_p3.Play();
		nt2.GetComponent<JawPoP>().enabled=false;
		iTween.ScaleTo(nt2,iTween.Hash("scale",new Vector3(1,1,1),"time",0.7f));
		yield return new WaitForSeconds(0.1f);
		iTween.RotateTo(nt2,iTween.Hash("z",15,"easetype",iTween.EaseType.linear,"time",0.7f));
		yield return new WaitForSeconds(1f);
		// One second after nt2 turns, both corn particle systems, the pipe sound and p_prt start
		// together. pipe_s keeps playing until next_btn stops it.
		p_corn.Play();
		n_corn.Play();
		pipe_s.Play();
		p_prt.Play();
		cmplt.Play();
		cmp.Play();
		yield return new WaitForSeconds(1.5f);
		// black_corn appears 2.6 s after the tap, and nxt appears at 4.6 s (0.1 + 1 + 1.5 + 2).
		black_corn.SetActive(true);
		yield return new WaitForSeconds(2f);
		nxt.SetActive(true);
	}
	IEnumerator off_buton_work ()
	{
		clk.Play();
		clk_p2.Play();
		// hnd is hidden in the same frame its scale tween starts. It is then moved to (-3.46,
		// 2.42) and shown again 1.6 s after the tap.
		iTween.ScaleTo(hnd,iTween.Hash("scale",new Vector3(0.7f,0.7f,1),"time",0.7f));
		hnd.SetActive(false);
		on.GetComponent<JawPoP>().enabled=false;
		of.GetComponent<JawPoP>().enabled=false;
		yield return new WaitForSeconds(0.1f);
		of.SetActive(false);
		on.SetActive(true);
		yield return new WaitForSeconds(1f);
		// RotateTo with pingPong swings net between its current angle and z = 5 every 0.5 s until
		// on_buton_work rotates it back to 0.
		iTween.RotateTo(net,iTween.Hash("z",5,"easetype",iTween.EaseType.linear,"time",0.5f,"looptype",iTween.LoopType.pingPong));
		cmplt.Play();
		cmp.Play();
		nt1.GetComponent<JawPoP>().enabled=true;
		hnd.transform.position=new Vector2(-3.46f,2.42f);
		yield return new WaitForSeconds(0.5f);
		hnd.SetActive(true);
	}
	IEnumerator on_buton_work()
	{
		on.GetComponent<JawPoP>().enabled=false;
		yield return new WaitForSeconds(0.1f);
		// Reverses off_buton_work: of and on swap back, and 1 s later the net returns to z = 0
		// while the corn particles stop and black_corn hides.
		of.SetActive(true);
		on.SetActive(false);
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(net,iTween.Hash("z",0,"easetype",iTween.EaseType.linear,"time",0.5f));
		p_corn.Stop();
		n_corn.Stop();
		black_corn.SetActive(false);
	}
	IEnumerator next_btn(){
		pipe_s.Stop();
		clk.Play();
		yield return new WaitForSeconds(0.5f);
		f_prt.Play();
		scmp.Play();
		yield return new WaitForSeconds(2f);
		// 23 is stored in the static SceneNumber before LoadingSceneC loads.
		LoadingSceneChoc.SceneNumber=23;
		Debug.Log(""+LoadingSceneChoc.SceneNumber);
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingSceneC");
	}
	IEnumerator train_work ()
	{
		yield return new WaitForSeconds(0.1f);
		iTween.RotateBy(tr1,iTween.Hash("z",90,"speed",200,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(tr2,iTween.Hash("z",90,"speed",200,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(tr3,iTween.Hash("z",90,"speed",200,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(tr4,iTween.Hash("z",90,"speed",200,"looptype",iTween.LoopType.loop));
		iTween.MoveTo(train,iTween.Hash("x",16.78,"y",-0.35,"time",3,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(3.5f);
		iTween.Stop(tr1);
		iTween.Stop(tr2);
		iTween.Stop(tr3);
		iTween.Stop(tr4);
		train_s.Stop();
		t_bg.SetActive(false);
		hnd1.SetActive(true);
		// hnd1 pulses as a tap prompt while train1 gets JawPoP.
		iTween.ScaleTo(hnd1,iTween.Hash("scale",new Vector3(0.8f,0.9f,1),"looptype",iTween.LoopType.pingPong,"time",0.7f));
		GameObject.Find("train1").GetComponent<JawPoP>().enabled=true;
	}
	IEnumerator train_buton()
	{
		clk.Play();
		t_prt.Play();
		GameObject.Find("train1").GetComponent<JawPoP>().enabled=false;
		hnd1.SetActive(false);
		// In this scene leave stops when the train is tapped, not when it arrives.
		leave.Stop();
		yield return new WaitForSeconds(1f);
		tr1.SetActive(false);
		tr2.SetActive(false);
		iTween.ScaleTo(train_1,iTween.Hash("scale",new Vector3(1,0,0),"time",3,"easetype",iTween.EaseType.linear));
		// text_work starts 2 s in, so its first second overlaps the last second of the 3 s train_1
		// collapse.
		yield return new WaitForSeconds(2f);
		StartCoroutine("text_work");
	}
	IEnumerator text_work()
	{
		txt_s.Play();
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(txt,iTween.Hash("scale",new Vector3(1,1,1),"time",2,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2.5f);
		txt.SetActive(false);
		txt_s.Stop();
		yield return new WaitForSeconds(0.5f);
		// The hand prompt moves to (0.18, -1.32), and nt1 and nt2 lose JawPoP, so of is the only
		// enabled object at this point.
		hnd.transform.position=new Vector2(0.18f,-1.32f);
		iTween.ScaleTo(hnd,iTween.Hash("scale",new Vector3(0.8f,1,1),"looptype",iTween.LoopType.pingPong,"time",0.7f));
		nt1.GetComponent<JawPoP>().enabled=false;
		nt2.GetComponent<JawPoP>().enabled=false;
		of.GetComponent<JawPoP>().enabled=true;
	}
}
