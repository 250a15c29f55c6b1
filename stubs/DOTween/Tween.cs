// Stand-in for DOTween (DG.Tweening): tweens, their settings and eases.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>
	/// Only six eases here; DOTween's Ease enum has many more and starts with Unset, so the numeric
	/// values differ too.
	/// </summary>
	public enum Ease { Linear, OutQuad, InBack, OutBack, OutElastic, OutBounce }

	public class Tween
	{
		const float EPS = 0.0001f; // fixed frames of 1/60 s add up with float error

		internal UnityEngine.Object target;
		internal float duration, delay, time;
		internal Ease ease = Ease.OutQuad;
		internal bool started, killed;
		internal TweenCallback onStart, onUpdate, onComplete;
		internal Action begin;        // reads the start value
		internal Action<float> apply; // sets the value at eased progress (1 = the end value, exactly)

		// One frame of _dt seconds.
		internal void advance(float _dt)
		{
			if (target == null) { killed = true; return; }
			time += _dt;
			if (!started)
			{
				if (time + EPS < delay) return;
				startUp();
				if (killed || target == null) { killed = true; return; }
			}
			float _p = duration > 0f ? (time - delay) / duration : 1f;
			if (_p + EPS >= 1f) { finish(); return; }
			apply(evaluate(ease, _p));
			call(onUpdate);
		}

		// Jumps to the end value (DOKill(true)).
		internal void complete()
		{
			if (target == null) { killed = true; return; }
			if (!started)
			{
				startUp();
				if (killed || target == null) { killed = true; return; }
			}
			finish();
		}

		void startUp()
		{
			started = true;
			begin();
			call(onStart);
		}

		void finish()
		{
			apply(1f);
			killed = true;
			call(onUpdate);
			call(onComplete);
		}

		static void call(TweenCallback _cb)
		{
			if (_cb == null) return;
			try { _cb(); }
			catch (Exception _e) { Engine.logException(_e); } // printed as the engine prints a script exception
		}

		internal static float evaluate(Ease _ease, float _t)
		{
			if (_t <= 0f) return 0f;
			if (_t >= 1f) return 1f;
			// The back eases always overshoot by 1.70158 here; DOTween's SetEase takes an
			// overshoot argument that changes it, with this as its default.
			const float S = 1.70158f;
			switch (_ease)
			{
				case Ease.Linear: return _t;
				case Ease.InBack: return _t * _t * ((S + 1f) * _t - S);
				case Ease.OutBack:
					float _u = _t - 1f;
					return _u * _u * ((S + 1f) * _u + S) + 1f;
				case Ease.OutElastic:
					const float P = 0.3f;
					return (float)(Math.Pow(2, -10 * _t) * Math.Sin((_t - P / 4f) * 2 * Math.PI / P)) + 1f;
				case Ease.OutBounce:
					if (_t < 1f / 2.75f) return 7.5625f * _t * _t;
					if (_t < 2f / 2.75f) { _t -= 1.5f / 2.75f; return 7.5625f * _t * _t + 0.75f; }
					if (_t < 2.5f / 2.75f) { _t -= 2.25f / 2.75f; return 7.5625f * _t * _t + 0.9375f; }
					_t -= 2.625f / 2.75f;
					return 7.5625f * _t * _t + 0.984375f;
				default: return _t * (2f - _t); // OutQuad, DOTween's default
			}
		}
	}

	public class Tweener : Tween { }

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T _t, Ease _ease) where T : Tween { _t.ease = _ease; return _t; }
		public static T SetDelay<T>(this T _t, float _delay) where T : Tween { _t.delay = _delay; return _t; }
		public static T OnStart<T>(this T _t, TweenCallback _cb) where T : Tween { _t.onStart = _cb; return _t; }
		public static T OnUpdate<T>(this T _t, TweenCallback _cb) where T : Tween { _t.onUpdate = _cb; return _t; }
		public static T OnComplete<T>(this T _t, TweenCallback _cb) where T : Tween { _t.onComplete = _cb; return _t; }
	}
}
