// Stand-in for DOTween (DG.Tweening): the hidden object whose Update advances the live tweens each frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	internal class TweenRunner : MonoBehaviour
	{
		static TweenRunner runner;
		static readonly List<Tween> live = new List<Tween>();

		internal static Tweener add(UnityEngine.Object _target, float _duration, System.Action _begin, System.Action<float> _apply)
		{
			if (runner == null)
			{
				// First use, or the world was reset: the old tweens went with it.
				live.Clear();
				var _go = new GameObject("[DOTween]");
				Object.DontDestroyOnLoad(_go);
				runner = _go.AddComponent<TweenRunner>();
			}
			var _t = new Tweener { target = _target, duration = _duration, begin = _begin, apply = _apply };
			live.Add(_t);
			// A zero-duration tween shows its end value at once; its callbacks run on the next frame.
			if (_duration <= 0f) _apply(1f);
			return _t;
		}

		internal static int kill(UnityEngine.Object _target, bool _complete)
		{
			int _n = 0;
			foreach (var _t in live.ToArray())
			{
				if (_t.killed || !ReferenceEquals(_t.target, _target)) continue;
				_n++;
				if (_complete) _t.complete();
				_t.killed = true;
			}
			live.RemoveAll(_t => _t.killed);
			return _n;
		}

		void Update()
		{
			float _dt = Time.deltaTime;
			// Tweens made by callbacks during this pass start on the next frame.
			foreach (var _t in live.ToArray())
				if (!_t.killed) _t.advance(_dt);
			live.RemoveAll(_t => _t.killed);
		}
	}
}
