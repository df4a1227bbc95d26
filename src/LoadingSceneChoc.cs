using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Loading screen of scene "LoadingSceneC": after two seconds it loads the build index in SceneNumber,
/// which the scene before it sets.
/// </summary>
public class LoadingSceneChoc : MonoBehaviour {
	public static int SceneNumber;

	IEnumerator Start () {
		yield return new WaitForSeconds (2.0f);
		SceneManager.LoadScene (SceneNumber);
	}
}
