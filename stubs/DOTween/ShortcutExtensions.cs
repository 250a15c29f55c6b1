// Stand-in for DOTween (DG.Tweening): the DO... shortcuts on Transform and Material.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		// Progress 1 gives the end value exactly.
		static float lerp(float _a, float _b, float _e) { return _e == 1f ? _b : _a + (_b - _a) * _e; }
		static Vector3 lerp(Vector3 _a, Vector3 _b, float _e) { return new Vector3(lerp(_a.x, _b.x, _e), lerp(_a.y, _b.y, _e), lerp(_a.z, _b.z, _e)); }
		static float snap(float _v, bool _snapping) { return _snapping ? (float)System.Math.Round(_v) : _v; }

		// Transform
		public static Tweener DOScale(this Transform _target, float _end, float _duration)
		{
			return DOScale(_target, new Vector3(_end, _end, _end), _duration);
		}

		public static Tweener DOScale(this Transform _target, Vector3 _end, float _duration)
		{
			Vector3 _from = _end;
			return TweenRunner.add(_target, _duration, () => _from = _target.localScale,
				_e => _target.localScale = lerp(_from, _end, _e));
		}

		public static Tweener DOMove(this Transform _target, Vector3 _end, float _duration, bool _snapping = false)
		{
			Vector3 _from = _end;
			return TweenRunner.add(_target, _duration, () => _from = _target.position, _e => {
				Vector3 _v = lerp(_from, _end, _e);
				_target.position = new Vector3(snap(_v.x, _snapping), snap(_v.y, _snapping), snap(_v.z, _snapping));
			});
		}

		// One axis: the others keep whatever they are at each frame.
		public static Tweener DOMoveY(this Transform _target, float _end, float _duration)
		{
			// DOTween's DOMoveY, DOMoveZ and DOLocalMoveY also take an optional snapping flag that
			// rounds the value to whole numbers; these stubs take none.
			return moveAxis(_target, 1, false, _end, _duration);
		}

		public static Tweener DOMoveZ(this Transform _target, float _end, float _duration)
		{
			return moveAxis(_target, 2, false, _end, _duration);
		}

		public static Tweener DOLocalMoveY(this Transform _target, float _end, float _duration)
		{
			return moveAxis(_target, 1, true, _end, _duration);
		}

		// _axis 1 is y, 2 is z; _local picks localPosition over the world position.
		static Tweener moveAxis(Transform _target, int _axis, bool _local, float _end, float _duration)
		{
			float _from = _end;
			return TweenRunner.add(_target, _duration, () => {
				Vector3 _p = _local ? _target.localPosition : _target.position;
				_from = _axis == 1 ? _p.y : _p.z;
			}, _e => {
				Vector3 _p = _local ? _target.localPosition : _target.position;
				if (_axis == 1) _p.y = lerp(_from, _end, _e); else _p.z = lerp(_from, _end, _e);
				if (_local) _target.localPosition = _p; else _target.position = _p;
			});
		}

		// Each axis turns the short way round (at most 180 degrees).
		public static Tweener DORotate(this Transform _target, Vector3 _end, float _duration)
		{
			// No RotateMode argument here, so every axis always takes the short way; DOTween's
			// DORotate does that by default but can take other modes, such as FastBeyond360 or
			// LocalAxisAdd.
			Vector3 _from = _end, _turn = Vector3.zero;
			return TweenRunner.add(_target, _duration, () => {
				_from = _target.eulerAngles;
				_turn = new Vector3(shortTurn(_end.x - _from.x), shortTurn(_end.y - _from.y), shortTurn(_end.z - _from.z));
			}, _e => _target.eulerAngles = _e == 1f ? _end : new Vector3(_from.x + _turn.x * _e, _from.y + _turn.y * _e, _from.z + _turn.z * _e));
		}

		static float shortTurn(float _d)
		{
			_d %= 360f;
			if (_d > 180f) _d -= 360f;
			else if (_d < -180f) _d += 360f;
			return _d;
		}

		public static int DOKill(this Transform _target, bool _complete = false)
		{
			return TweenRunner.kill(_target, _complete);
		}

		// Material
		public static Tweener DOColor(this Material _target, Color _end, float _duration)
		{
			Color _from = _end;
			return TweenRunner.add(_target, _duration, () => _from = _target.color,
				_e => _target.color = new Color(lerp(_from.r, _end.r, _e), lerp(_from.g, _end.g, _e), lerp(_from.b, _end.b, _e), lerp(_from.a, _end.a, _e)));
		}

		public static Tweener DOFade(this Material _target, float _end, float _duration)
		{
			float _from = _end;
			return TweenRunner.add(_target, _duration, () => _from = _target.color.a, _e => {
				Color _c = _target.color;
				_c.a = lerp(_from, _end, _e);
				_target.color = _c;
			});
		}

		public static int DOKill(this Material _target, bool _complete = false)
		{
			return TweenRunner.kill(_target, _complete);
		}
	}
}
