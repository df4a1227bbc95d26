/*
 * Declares a rebuild hook for users of a sprite collection, plus tile flags in high bits.
 */
using UnityEngine;

namespace tk2dRuntime {
    public interface ISpriteCollectionForceBuild {
        bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);

        void ForceBuild();
    }
}

[System.Flags]
public enum tk2dTileFlags {
    None = 0,
    FlipX = (1 << 24),
    FlipY = (1 << 25),
    Rot90 = (1 << 26),
}
