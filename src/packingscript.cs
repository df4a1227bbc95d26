/*
 * Runs a packing mini-game scene as chained coroutines and iTween animations that share the pos
 * counter. On start a train rolls in, and once it is tapped, text and a pulsing button appear. A
 * main-button pass moves b_top to a station chosen by pos. The move's completion re-arms the off
 * button, and the off-button pass fills the matching corn layer and advances pos. The two passes
 * alternate for pos 1 to 3, and at pos 4 the belt stops and nxt slides in, whose coroutine loads
 * the next scene through a loading scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class packingscript : MonoBehaviour
{
    /// <summary>
    /// Plain scene references assigned in the Inspector; tr1–tr4 are the train wheels rotated and
    /// stopped together in train_work.
    /// </summary>
    public GameObject butn,off,on,b_top,corn_lyr1,corn_lyr2,corn_lyr3,nxt,hnd,tr1,tr2,tr3,tr4,t_bg,train,train_1,hnd1,txt,pipe;
    /// <summary>
    /// Packing stage from 1 to 4, read by both button coroutines and raised only by
    /// off_buton_working, so each fill moves the next belt trip one station further.
    /// </summary>
    public int pos;
    public ParticleSystem corn_prt,corn_prt1,bt1,bt2,f_prt,cmplt,leave,t_prt; 
    public AudioSource cmp,scmp,clk,belt_s,filling_s,txt_s,train_s;
	// Use this for initialization
	void Start ()
	{
        ElneRex.ShowAddBanner (ElneRex.BannerPosition.BOTTOM_CENTER);
        // Clears the load flag so a value left over from an earlier scene cannot make Update
        // switch scenes on the first frame.
        PlayerPrefs.SetInt("load",0);
		this.gameObject.transform.GetChild(1).gameObject.SetActive(false);
        // Started by name, so it can also be stopped by name with StopCoroutine.
        StartCoroutine("train_work");
	}
	
	// Update is called once per frame
    void Update()
    {
        // Polls the shared PlayerPrefs flag each frame; it is reset before loading so the load is
        // requested only once.
        if (PlayerPrefs.GetInt("load") == 1)
        {
            PlayerPrefs.SetInt("load",0);
            Application.LoadLevel("eatingscene");
        }
    }
	//  ******************  main buton work ***************
	IEnumerator main_buton_work()
	{
        clk.Play();
        bt2.Play ();
		iTween.ScaleTo(butn, iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.7f));
		// Seven objects named bolt1 to bolt7 must exist in the scene, or GameObject.Find returns
		// null for the missing ones.
		for (int i=1;i<=7;i++) 
		{
			iTween.RotateBy(GameObject.Find ("bolt"+i),iTween.Hash("z",90f,"speed",200f,"time",0.3f,"looptype",iTween.LoopType.loop));
            belt_s.Play();
		}
		// Resumes any b_top tween paused by action_up_btn before the new MoveTo below is issued.
		iTween.Resume(b_top);
		yield return new WaitForSeconds (0.2f);
        if (pos == 1)
        {
            // Each stage targets a local x: pos 1 goes to 6.04, 2 to 14.94, 3 to 23.61 and 4 to
            // 29.36, each over 2 s linear. The oncomplete makes iTween invoke hand_off_work by
            // name on this object, re-arming the off button.
            iTween.MoveTo(b_top,iTween.Hash("x",6.04f,"easetype",iTween.EaseType.linear,"time",2f,"islocal",true,"oncomplete","hand_off_work","OnCompleteTarget",this.gameObject));
            // Waiting 1 s plays the completion effects halfway through the 2 s move.
            yield return new WaitForSeconds(1f);
            cmplt.Play();
            cmp.Play();
        }
        else if (pos == 2)
        {
            iTween.MoveTo(b_top, iTween.Hash("x", 14.94f, "easetype", iTween.EaseType.linear, "time", 2f, "islocal", true, "oncomplete", "hand_off_work", "OnCompleteTarget", this.gameObject));
            yield return new WaitForSeconds(1f);
            cmplt.Play();
            cmp.Play();
        }
        else if (pos == 3)
        {
            iTween.MoveTo(b_top, iTween.Hash("x", 23.61f, "easetype", iTween.EaseType.linear, "time", 2f, "islocal", true, "oncomplete", "hand_off_work", "OnCompleteTarget", this.gameObject));
            yield return new WaitForSeconds(1f);
            cmplt.Play();
            cmp.Play();
        }
		else if(pos==4)
		{
			// The last trip has no oncomplete, so the off button is not re-armed and the sequence
			// ends here.
			iTween.MoveTo(b_top,iTween.Hash("x",29.36f,"easetype",iTween.EaseType.linear,"time",2f,"islocal",true));
			yield return new WaitForSeconds (1f);
            cmplt.Play();
            cmp.Play();
            // The move started 1.2 s earlier and has finished by now. The steps below stop the
            // belt, and nxt starts sliding in 0.6 s later, about 3.3 s after the press.
            yield return new WaitForSeconds(1.5f);
			hnd.SetActive (false);
            butn.SetActive(false);
            belt_s.Stop();
            for (int i = 1; i <= 7; i++)
            {
                iTween.Stop(GameObject.Find("bolt" + i));
            }
            yield return new WaitForSeconds(0.6f);
            iTween.MoveTo(nxt,iTween.Hash("x",4.2f,"y",-2.83f,"time",1f,"easetype",iTween.EaseType.linear));
		}
	}
	//  ******************* buttom up work **********************
	public void action_up_btn()
	{
        // Pauses the belt rather than stopping it, so main_buton_work can resume b_top from where
        // it was.
        belt_s.Stop();
		iTween.Pause(b_top);
		for (int i=1;i<=7;i++) 
		{
            iTween.Stop(GameObject.Find("bolt" + i));
		}
	}
	//  ********************* off buton work **********************
	IEnumerator off_buton_working()
	{
        clk.Play();
        bt1.Play(); 
		hnd.SetActive (false);
        // Disables off's JawPoP component as soon as it is pressed. hand_off_work is what enables
        // it again.
        off.GetComponent<JawPoP>().enabled =false;
		yield return new WaitForSeconds (0.2f);
		off.SetActive (false);
		on.SetActive (true);
        yield return new WaitForSeconds(0.8f);
        iTween.ShakeRotation(pipe, iTween.Hash("amount", new Vector3(5f, 5f, 5f), "time", 0.7f, "looptype", iTween.LoopType.pingPong));
		corn_prt.Play ();
        corn_prt1.Play();
        filling_s.Play();
        // Each stage grows its own layer: pos 1 fills corn_lyr1, 2 fills corn_lyr2 and 3 fills
        // corn_lyr3. Any other value only starts the pipe shake, particles and sound, with nothing
        // here stopping them.
        if (pos == 1)
        {
            iTween.ScaleTo(corn_lyr1, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 7f, "easetype", iTween.EaseType.linear));
            // A 7.5 s wait outlasts the 7 s scale by half a second, so the layer is full before
            // the effects stop.
            yield return new WaitForSeconds(7.5f);
            corn_prt.Stop();
            corn_prt1.Stop();
            filling_s.Stop();
            iTween.ShakeRotation(pipe, iTween.Hash("amount", new Vector3(0f, 0f, 0f), "time", 0.5f));
            cmplt.Play();
            cmp.Play();
            yield return new WaitForSeconds(0.7f);
            on.SetActive(false);
            off.SetActive(true);
            off.GetComponent<JawPoP>().enabled = false;
            // Restarts the pulse on the main button as the cue for the next belt trip.
            iTween.ScaleTo(butn, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1f), "time", 0.7f, "looptype", iTween.LoopType.pingPong));
            // Advancing here makes the next main_buton_work call pick the next station. After the
            // third fill pos is 4, which selects the final trip.
            pos = pos + 1;
        }
        else if(pos == 2)
        {
            iTween.ScaleTo(corn_lyr2, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 7f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(7.5f);
            corn_prt.Stop();
            corn_prt1.Stop();
            filling_s.Stop();
            iTween.ShakeRotation(pipe, iTween.Hash("amount", new Vector3(0f, 0f, 0f), "time", 0.5f));
            cmplt.Play();
            cmp.Play();
            yield return new WaitForSeconds(0.7f);
            on.SetActive(false);
            off.SetActive(true);
            off.GetComponent<JawPoP>().enabled = false;
            iTween.ScaleTo(butn, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1f), "time", 0.7f, "looptype", iTween.LoopType.pingPong));
            pos = pos + 1;
        }
        else if (pos == 3)
        {
            iTween.ScaleTo(corn_lyr3, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 7f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(7.5f);
            corn_prt.Stop();
            corn_prt1.Stop();
            filling_s.Stop();
            iTween.ShakeRotation(pipe, iTween.Hash("amount", new Vector3(0f, 0f, 0f), "time", 0.5f));
            cmplt.Play();
            cmp.Play();
            yield return new WaitForSeconds(0.7f);
            on.SetActive(false);
            off.SetActive(true);
            iTween.ScaleTo(butn, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1f), "time", 0.7f, "looptype", iTween.LoopType.pingPong));
            off.GetComponent<JawPoP>().enabled = false;
            pos = pos + 1;
        }
	}
	//  ******************* next scene *****************
	IEnumerator next_buton_work()
	{
        clk.Play();
        yield return new WaitForSeconds(0.4f); 
		f_prt.Play ();
        scmp.Play();
		yield return new WaitForSeconds (2f); 
        // Tells the loading scene which scene number to load next, just before it is opened.
        LoadingSceneChoc.SceneNumber = 25;
        Debug.Log("" + LoadingSceneChoc.SceneNumber);
        SceneManager.LoadScene("LoadingSceneC");
	}
	//  ******************* train working ************** 
	IEnumerator train_work()
	{
        yield return new WaitForSeconds(0.1f);
		iTween.RotateBy(tr1,iTween.Hash("z",90f,"speed",200f,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(tr2,iTween.Hash("z",90f,"speed",200f,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(tr3,iTween.Hash("z",90f,"speed",200f,"looptype",iTween.LoopType.loop));
        iTween.RotateBy(tr4, iTween.Hash("z", 90f, "speed", 200f, "looptype", iTween.LoopType.loop));
		// The train drives to (16.78, -0.35) in 3 s. The 3.5 s wait below leaves it stopped before
		// its wheels, particles and sound are halted.
		iTween.MoveTo(train,iTween.Hash("x",16.78f,"y",-0.35f,"time",3f,"easetype",iTween.EaseType.linear));
        yield return new WaitForSeconds(3.5f);
        iTween.Stop(tr1);
        iTween.Stop(tr2);
        iTween.Stop(tr3);
        iTween.Stop(tr4);
        leave.Stop();
        train_s.Stop();
        t_bg.SetActive(false);
        hnd1.SetActive(true);
        iTween.ScaleTo(hnd1,iTween.Hash("scale",new Vector3(0.8f,0.9f,1f),"looptype",iTween.LoopType.pingPong,"time",0.7f));
        // Enables the JawPoP component on train1 only after the train has arrived, together with
        // showing the hand hint.
        GameObject.Find("train1").GetComponent<JawPoP>().enabled = true;
	}
	//  ******************* train buton ***********
	IEnumerator train_buton()
	{
        clk.Play();
        // Disabled first, so the train's JawPoP component is off before anything else in this
        // coroutine runs.
        GameObject.Find("train1").GetComponent<JawPoP>().enabled = false; 
        yield return new WaitForSeconds(0.5f);
        t_prt.Play();
        cmp.Play();
        hnd1.SetActive(false);
        yield return new WaitForSeconds(1f);
        tr1.SetActive(false);
        tr2.SetActive(false);
		// Scaling y and z to zero over 3 s flattens train_1 away. text_work starts 1 s in, while
		// the scale is still running.
		iTween.ScaleTo (train_1, iTween.Hash ("scale", new Vector3 (1f, 0f, 0f),"time",3f,"easetype",iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        StartCoroutine("text_work");
	}
	//  ************************ text work ******************
	IEnumerator text_work()
	{
        txt_s.Play();
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(txt, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2.5f);
        txt.SetActive(false);
        txt_s.Stop();
        yield return new WaitForSeconds(1f);
        // The same pulse that follows each fill, here cueing the first main-button press at pos 1.
        iTween.ScaleTo(butn,iTween.Hash("scale",new Vector3(0.9f,0.9f,1f),"time",0.7f,"looptype",iTween.LoopType.pingPong));
	}
	// ************************* hand off work ********************
	IEnumerator hand_off_work()
	{
        // Runs as the iTween oncomplete of a belt move, so this 1.1 s delay counts from the moment
        // b_top arrives.
        yield return new WaitForSeconds(1.1f);
        off.GetComponent<JawPoP>().enabled = true;
		hnd.SetActive (true);
        iTween.ScaleTo(hnd,iTween.Hash("scale",new Vector3(0.7f,0.6f,0.6f),"looptype",iTween.LoopType.pingPong,"time",0.5f));
        yield return new WaitForSeconds(0.3f);
        off.GetComponent<JawPoP>().enabled = true;
        	}
}
