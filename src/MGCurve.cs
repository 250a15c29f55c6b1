using UnityEngine;

/// <summary>
/// A cubic Bezier curve through four control points local to this transform; answers in world
/// space for t in 0..1.
/// </summary>
public class MGCurve : MonoBehaviour {

	public Vector3[] points = {
		new Vector3(-1f, 0f, 0f),
		new Vector3(-1f, 1f, 0f),
		new Vector3(1f, 1f, 0f),
		new Vector3(1f, 0f, 0f)
	};

	public Vector3 GetPoint(float t){
		t = Mathf.Clamp01(t);
		float _u = 1f - t;
		Vector3 _local = points[0] * (_u * _u * _u) + points[1] * (3f * _u * _u * t) + points[2] * (3f * _u * t * t) + points[3] * (t * t * t);
		return transform.TransformPoint(_local);
	}

	/// <summary>
	/// The curve's heading at t, a unit vector in world space.
	/// </summary>
	public Vector3 GetDirection(float t){
		t = Mathf.Clamp01(t);
		float _u = 1f - t;
		Vector3 _velocity = (points[1] - points[0]) * (3f * _u * _u) + (points[2] - points[1]) * (6f * _u * t) + (points[3] - points[2]) * (3f * t * t);
		return (transform.TransformPoint(_velocity) - transform.position).normalized;
	}
}
