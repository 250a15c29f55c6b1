/*
 * Gives every Transform a setPosition extension method that hands its four arguments unchanged to
 * PositionUtil.setPosition.
 */
using UnityEngine;

public static class TransformExtension {
	// transform.setPosition(...) as a shorthand for PositionUtil.setPosition(transform, ...).
	public static void setPosition(this Transform _target, float _tx = 9999, float _ty = 9999, float _tz = 9999, bool _isLocal = true){
		PositionUtil.setPosition(_target, _tx, _ty, _tz, _isLocal);
	}
}
