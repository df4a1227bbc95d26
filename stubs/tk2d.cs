// Stand-in for 2D Toolkit: the camera whose zoom the station selection raises, and the sprite
// collection type that src/tk2dRuntime/tk2dTileMapData.cs names.
using UnityEngine;

public class tk2dCamera : MonoBehaviour {
	public float ZoomFactor = 1;
}

public class tk2dSpriteCollectionData : MonoBehaviour {
}
