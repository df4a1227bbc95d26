/*
 * Plays the popcorn factory's field, filtering, packing and eating scenes through Play's Do
 * helper, checking positions, component states and the scene number handed to LoadingSceneChoc.
 * Press and release actions hold a button across waits. Tests read a position right after release
 * and again after a further wait to show that motion stops. Tweened tells whether an object still
 * carries an iTween component, which stands for a running animation. Each scene test ends by
 * tapping its next control and asserting the following scene number and that level 2 is loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The popcorn factory's field, filtering, packing and eating scenes.
public class PopcornTests : Play {
	/// <summary>
	/// True when any component that Engine.Components lists for the named object is an iTween.
	/// </summary>
	static bool Tweened (string name) {
		return Engine.Components (Obj (name)).OfType<iTween> ().Any ();
	}

	[Fact]
	public void FieldTrainUnloadsThenTheTractorDrivesInAndNextLoadsCorn () {
		Do ("scene fieldingscene", "wait 3.8");
		Assert.Contains ("banner hidden", Printed);
		Assert.Equal (16.78f, Obj ("train").transform.position.x, 3);
		Assert.True (Obj ("hnd").activeSelf && Get<JawPoP> ("train1").enabled);
		// Tapping train1 disables its JawPoP, so a second tap has no target; 4.9 s later the
		// unload particles play and train_1 has shrunk to zero height.
		Do ("tap train1", "wait 4.9");
		Assert.False (Get<JawPoP> ("train1").enabled);
		Assert.True (Get<ParticleSystem> ("t_prt").isPlaying);
		Assert.Equal (0, Obj ("train_1").transform.localScale.y);
		Do ("wait 4.7");
		Assert.False (Obj ("txt").activeSelf);
		Assert.True (Tweened ("corn1") && Tweened ("corn26"));
		Assert.Equal (1.13f, Obj ("trctr").transform.position.x, 3);
		Assert.Equal (0.91f, Obj ("trctr").transform.position.y, 3);
		Assert.True (new [] { "b_left", "b_right", "b_up", "b_down" }.All (b => Get<JawPoP> (b).enabled));
		Do ("tap next", "wait 2.2");
		Assert.Equal (21, LoadingSceneChoc.SceneNumber);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void HoldButtonsMoveTheTractorAndBackgroundUpToTheirLimitsAndStopOnRelease () {
		// The 9.6 s wait after the tap is the 4.9 + 4.7 s the first test needs before the hold
		// buttons are enabled.
		Do ("scene fieldingscene", "wait 3.8", "tap train1", "wait 9.6", "press b_up", "wait 1", "release");
		var tractor = Obj ("trctr").transform;
		// The bands allow for the frame step at which the tractor stops at its limit. Later holds
		// in the other directions reach the mirrored y band and the two move_bg x limits.
		Assert.InRange (tractor.position.y, 1.42f, 1.51f);
		Do ("press b_down", "wait 0.2", "release");
		// Equal y half a second after release proves the tractor stops when the button is let go,
		// and the track tweens are gone.
		float y = tractor.position.y;
		Do ("wait 0.5");
		Assert.Equal (y, tractor.position.y);
		Assert.False (Tweened ("t_tr1") || Tweened ("t_tr4"));
		Do ("press b_down", "wait 3", "release");
		Assert.InRange (tractor.position.y, -1.51f, -1.42f);
		Do ("press b_left", "wait 3", "release");
		Assert.InRange (Obj ("move_bg").transform.position.x, 7.76f, 7.85f);
		Do ("press b_right", "wait 5", "release");
		Assert.InRange (Obj ("move_bg").transform.position.x, -4.87f, -4.78f);
	}

	[Fact]
	public void FilteringStepsRunOnlyInOrderFromSwitchToNext () {
		// Taps on the switch, nt1 and train1 arrive before the scene is ready: "of" stays active,
		// showing they were ignored.
		Do ("scene filterationscene", "wait 3.8", "tap of", "tap nt1", "tap train1", "wait 6.2");
		Assert.Contains ("banner shown at Top", Printed);
		Assert.True (Obj ("of").activeSelf);
		Assert.False (Obj ("txt").activeSelf);
		Assert.Equal (0.18f, Obj ("hnd").transform.position.x);
		// nt1 and nt2 are tapped before the switch, and nt1 still reads 0, so valve taps do
		// nothing until "of" is tapped.
		Do ("tap nt1", "tap nt2", "tap of", "wait 1.7");
		Assert.Equal (0, Obj ("nt1").transform.eulerAngles.z);
		Assert.True (Obj ("on").activeSelf && !Obj ("of").activeSelf && Tweened ("net"));
		Assert.Equal (-3.46f, Obj ("hnd").transform.position.x);
		// nt2 is tapped out of turn and stays at 0, while nt1 in turn rotates to 15; nt2 then
		// opens the pipe.
		Do ("tap nt2", "tap nt1", "wait 1.7");
		Assert.Equal (0, Obj ("nt2").transform.eulerAngles.z);
		Assert.Equal (15, Obj ("nt1").transform.eulerAngles.z);
		Do ("tap nt2", "wait 2.7");
		Assert.True (Get<AudioSource> ("pipe_s").isPlaying && Get<ParticleSystem> ("p_prt").isPlaying);
		// Nxt stays hidden while the pipe runs and can be tapped after two more seconds; the tap
		// stops the pipe sound.
		Assert.True (Obj ("black_corn").activeSelf && !Obj ("nxt").activeSelf);
		Do ("wait 2", "tap nxt");
		Assert.False (Get<AudioSource> ("pipe_s").isPlaying);
		Do ("wait 2.6");
		Assert.Equal (23, LoadingSceneChoc.SceneNumber);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void PackingBeltStepsAndLayersGoInOrderThenNextLoadsEating () {
		Do ("scene packingscene", "wait 3.8", "tap train1", "wait 6.2", "tap off", "press butn", "wait 1");
		Assert.Contains ("banner shown at BOTTOM_CENTER", Printed);
		// After one second of holding, the belt bolts are tweening but the first corn layer is
		// still flat.
		Assert.Equal (0, Obj ("corn_lyr1").transform.localScale.y);
		Assert.True (Tweened ("bolt1") && Tweened ("bolt7"));
		Do ("release");
		float x = Obj ("b_top").transform.localPosition.x;
		Do ("wait 0.5");
		Assert.Equal (x, Obj ("b_top").transform.localPosition.x);
		Assert.False (Tweened ("bolt1"));
		// Belt x where each held press stops. Layers 1–3 stop at the first three values; for
		// example, layer 1's 2.5 s hold ends at 6.04. The final hold ends at 29.36.
		float [] ends = { 6.04f, 14.94f, 23.61f, 29.36f };
		for (int layer = 1; layer <= 3; layer++) {
			Do ("press butn", "wait 2.5", "release");
			Assert.Equal (ends [layer - 1], Obj ("b_top").transform.localPosition.x, 3);
			Do ("wait 1.2", "tap off", "wait 9.5");
			Assert.Equal (1, Obj ("corn_lyr" + layer).transform.localScale.y);
			// A filled layer has y scale 1 while the next is still flat; layer < 3 keeps corn_lyr4
			// from being looked up.
			Assert.False (layer < 3 && Obj ("corn_lyr" + (layer + 1)).transform.localScale.y > 0);
		}
		// Even a 4.5 s hold stops at 29.36, and reaching it hides the button and the hand and
		// stops the bolts.
		Do ("press butn", "wait 4.5", "release");
		Assert.Equal (29.36f, Obj ("b_top").transform.localPosition.x, 3);
		Assert.False (Obj ("butn").activeSelf || Obj ("hnd").activeSelf || Tweened ("bolt1"));
		Assert.Equal (4.2f, Obj ("nxt").transform.position.x, 3);
		Assert.Equal (-2.83f, Obj ("nxt").transform.position.y, 3);
		Do ("tap nxt", "wait 2.5");
		Assert.Equal (25, LoadingSceneChoc.SceneNumber);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void EatingCharactersFeedThenHomeLoadsTheEnd () {
		// Cumulative times: eyes still closed at 0.6 s, text gone at 2.7 s, pop1 and smile at 7.0
		// s, pop2 replacing it at 8.5 s, home shown and tweening at 16.8 s.
		Do ("scene eatingscene", "wait 0.6");
		Assert.Contains ("banner shown at BOTTOM", Printed);
		Assert.True (Obj ("closed1").activeSelf && Obj ("closed2").activeSelf);
		Assert.False (Obj ("eatingscript 1").activeSelf);
		Do ("wait 2.1");
		Assert.False (Obj ("txt").activeSelf);
		Assert.Equal (1, Obj ("txt").transform.localScale.x);
		Do ("wait 4.3");
		Assert.True (Obj ("pop1").activeSelf && Get<Animator> ("smile1").enabled);
		Do ("wait 1.5");
		Assert.True (Obj ("pop2").activeSelf && !Obj ("pop1").activeSelf);
		Assert.False (Obj ("home").activeSelf);
		Do ("wait 8.3");
		Assert.True (Obj ("home").activeSelf && Tweened ("home"));
		Do ("tap home");
		// Tapping home stops the wow sound; 2.6 s later scene 27 is queued via the loading level.
		Assert.False (Get<AudioSource> ("wow").isPlaying);
		Do ("wait 2.6");
		Assert.Equal (27, LoadingSceneChoc.SceneNumber);
		Assert.Equal (2, Application.loadedLevel);
	}
}
