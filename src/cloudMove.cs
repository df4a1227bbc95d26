using UnityEngine;

public class cloudMove : MonoBehaviour {
	public float speed;

	public float startingPoint;
	public float endPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 myposition = transform.localPosition;
		// The step is per frame, not scaled by time, so drift speed follows frame rate.
		myposition.x += speed;
		// Only rightward travel wraps: past endPoint it jumps back to startingPoint.
		if (myposition.x > endPoint) {
			myposition.x = startingPoint;
		}
		transform.localPosition = myposition;

	

	}
}
