/*
 * Drives a scene where a train arrives and is tapped away, after which a tractor is steered with
 * four hold-type buttons. Start launches train_work, which ends by enabling JawPoP on "train1";
 * train_buton then runs the departure and starts text_work, which ends by enabling JawPoP on
 * control_btn[1..4]. Each *_btn_down handler sets both a butns flag and a matching PlayerPrefs
 * key, and Update moves trctr or move_bg only while both are set, until a bound is passed. The
 * button handlers, train_buton and next_button are not called from within this class.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds.Api;
public class fieldscript : MonoBehaviour {
	/// <summary>
	/// Flags at indices 1 to 4 are set by the left, right, up and down handlers, and index 4 is
	/// read every frame, so the array needs at least five entries.
	/// </summary>
	public bool[] butns;
	/// <summary>
	/// Entries 1 to 4 get JawPoP enabled at the end of text_work, so at least five entries are
	/// needed.
	/// </summary>
	public GameObject[] control_btn;
	public GameObject t_tr1, t_tr2, t_tr3, t_tr4;
	public GameObject trctr,move_bg,train,t_bg,frnt,hnd,tr1,tr2,tr3,tr4,train_1,txt,rtr1,rtr2;
	public Vector2[] pos;
	public int corn_int;
	public ParticleSystem f_prt,btn_prt,leave,t_prt,cmplt;
	public AudioSource truck_s,train_s;
	public AudioSource fan_s,cmp,scmp,clk,txt_s;
	
	IEnumerator Start () 
	{
		ElneRex.HideAddBanner();
		// Stored preferences persist across scenes, so a leftover 'load' value of 1 is cleared
		// here to keep Update from switching scenes on the first frame.
		PlayerPrefs.SetInt("load",0);
		gameObject.transform.GetChild(1).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		StartCoroutine("train_work");
	}
	void Update ()
	{
		// Polled every frame. The value is reset to 0 before loading, so a single request causes a
		// single scene switch.
		if(PlayerPrefs.GetInt("load")==1)
		{
			PlayerPrefs.SetInt("load",0);
			Application.LoadLevel("sepratingcorn");
		}
		// Each block needs both the butns flag and the matching preference, and releasing the
		// button clears both. Movement is 5 units per second, about 0.083 per frame at 60 fps.
		if(butns[4])
		{
			if(PlayerPrefs.GetInt("down")==1)
			{
				// Moves down while y is at least -1.42. For example, from y = -1.40 one 0.083 step
				// reaches -1.483; the next check fails and the flag is cleared, so the stop point
				// can overshoot by one frame's step.
				if(trctr.transform.position.y>=-1.42f)
				{
					trctr.transform.Translate(0,-5*Time.deltaTime,0);
				}
				else
				{
					butns[4]=false;
				}
			}
		}
		if(butns[1])
		{
			if(PlayerPrefs.GetInt("left")==1)
			{
				// A left press slides move_bg toward positive x until it passes 7.76. A right
				// press slides it toward negative x until it passes -4.78, with the same one-step
				// overshoot.
				if(move_bg.transform.position.x<=7.76f)
				{
					move_bg.transform.Translate(5*Time.deltaTime,0,0);
				}
				else
				{
					// Clearing only the flag halts movement even though the 'left' preference
					// stays 1 until the button is released.
					butns[1]=false;
				}
			}
		}
		if(butns[3])
		{
			if(PlayerPrefs.GetInt("up")==1)
			{
				// Up mirrors down with an upper bound of 1.42, so trctr stays between -1.42 and
				// 1.42 plus at most one frame's step.
				if(trctr.transform.position.y<=1.42f)
				{
					trctr.transform.Translate(0,5*Time.deltaTime,0);
				}
				else
				{
					butns[3]=false;
				}
			}
		}
		if(butns[2])
		{
			if(PlayerPrefs.GetInt("right")==1)
			{
				if(move_bg.transform.position.x>=-4.78f)
				{
					move_bg.transform.Translate(-5*Time.deltaTime,0,0);
				}
				else
				{
					butns[2]=false;
				}
			}
		}
	}
	/// <summary>
	/// Plays the click sound and spins the four t_tr objects 90 degrees at a time, at speed 200, in
	/// an endless linear loop until left_btn_up stops them.
	/// </summary>
	void left_btn_down ()
	{
		clk.Play();
		butns[1]=true;
		PlayerPrefs.SetInt("left",1);
		iTween.RotateBy(t_tr1,iTween.Hash("z",90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr2,iTween.Hash("z",90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr3,iTween.Hash("z",90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr4,iTween.Hash("z",90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	}
	/// <summary>
	/// Release undoes each part of left_btn_down. iTween.Stop on each t_tr ends the looping spin.
	/// </summary>
	void left_btn_up ()
	{
		clk.Stop();
		butns[1]=false;
		PlayerPrefs.SetInt("left",0);
		iTween.Stop(t_tr1);
		iTween.Stop(t_tr2);
		iTween.Stop(t_tr3);
		iTween.Stop(t_tr4);
	}
	void right_btn_down ()
	{
		clk.Play();
		butns[2]=true;
		PlayerPrefs.SetInt("right",1);
		// A negative z value spins the t_tr objects the opposite way to a left press.
		iTween.RotateBy(t_tr1,iTween.Hash("z",-90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr2,iTween.Hash("z",-90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr3,iTween.Hash("z",-90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr4,iTween.Hash("z",-90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	}
	void right_btn_up ()
	{
		clk.Stop();
		PlayerPrefs.SetInt("right",0);
		butns[2]=false;
		iTween.Stop(t_tr1);
		iTween.Stop(t_tr2);
		iTween.Stop(t_tr3);
		iTween.Stop(t_tr4);
	}
	void up_btn_down ()
	{
		clk.Play();
		butns[3]=true;
		PlayerPrefs.SetInt("up",1);
		
		// An up press swaps rtr1 and rtr2 out for t_tr1 and t_tr2 before spinning them.
		rtr1.SetActive(false);
		rtr2.SetActive(false);
		
		t_tr1.SetActive(true);
		t_tr2.SetActive(true);
		iTween.RotateBy(t_tr1,iTween.Hash("z",90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr2,iTween.Hash("z",90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr3,iTween.Hash("z",90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr4,iTween.Hash("z",90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));		
	}
	void up_btn_up ()
	{
		clk.Stop();
		PlayerPrefs.SetInt("up",0);
		butns[3]=false;
		iTween.Stop(t_tr1);
		iTween.Stop(t_tr2);
		iTween.Stop(t_tr3);
		iTween.Stop(t_tr4);
	}
	void down_btn_down ()
	{
		clk.Play();
		butns[4]=true;
		PlayerPrefs.SetInt("down",1);
		// The object named b_down is looked up by name and shrunk to 0.7 over 0.3 s.
		iTween.ScaleTo(GameObject.Find("b_down"),iTween.Hash("scale",new Vector3(0.7f,0.7f,1),"time",0.3f));
		// t_tr1 and t_tr2 get a one-time y turn of 40.355 and -51.72 degrees, then spin 20 degrees
		// per loop, while t_tr3 and t_tr4 spin 90.
		iTween.RotateBy(t_tr1,iTween.Hash("y",40.355,"speed",200,"easetype",iTween.EaseType.linear));
		iTween.RotateBy(t_tr2,iTween.Hash("y",-51.72,"speed",200,"easetype",iTween.EaseType.linear));
		iTween.RotateBy(t_tr1,iTween.Hash("z",20,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr2,iTween.Hash("z",20,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr3,iTween.Hash("z",90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr4,iTween.Hash("z",90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));		
	}
	void down_btn_up ()
	{
		clk.Stop();
		PlayerPrefs.SetInt("down",0);
		butns[4]=false;
		// A y RotateBy of 0 is queued, then Stop clears the tweens on all four t_tr objects.
		iTween.RotateBy(t_tr1,iTween.Hash("y",0,"easetype",iTween.EaseType.linear));
		iTween.RotateBy(t_tr2,iTween.Hash("y",0,"easetype",iTween.EaseType.linear));
		iTween.Stop(t_tr1);
		iTween.Stop(t_tr2);
		iTween.Stop(t_tr3);
		iTween.Stop(t_tr4);
	}
	IEnumerator train_work ()
	{
		yield return new WaitForSeconds(0.1f);
		iTween.RotateBy(tr1,iTween.Hash("z",90,"speed",200,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(tr2,iTween.Hash("z",90,"speed",200,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(tr3,iTween.Hash("z",90,"speed",200,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(tr4,iTween.Hash("z",90,"speed",200,"looptype",iTween.LoopType.loop));
		// The train slides to (16.78, -0.35) in 3 s. The 3.5 s wait leaves half a second after
		// arrival before the wheels stop and the hnd prompt appears.
		iTween.MoveTo(train,iTween.Hash("x",16.78,"y",-0.35,"time",3,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(3.5f);
		train_s.Stop();
		iTween.Stop(tr1);
		iTween.Stop(tr2);
		iTween.Stop(tr3);
		iTween.Stop(tr4);
		leave.Stop();
		t_bg.SetActive(false);
		hnd.SetActive(true);
		// hnd pulses toward scale (0.8, 0.9) every 0.7 s in a ping-pong loop, and train1 gets
		// JawPoP for the next step.
		iTween.ScaleTo(hnd,iTween.Hash("scale",new Vector3(0.8f,0.9f,1),"looptype",iTween.LoopType.pingPong,"time",0.7f));
		GameObject.Find("train1").GetComponent<JawPoP>().enabled=true;
	}
	IEnumerator train_buton()
	{
		clk.Play();
		// Disabling JawPoP on train1 reverses the last step of train_work.
		GameObject.Find("train1").GetComponent<JawPoP>().enabled=false;
		yield return new WaitForSeconds(0.3f);
		t_prt.Play();
		cmp.Play();
		hnd.SetActive(false);
		yield return new WaitForSeconds(1f);
		tr1.SetActive(false);
		tr2.SetActive(false);
		// Scaling train_1 to (1, 0, 0) over 3 s collapses it, and the 3.5 s wait lets that finish
		// before text_work starts.
		iTween.ScaleTo(train_1,iTween.Hash("scale",new Vector3(1,0,0),"time",3,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(3.5f);
		StartCoroutine("text_work");
	}
	IEnumerator text_work()
	{
		txt_s.Play();
		yield return new WaitForSeconds(0.1f);
		// txt grows to full scale over 2 s and is hidden at 2.5 s, with txt_s playing for that
		// span.
		iTween.ScaleTo(txt,iTween.Hash("scale",new Vector3(1,1,1),"time",2,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2.5f);
		txt.SetActive(false);
		txt_s.Stop();
		yield return new WaitForSeconds(0.5f);
		// Objects named corn1 through corn26, 26 in all, are looked up by name, and each pulses to
		// scale 1.2 in a ping-pong loop.
		for(var a=1; a<=26; a++)
		{
			iTween.ScaleTo(GameObject.Find("corn"+a),iTween.Hash("scale",new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong));
		}
		// trctr drives to (1.13, 0.91) over 1 s while the t_tr objects spin backward. The 1.5 s
		// wait stops the spin half a second after arrival.
		iTween.MoveTo(trctr,iTween.Hash("x",1.13,"y",0.91,"time",1,"easetype",iTween.EaseType.linear));
		iTween.RotateBy(t_tr1,iTween.Hash("z",-90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr2,iTween.Hash("z",-90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr3,iTween.Hash("z",-90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(t_tr4,iTween.Hash("z",-90,"speed",200,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		yield return new WaitForSeconds(1.5f);
		iTween.Stop(t_tr1);
		iTween.Stop(t_tr2);
		iTween.Stop(t_tr3);
		iTween.Stop(t_tr4);
		// The four control buttons receive JawPoP only after the tractor is in place.
		control_btn[1].GetComponent<JawPoP>().enabled=true;
		control_btn[2].GetComponent<JawPoP>().enabled=true;
		control_btn[3].GetComponent<JawPoP>().enabled=true;
		control_btn[4].GetComponent<JawPoP>().enabled=true;
	}
	IEnumerator next_button ()
	{
		clk.Play();
		yield return new WaitForSeconds(0.1f);
		f_prt.Play();
		scmp.Play();
		// The 2 s wait lets f_prt and scmp play before the scene changes.
		yield return new WaitForSeconds(2);
		// SceneNumber is static, so the value 21 set here is kept when LoadingSceneC loads.
		LoadingSceneChoc.SceneNumber=21;
		Debug.Log(""+LoadingSceneChoc.SceneNumber);
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingSceneC");
	}
}
