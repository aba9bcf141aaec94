// Stand-in for DOTween (DG.Tweening): tweens that a hidden driver object advances each frame by
// scaled time (or real time when asked), eased, with OnComplete called once at their end, and
// sequences of tweens and callbacks. Written from the game's calls, not from DOTween's code.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { OutQuad, InCubic }

	public enum LogBehaviour { Default, Verbose, ErrorsOnly }

	public class Tween
	{
		internal float duration, elapsed;
		internal bool ignoreTimeScale, killed, done;
		internal Ease ease = Ease.OutQuad;
		TweenCallback onComplete;

		public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }
		public Tween SetEase(Ease ease) { this.ease = ease; return this; }
		public void Kill() { killed = true; }

		// Moves the tween to time t; true once it has reached its end.
		internal bool Goto(float t)
		{
			elapsed = Math.Min(t, duration);
			Apply();
			if (done || t < duration) return done;
			done = true;
			if (onComplete != null) onComplete();
			return true;
		}

		internal virtual void Apply() { }
	}

	public class Tweener : Tween
	{
		Func<Action<float>> begin;
		Action<float> set;

		// begin reads the start value when the tween first runs and gives the setter for eased 0..1.
		internal Tweener(float duration, Func<Action<float>> begin)
		{
			this.duration = duration;
			this.begin = begin;
			DOTween.Init().tweens.Add(this);
		}

		internal override void Apply()
		{
			if (set == null) set = begin();
			float t = duration > 0 ? elapsed / duration : 1;
			set(ease == Ease.InCubic ? t * t * t : 1 - (1 - t) * (1 - t));
		}
	}

	public class Sequence : Tween
	{
		List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
		float lastStart;

		internal Sequence() { DOTween.Init().tweens.Add(this); }

		public Sequence Insert(float atPosition, Tween t)
		{
			DOTween.Init().tweens.Remove(t);
			items.Add(new KeyValuePair<float, Tween>(atPosition, t));
			duration = Math.Max(duration, atPosition + t.duration);
			return this;
		}

		public Sequence Append(Tween t) { lastStart = duration; return Insert(duration, t); }
		public Sequence Join(Tween t) { return Insert(lastStart, t); }
		public Sequence InsertCallback(float atPosition, TweenCallback callback) { return Insert(atPosition, new Tween().OnComplete(callback)); }
		public Sequence AppendCallback(TweenCallback callback) { return InsertCallback(duration, callback); }

		internal override void Apply()
		{
			foreach (KeyValuePair<float, Tween> item in items.ToArray())
				if (!item.Value.killed && !item.Value.done && elapsed >= item.Key) item.Value.Goto(elapsed - item.Key);
		}
	}

	public class DOTweenComponent : MonoBehaviour
	{
		internal List<Tween> tweens = new List<Tween>();

		public DOTweenComponent SetCapacity(int tweenersCapacity, int sequencesCapacity) { return this; }

		void Update()
		{
			foreach (Tween t in tweens.ToArray())
				if (t.killed || t.Goto(t.elapsed + (t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime))) tweens.Remove(t);
		}
	}

	public static class DOTween
	{
		static DOTweenComponent driver;

		public static DOTweenComponent Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
		{
			if (driver == null) driver = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
			return driver;
		}

		public static Sequence Sequence() { return new Sequence(); }
	}

	public static class DOVirtual
	{
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			return new Tweener(delay, () => t => { }) { ignoreTimeScale = ignoreTimeScale }.OnComplete(callback);
		}
	}

	public static class ShortcutExtensions
	{
		static Tweener To(float duration, Func<float> get, Action<float> set, float to)
		{
			return new Tweener(duration, () => { float from = get(); return t => set(from + (to - from) * t); });
		}

		static Tweener To(float duration, Func<Vector3> get, Action<Vector3> set, Vector3 to)
		{
			return new Tweener(duration, () => { Vector3 from = get(); return t => set(from + (to - from) * t); });
		}

		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) { return To(duration, () => target.color.a, a => target.color.a = a, endValue); }
		public static Tweener DOFade(this Image target, float endValue, float duration) { return To(duration, () => target.color.a, a => target.color.a = a, endValue); }
		public static Tweener DOFade(this AudioSource target, float endValue, float duration) { return To(duration, () => target.volume, v => target.volume = v, endValue); }
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) { return To(duration, () => target.localPosition.x, x => target.localPosition.x = x, endValue); }
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) { return To(duration, () => target.localPosition.y, y => target.localPosition.y = y, endValue); }
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) { return To(duration, () => target.localPosition, v => target.localPosition = v, endValue); }
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) { return To(duration, () => target.localScale, v => target.localScale = v, endValue); }
	}
}
