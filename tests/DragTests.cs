/*
 * Plays the egg-collecting and corn-separating scenes by feeding actions through Play's Do helper,
 * then checks components, positions and the static counters on GameManagerIce and
 * GameManagerPopCorn. Each test loads a scene, advances simulated time with wait actions, drags
 * pieces onto their targets, and asserts the state reached after each step. The first test walks
 * the whole egg scene to its next button. The others check that early or repeated drags change
 * nothing and that only counted corn moves the next control.
 */
using UnityEngine;
using Xunit;

// Egg collecting and corn separating, played by dragging the pieces.
public class DragTests : Play {
	[Fact]
	public void SixEggsFillTheSlotsInOrderThenTheTrainTakesTheBasket () {
		Do ("scene eggscene", "wait 2.1");
		Assert.Contains ("banner shown at BottomLeft", Printed);
		Assert.True (Get<Animator> ("hens").enabled);
		Assert.True (Obj ("murga1").transform.position.x > 4);
		Do ("wait 3.1");
		// A precision of 3 rounds both values to three decimals before comparing, so -2.59 matches
		// any x that rounds to -2.590.
		Assert.Equal (-2.59f, Obj ("basket").transform.localPosition.x, 3);
		// Dragging egg i fills slot sprite eg{i}, hides egg{i} and raises the count to i. Slot i+1
		// must stay hidden, so slots fill strictly in order.
		for (int i = 1; i <= 6; i++) {
			Do ("drag egg" + i + " back");
			Assert.Equal (i, GameManagerIce.Instance.eggscount);
			Assert.True (Get<SpriteRenderer> ("eg" + i).enabled);
			Assert.False (Get<SpriteRenderer> ("egg" + i).enabled);
			// For i = 6 the && short-circuits, so no eg7 is looked up.
			Assert.False (i < 6 && Get<SpriteRenderer> ("eg" + (i + 1)).enabled);
		}
		Assert.False (Get<SpriteRenderer> ("handd").enabled);
		Assert.True (Get<ParticleSystem> ("hit2").isPlaying);
		Assert.False (Get<BoxCollider> ("back").enabled);
		Do ("wait 5.1");
		Assert.Equal (6.44f, Obj ("train").transform.localPosition.x, 3);
		Assert.False (Get<AudioSource> ("trainsound").isPlaying);
		Assert.True (Get<BoxCollider> ("basket").enabled && Get<BoxCollider> ("train").enabled && Get<SpriteRenderer> ("handd2").enabled);
		// The basket drag succeeds here only after all six eggs and the train's arrival; the next
		// test shows the same drag at 5.2 s is refused.
		Do ("drag basket train");
		Assert.True (Obj ("basket2").activeSelf);
		Assert.False (Obj ("basket1").activeSelf);
		Assert.True (Get<ParticleSystem> ("hit3").isPlaying);
		Do ("wait 4.8");
		Assert.Equal (13.44f, Obj ("train").transform.localPosition.x, 3);
		Assert.Equal (-2.4f, Obj ("nextbutton").transform.localPosition.y, 3);
		Do ("tap nextbutton", "wait 0.6");
		Assert.Equal (12, LoadingSceneChoc.SceneNumber);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void AnEggCountsOnceAndTheBasketWaitsForTheTrain () {
		Do ("scene eggscene", "wait 5.2", "drag basket train");
		Assert.False (Obj ("basket2").activeSelf);
		// Dragging egg1 twice leaves the count at 1, so a placed egg is not counted again.
		Do ("drag egg1 back", "drag egg1 back");
		Assert.Equal (1, GameManagerIce.Instance.eggscount);
	}

	[Fact]
	public void CornOnTheFanPopsAndCounts () {
		Do ("scene sepratingcorn", "drag corn1 fan", "wait 0.3");
		Assert.False (Get<BoxCollider> ("fan").enabled || Get<BoxCollider> ("corn1").enabled);
		Assert.True (Get<AudioSource> ("fan_sound").isPlaying);
		// A nonzero z angle shows the fan spinning while its sound plays; both colliders stay off
		// until the corn is counted.
		Assert.NotEqual (0, Obj ("fan").transform.eulerAngles.z);
		Do ("wait 1");
		Assert.False (Obj ("corn1").activeSelf || Get<AudioSource> ("fan_sound").isPlaying);
		Assert.True (Get<ParticleSystem> ("star").isPlaying && Get<AudioSource> ("cmplt").isPlaying);
		Do ("wait 1.2");
		Assert.Equal (1, GameManagerPopCorn.Instance.corn_count);
		// After 2.5 s in total the counted corn carries the "plant_tag" tag.
		Assert.Equal ("plant_tag", Obj ("corn1").tag);
		Assert.True (Get<SpriteRenderer> ("t_corn").enabled);
		Assert.True (Get<JawPoP> ("b_down").enabled && Get<BoxCollider> ("fan").enabled);
	}

	[Fact]
	public void OnlyTheFifthCornMovesNextAndAPlantNeverCounts () {
		// A plant on the fan ends rotated to 100 degrees and adds nothing to corn_count.
		Do ("scene sepratingcorn", "drag plant fan", "wait 2.5");
		Assert.Equal (0, GameManagerPopCorn.Instance.corn_count);
		Assert.Equal (100, Obj ("plant").transform.eulerAngles.z, 3);
		for (int i = 1; i <= 5; i++) {
			Assert.Equal (6, Obj ("next").transform.position.x);
			Do ("drag corn" + i + " fan", "wait 2.5");
		}
		Assert.Equal (5, GameManagerPopCorn.Instance.corn_count);
		// Next stays at x 6 through all five corns and moves to (4.25, 2.42) one second after the
		// fifth.
		Do ("wait 1");
		Assert.Equal (4.25f, Obj ("next").transform.position.x, 3);
		Assert.Equal (2.42f, Obj ("next").transform.position.y, 3);
	}
}
