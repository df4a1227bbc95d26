// Stand-in for DOTween (DG.Tweening): the Transform tweens that the scripts call, run on the iTween
// stand-in.
using UnityEngine;

namespace DG.Tweening {
	public enum Ease { InOutBack }

	public static class ShortcutExtensions {
		public static iTween DORotate (this Transform target, Vector3 endValue, float duration) {
			return iTween.RotateTo (target.gameObject, iTween.Hash ("x", endValue.x, "y", endValue.y, "z", endValue.z, "time", duration));
		}

		public static iTween DOMoveY (this Transform target, float endValue, float duration, bool snapping) {
			// snapping is ignored; DOTween rounds to whole numbers with it.
			return iTween.MoveTo (target.gameObject, iTween.Hash ("y", endValue, "time", duration));
		}

		public static iTween DOScale (this Transform target, Vector3 endValue, float duration) {
			return iTween.ScaleTo (target.gameObject, iTween.Hash ("scale", endValue, "time", duration));
		}

		public static iTween DOScale (this Transform target, float endValue, float duration) {
			return target.DOScale (new Vector3 (endValue, endValue, endValue), duration);
		}

		public static void DOPause (this Transform target) {
			iTween.Pause (target.gameObject);
		}

		public static iTween SetEase (this iTween tween, Ease ease) {
			// The ease is ignored and motion stays linear, unlike DOTween.
			return tween;
		}

		// -1 loops for ever.
		public static iTween SetLoops (this iTween tween, int loops) {
			tween.loop = iTween.LoopType.loop;
			tween.loops = loops;
			return tween;
		}
	}
}
