using UnityEngine;

/// <summary>
/// Shared state of the corn separating scene.
/// </summary>
public class GameManagerPopCorn : MonoBehaviour {
	public static GameManagerPopCorn Instance;
	public int corn_count;

	void Awake () {
		Instance = this;
	}
}
