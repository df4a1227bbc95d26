/*
 * Covers the exit popup, the station door row, the recipe picker, the drifting cloud and both
 * title screens, each driven by taps, Escape presses and waits through Play. Play's constructor
 * resets only Engine.quit. So SelectionScene.chocolateSelection and the loading scene numbers are
 * asserted only after the same test has set them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Exit popup, station selection, recipe picker, clouds and the two title screens.
public class TitleTests : Play {
	[Fact]
	public void ExitPopupOpensTintedOnceThenEachButtonWorks () {
		// Escape tints the popup background with one of ExitPopUp's colours and hides play, rate
		// and more.
		Do ("scene mainscene", "key Escape");
		var tint = Get<Image> ("ExitPopBg").color;
		Assert.Contains (tint, Obj ("mainscript").GetComponent<ExitPopUp> ().arrayOfColors);
		Assert.False (Obj ("play").activeSelf || Obj ("rate").activeSelf || Obj ("more").activeSelf);
		// Four more Escapes leave the tint unchanged, so an open popup is not reopened or
		// recoloured.
		Do ("key Escape", "key Escape", "key Escape", "key Escape");
		Assert.Equal (tint, Get<Image> ("ExitPopBg").color);
		// No closes the popup, resets its colour to white and brings the three title buttons back.
		Do ("tap RateUs", "tap MoreFun", "tap No");
		Assert.Contains ("open market://details?id=factory.popcorn", Printed);
		Assert.Contains ("open market://search?q=factory", Printed);
		Assert.False (Obj ("ExitPopBg").activeSelf);
		Assert.Equal (Color.white, Get<Image> ("ExitPopBg").color);
		Assert.True (Obj ("play").activeSelf && Obj ("rate").activeSelf && Obj ("more").activeSelf);
		// Yes plays the button sound and sets Engine.quit, which Play resets before each test.
		Do ("key Escape", "tap Yes");
		Assert.True (Get<AudioSource> ("buttonAudioSource").isPlaying);
		Assert.True (Engine.quit);
	}

	[Fact]
	public void DoorRowStopsAtZeroAndMinusTwentyAndEscapeGoesBack () {
		// Three taps each way stop the doors at -20 and at 0, so extra taps past a limit do
		// nothing.
		Do ("scene stations", "tap arrow1", "tap arrow1", "tap arrow1");
		Assert.Equal (-20, Obj ("doors").transform.position.x);
		Do ("tap arrow2", "tap arrow2", "tap arrow2");
		Assert.Equal (0, Obj ("doors").transform.position.x);
		Do ("key Escape");
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void StationTapOpensDoorZoomsAndLoadsItsFirstScene () {
		Do ("scene stations", "tap Choco");
		Assert.Contains ("banner hidden", Printed);
		Assert.Equal (0.3f, Get<AudioSource> ("BGS").volume);
		// At 4.1 s the door has turned 80 degrees, the camera has dropped to y -0.3 with zoom 4,
		// and Choco is disabled against repeat taps. Level 2 loads at 5.1 s and level 1 at 7.1 s.
		Do ("wait 4.1");
		Assert.Equal (new Vector3 (0, 80, 0), Obj ("Door1").transform.eulerAngles);
		Assert.Equal (-0.3f, Obj ("tk2dCamera").transform.position.y);
		Assert.Equal (4, Get<tk2dCamera> ("tk2dCamera").ZoomFactor, 3);
		Assert.False (Get<TorrezoIce> ("Choco").enabled);
		Assert.True (Get<ParticleSystem> ("Part1").isPlaying);
		Do ("wait 1");
		Assert.Equal (2, Application.loadedLevel);
		Do ("wait 2");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void RecipeTapStoresTheChoiceAndLoadsItsSceneOnce () {
		// Tapping recipe 2 then 1 keeps choice 2, so only the first tap counts; choice 2 leads to
		// scene 6.
		Do ("scene recipes", "tap 2", "tap 1");
		Assert.Contains ("banner shown at Bottom", Printed);
		Assert.Equal (2, SelectionScene.chocolateSelection);
		Assert.True (Get<AudioSource> ("clickSound").isPlaying);
		Assert.True (Get<ParticleSystem> ("Liberate_02 Butterfly").isPlaying);
		Assert.Equal (3, Obj ("Liberate_02 Butterfly").transform.position.x);
		Do ("wait 1.6");
		Assert.Equal (6, LoadingSceneChoc.SceneNumber);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void TapOutsideBothRecipesLeavesTapsEnabled () {
		// A tap on the SelectionScene object itself matches neither recipe and leaves taps
		// enabled; recipe 1 then stores choice 1 and scene 7.
		Do ("scene recipes", "tap SelectionScene", "tap 1", "wait 1.6");
		Assert.Equal (1, SelectionScene.chocolateSelection);
		Assert.Equal (7, LoadingSceneChoc.SceneNumber);
	}

	[Fact]
	public void CloudDriftsBySpeedEachFrameAndWrapsPastItsEnd () {
		Do ("scene icecreamtitle", "wait 1");
		var cloud = Obj ("cloud").transform;
		Assert.Equal (-6.8f, cloud.localPosition.x, 3);
		// Placing the cloud at 9.99 makes it wrap to -10 within one 0.02 s step.
		cloud.localPosition = new Vector3 (9.99f, 4);
		Do ("wait 0.02");
		Assert.Equal (-10, cloud.localPosition.x);
	}

	[Fact]
	public void IceCreamTitleSwaysAndPlayLoadsIndexOneKeepingTheMusic () {
		Do ("scene icecreamtitle", "wait 3");
		var music = Engine.Named ("bgsound");
		Assert.Equal (-0.4f, Obj ("play").transform.position.y, 3);
		Assert.NotEqual (0, Obj ("rateus").transform.eulerAngles.z);
		Do ("tap rateus", "tap moregames", "wait 0.6");
		Assert.Contains ("open http://itunes.com/apps/renvinex/ice.cream.game", Printed);
		Assert.Contains ("open http://itunes.com/apps/renvinex\n", Printed);
		Do ("tap play");
		Assert.True (Get<ParticleSystem> ("hit").isPlaying);
		Do ("wait 0.6");
		Assert.Equal (3, Application.loadedLevel);
		Do ("wait 2");
		Assert.Equal (1, Application.loadedLevel);
		// The same bgsound object survives the loads of levels 3 and 1, so the music is kept.
		Assert.Same (music, Engine.Named ("bgsound"));
	}

	[Fact]
	public void PopcornTitleBlinksEatsAndPlayLoadsTheField () {
		// Eyes are closed at 0.6 s, open by 1.1 s and the lips animate by 1.4 s. Tapping play
		// swaps its sprite to "ply", and the field scene loads by 3.9 s.
		Do ("scene mainscene", "wait 0.6");
		Assert.True (Obj ("closed").activeSelf);
		Assert.True (Get<AudioSource> ("bg_sound").isPlaying);
		Do ("wait 0.5");
		Assert.False (Obj ("closed").activeSelf);
		Do ("wait 0.3");
		Assert.True (Get<Animator> ("lips").enabled);
		Assert.False (Obj ("c_corn").activeSelf);
		Do ("tap rate", "tap more", "tap play");
		Assert.Contains ("open http://itunes.com/apps/sampledeveloper/my.popcorn.factory", Printed);
		Assert.Contains ("open http://itunes.com/apps/sampledeveloper\n", Printed);
		Assert.Equal ("ply", Get<SpriteRenderer> ("play").sprite.name);
		Do ("wait 2.5");
		Assert.Contains ("loaded scene 20 fieldingscene", Printed);
	}
}
