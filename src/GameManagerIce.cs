using UnityEngine;

/// <summary>
/// Shared state of the egg scene.
/// </summary>
public class GameManagerIce : MonoBehaviour {
	public static GameManagerIce Instance;
	public int eggscount;

	void Awake () {
		Instance = this;
	}
}
