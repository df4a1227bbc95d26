using UnityEngine;

/// <summary>
/// Button of the popcorn scenes. A press inside the sprite sends message to target, and the release
/// that follows sends upMessage when one is named; number goes with both.
/// </summary>
public class JawPoP : MonoBehaviour {
	public GameObject target;
	public string message, upMessage;
	public int number;
	bool pressed;

	void Update () {
		Vector3 touchPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		touchPos.z = 0;
		if (Input.GetMouseButtonDown (0) && GetComponent<SpriteRenderer> ().bounds.Contains (touchPos)) {
			pressed = true;
			target.SendMessage (message, number);
		}
		if (Input.GetMouseButtonUp (0) && pressed) {
			pressed = false;
			if (upMessage != null)
				target.SendMessage (upMessage, number);
		}
	}
}
