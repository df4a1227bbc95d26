using UnityEngine;
using Xunit;

public class LoadingTests : Play {
	[Fact]
	public void BothLoadingScreensLoadSceneNumberAfterTwoSeconds () {
		Do ("scene LoadingSceneC");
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
