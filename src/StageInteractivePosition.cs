using UnityEngine;

/// <summary>
/// Refits what was laid out for a 16:9 screen to the screen's aspect (camera ortho size 5, so the
/// half width is 5 * aspect). At 16:9 nothing moves.
/// </summary>
public class StageInteractivePosition {

	const float baseAspect = 16f / 9f;

	static float aspect(){
		return (float)Screen.width / Screen.height;
	}

	/// <summary>
	/// Keeps the distance to the nearer side edge: x moves outward by the edge's shift times _k.
	/// </summary>
	public static void positionChg_TR3(Transform _target, float _k){
		float _shift = 5f * (aspect() - baseAspect) * _k;
		PositionUtil.addPosition(_target, Distance.negativeInt(_target.position.x) * _shift, 9999, 9999, false);
	}

	/// <summary>
	/// Keeps x in proportion to the screen width.
	/// </summary>
	public static void positionChg_TR4(Transform _target){
		PositionUtil.setPosition(_target, _target.position.x * (aspect() / baseAspect), 9999, 9999, false);
	}
}
