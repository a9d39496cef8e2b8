// Stand-in for DOTween (DG.Tweening): tweens move their target's value over the engine's simulated time and
// land on the end value; loops (Restart, Yoyo), delay, From, callbacks, Sequence, Kill/Complete/Pause/Restart.
// Ease is kept but every curve is linear. The engine's player loop calls DOTween.Tick once a frame.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	public enum Ease { Linear, OutQuad, InOutQuad, OutCubic, OutExpo, InOutCirc, OutBack }
	public enum LoopType { Restart, Yoyo }
	public enum RotateMode { Fast, FastBeyond360 }
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	public abstract class Tween
	{
		internal float delay, duration, elapsed;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal bool playing = true, started, completed, killed, isFrom;
		internal Sequence owner;
		internal object target;
		internal TweenCallback onStart, onUpdate, onComplete, onKill, onPause;

		internal float FullDuration => loops < 0 ? float.PositiveInfinity : delay + duration * loops;
		internal abstract void Startup();
		internal abstract void Apply(float t);

		// Puts the tween at a time since its start (delay included) and raises its callbacks.
		internal void Goto(float time)
		{
			if (killed || time < delay && !started) return;
			if (!started) { started = true; Startup(); onStart?.Invoke(); }
			float p = Math.Max(0, time - delay);
			bool done = loops >= 0 && p >= duration * loops;
			float t;
			if (duration <= 0) t = 1;
			else if (done) t = loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1;
			else
			{
				int k = (int)(p / duration);
				t = (p - k * duration) / duration;
				if (loopType == LoopType.Yoyo && k % 2 == 1) t = 1 - t;
			}
			Apply(t);
			onUpdate?.Invoke();
			if (done && !completed)
			{
				completed = true;
				onComplete?.Invoke();
				if (owner == null) Kill(false);
			}
		}

		internal void Kill(bool complete)
		{
			if (killed || owner != null) return;
			if (complete) Complete();
			if (killed) return;
			killed = true;
			DOTween.tweens.Remove(this);
			onKill?.Invoke();
		}
		internal void Complete()
		{
			if (killed || loops < 0) return;
			elapsed = FullDuration;
			Goto(elapsed);
		}
	}

	// Control of a tween (DOTween's TweenExtensions).
	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false) => t.Kill(complete);
		public static void Complete(this Tween t) => t.Complete();
		public static T Pause<T>(this T t) where T : Tween
		{
			if (t.playing && !t.killed) { t.playing = false; t.onPause?.Invoke(); }
			return t;
		}
		public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1)
		{
			if (t.killed) return;
			if (changeDelayTo >= 0) t.delay = changeDelayTo;
			t.elapsed = includeDelay ? 0 : t.delay;
			t.completed = false;
			t.playing = true;
			if (t.started) t.Goto(t.elapsed);
		}
	}

	public abstract class Tweener : Tween { }

	public sealed class Sequence : Tween
	{
		readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
		readonly List<(float at, TweenCallback callback)> callbacks = new List<(float, TweenCallback)>();
		float lastPos = -1;

		internal Sequence() { duration = 0; }
		internal override void Startup() { }
		internal override void Apply(float t)
		{
			float pos = t * duration;
			if (pos < lastPos)
			{
				foreach (var i in items) i.tween.completed = false;
				if (loopType == LoopType.Restart) lastPos = -1;
			}
			foreach (var (at, tween) in items) if (pos >= at || tween.started) tween.Goto(pos - at);
			foreach (var (at, callback) in callbacks) if (at > lastPos && at <= pos) callback();
			lastPos = pos;
		}

		internal Sequence Add(float at, Tween t)
		{
			DOTween.tweens.Remove(t);
			t.owner = this;
			items.Add((at, t));
			duration = Math.Max(duration, at + t.FullDuration);
			return this;
		}
		public Sequence Append(Tween t) => Add(duration, t);
		public Sequence Insert(float atPosition, Tween t) => Add(atPosition, t);
		public Sequence AppendInterval(float interval) { duration += interval; return this; }
		public Sequence AppendCallback(TweenCallback callback) { callbacks.Add((duration, callback)); return this; }
	}

	public static class DOTween
	{
		internal static List<Tween> tweens = new List<Tween>();
		internal static void Reset() { tweens = new List<Tween>(); }
		internal static T Add<T>(T t) where T : Tween { tweens.Add(t); return t; }

		// One frame: every playing tween moves on; those whose target was destroyed are dropped.
		internal static void Tick(float deltaTime, float unscaledDeltaTime)
		{
			foreach (var t in tweens.ToArray())
			{
				if (t.killed || !t.playing) continue;
				if (t.target is UnityEngine.Object o && o == null) { t.killed = true; tweens.Remove(t); continue; }
				t.elapsed += deltaTime;
				try { t.Goto(t.elapsed); } catch (Exception e) { UnityEngine.Debug.LogException(e); }
			}
		}

		public static Sequence Sequence() => Add(new Sequence());
		public static Core.TweenerCore<float, float, Plugins.Options.FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
			Add(new Core.TweenerCore<float, float, Plugins.Options.FloatOptions>(null, () => getter(), x => setter(x), endValue, duration, (a, b, t) => a + (b - a) * t));
		public static Core.TweenerCore<int, int, Plugins.Options.NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) =>
			Add(new Core.TweenerCore<int, int, Plugins.Options.NoOptions>(null, () => getter(), x => setter(x), endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * t)));

		public static int Kill(object targetOrId, bool complete = false)
		{
			var list = tweens.FindAll(t => Equals(t.target, targetOrId));
			foreach (var t in list) t.Kill(complete);
			return list.Count;
		}
		public static int CompleteAll(bool withCallbacks = false)
		{
			var list = tweens.ToArray();
			foreach (var t in list) t.Complete();
			return list.Length;
		}
	}
}

namespace DG.Tweening.Plugins.Options
{
	public struct NoOptions { }
	public struct FloatOptions { }
	public struct VectorOptions { }
	public struct ColorOptions { }
}

namespace DG.Tweening.Core
{
	// A tween of one value from its current (or From) value to an end value.
	public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
	{
		readonly Func<T1> getter;
		readonly Action<T1> setter;
		readonly Func<T1, T1, float, T1> lerp;
		readonly T1 endValue;
		T1 from, to;

		internal TweenerCore(object target, Func<T1> getter, Action<T1> setter, T1 endValue, float duration, Func<T1, T1, float, T1> lerp)
		{
			this.target = target; this.getter = getter; this.setter = setter; this.endValue = endValue; this.duration = duration; this.lerp = lerp;
		}
		internal override void Startup()
		{
			var now = getter();
			if (isFrom) { from = endValue; to = now; } else { from = now; to = endValue; }
		}
		internal override void Apply(float t) => setter(lerp(from, to, t));
	}
}
