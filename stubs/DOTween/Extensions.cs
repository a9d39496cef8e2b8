// Stand-in for DOTween's chained settings (TweenSettingsExtensions) and its shortcuts on Unity objects
// (ShortcutExtensions for transforms, ShortcutExtensions46 for UI): each shortcut is a tween of one property.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
		public static T OnPause<T>(this T t, TweenCallback action) where T : Tween { t.onPause = action; return t; }
		// From: the target jumps to the given value at once and tweens back to where it was.
		public static T From<T>(this T t, bool isRelative = false) where T : Tweener
		{
			t.isFrom = true;
			t.started = true;
			t.Startup();
			t.Apply(0);
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		static Vector3 V(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
		static float F(float a, float b, float t) => a + (b - a) * t;
		internal static TweenerCore<Vector3, Vector3, VectorOptions> Vec(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration) =>
			DOTween.Add(new TweenerCore<Vector3, Vector3, VectorOptions>(target, get, set, end, duration, V));
		internal static TweenerCore<float, float, FloatOptions> Flt(object target, Func<float> get, Action<float> set, float end, float duration) =>
			DOTween.Add(new TweenerCore<float, float, FloatOptions>(target, get, set, end, duration, F));

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration) =>
			Vec(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration) =>
			target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		public static TweenerCore<float, float, FloatOptions> DOScaleX(this Transform target, float endValue, float duration) =>
			Flt(target, () => target.localScale.x, x => { var s = target.localScale; s.x = x; target.localScale = s; }, endValue, duration);
		public static TweenerCore<float, float, FloatOptions> DOScaleY(this Transform target, float endValue, float duration) =>
			Flt(target, () => target.localScale.y, y => { var s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
			Vec(target, () => target.position, v => target.position = v, endValue, duration);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
			Vec(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		public static TweenerCore<float, float, FloatOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
			Flt(target, () => target.localPosition.x, x => { var p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration);
		public static TweenerCore<float, float, FloatOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
			Flt(target, () => target.localPosition.y, y => { var p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
			Vec(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
			Vec(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration);

		// Blendable: adds its share of the change each frame, so several can move one value at once.
		static Tweener By(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 by, float duration)
		{
			var applied = Vector3.zero;
			return Vec(target, () => Vector3.zero, v => { set(get() + v - applied); applied = v; }, by, duration);
		}
		public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration, bool snapping = false) =>
			By(target, () => target.localPosition, v => target.localPosition = v, byValue, duration);
		public static Tweener DOBlendableRotateBy(this Transform target, Vector3 byValue, float duration, RotateMode mode = RotateMode.Fast) =>
			By(target, () => target.localEulerAngles, v => target.localEulerAngles = v, byValue, duration);

		// A jump: moves to the end value while rising and falling numJumps times by jumpPower.
		public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			var jump = DOTween.Add(new TweenerCore<Vector3, Vector3, VectorOptions>(target, () => target.localPosition, v => target.localPosition = v, endValue, duration,
				(a, b, t) => V(a, b, t) + new Vector3(0, jumpPower * (float)Math.Sin(Math.PI * (t * numJumps % 1)), 0)));
			return DOTween.Sequence().Append(jump);
		}

		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
		public static int DOComplete(this Component target, bool withCallbacks = false)
		{
			var list = DOTween.tweens.FindAll(t => Equals(t.target, target));
			foreach (var t in list) t.Complete();
			return list.Count;
		}
	}

	public static class ShortcutExtensions46
	{
		// Fades only the alpha of the graphic's colour.
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration) =>
			DOTween.Add(new TweenerCore<Color, Color, ColorOptions>(target, () => target.color, c => { var x = target.color; x.a = c.a; target.color = x; },
				new Color(0, 0, 0, endValue), duration, (a, b, t) => new Color(0, 0, 0, a.a + (b.a - a.a) * t)));
		public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration) =>
			ShortcutExtensions.Flt(target, () => target.alpha, a => target.alpha = a, endValue, duration);
		public static TweenerCore<float, float, FloatOptions> DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false) =>
			ShortcutExtensions.Flt(target, () => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration);
		public static TweenerCore<float, float, FloatOptions> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) =>
			ShortcutExtensions.Flt(target, () => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration);
	}
}
