/*
 * Runs Program.Main on typed actions from a replaced standard input and checks its printed log.
 * Also checks that both loading screens load their stored SceneNumber two seconds after starting.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : Play {
	[Fact]
	public void StartLoadsMainsceneAndPlaysTheTypedActions () {
		Console.SetIn (new StringReader ("tap play\nwait 3\nscene 20\nwait 5\nshow train1\nshow nothing\n"));
		Program.Main ();
		Assert.Contains ("loaded scene 0 mainscene", Printed);
		Assert.Contains ("loaded scene 20 fieldingscene", Printed);
		Assert.Contains ("JawPoP: target fieldscript, message train_buton, upMessage null, number 0, enabled True", Printed);
		Assert.Contains ("cannot follow: show nothing", Printed);
		Assert.Null (Engine.Named ("nothing"));
	}

	[Fact]
	public void BothLoadingScreensLoadSceneNumberAfterTwoSeconds () {
		Do ("scene LoadingSceneC");
		// SceneNumber is set after the loading scene starts; at 1.9 s level 2 is still loaded, and
		// by 2.1 s level 25 is.
		LoadingSceneChoc.SceneNumber = 25;
		Do ("wait 1.9");
		Assert.Equal (2, Application.loadedLevel);
		Do ("wait 0.2");
		Assert.Equal (25, Application.loadedLevel);
		Do ("scene LoadingScene");
		LoadingScene.SceneNumber = 20;
		Do ("wait 2.1");
		Assert.Contains ("loaded scene 20 fieldingscene", Printed);
	}
}
