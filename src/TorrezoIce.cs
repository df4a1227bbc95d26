using UnityEngine;

/// <summary>
/// The same button under the ice-cream game's name.
/// </summary>
public class TorrezoIce : JawPoP {
}
