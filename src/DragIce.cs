using UnityEngine;

/// <summary>
/// After a press inside the sprite, the object follows the mouse (its z kept) until the button is let
/// go. Removing the component ends the drag.
/// </summary>
public class DragIce : MonoBehaviour {
	bool dragging;

	void Update () {
		Vector3 touchPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		touchPos.z = 0;
		if (Input.GetMouseButtonDown (0))
			dragging = GetComponent<SpriteRenderer> ().bounds.Contains (touchPos);
		if (dragging)
			transform.position = new Vector3 (touchPos.x, touchPos.y, transform.position.z);
		if (Input.GetMouseButtonUp (0))
			dragging = false;
	}
}
