/// <summary>
/// Loading screen of scene "LoadingScene"; it shares SceneNumber with LoadingSceneChoc.
/// </summary>
public class LoadingScene : LoadingSceneChoc {
}
