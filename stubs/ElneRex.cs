// Stand-in for ElneRex, the ad banner layer (an ad service, not rebuilt): it prints the banner's state.
using UnityEngine;

public static class ElneRex {
	public enum BannerPosition { Top, Bottom, BOTTOM, BOTTOM_CENTER, BottomLeft }

	public static void ShowAddBanner (BannerPosition position) {
		Engine.Print ("banner shown at " + position);
	}

	public static void HideAddBanner () {
		Engine.Print ("banner hidden");
	}
}
