/*
 * Maps a dragged item to a point on the MGCurve on this object. It moves child 0 there, aims it
 * along the curve direction, and returns the position with an angle in z. MoveUpdate gives one
 * point, while the wing and horn variants give a pair at t and 1−t, mirrored about the curve's
 * middle. The same child transform serves as scratch for every call.
 */
using UnityEngine;

public class MGMoveCurvesCustom : MonoBehaviour {

    private MGCurve mgcurves;
    private Transform moveTarget;
    public float maxDistance = 1.2f;
    void Awake()
    {
        mgcurves = GetComponent<MGCurve>();
        moveTarget = transform.GetChild(0);
    }
    public Vector3 MoveUpdate(Transform _target)
    {
        // t = d/maxDistance * negativeInt(x) * 0.5 + 0.5. With d 0.6 and maxDistance 1.2, a factor
        // of 1 gives 0.75 and -1 gives 0.25. Nothing clamps t, so d above maxDistance sends values
        // outside 0 to 1 to GetPoint.
        float distance = (Distance.Between2DPosition(transform, _target) / maxDistance) * Distance.negativeInt(_target.position.x) * 0.5f + 0.5f;
        // Within 0.15 of the centre, the item snaps to the curve's middle.
        if(Distance.Between2DPosition(transform, _target) < 0.15f)
        {
            distance = 0.5f;
        }
        Vector3 pos = mgcurves.GetPoint( distance );
        moveTarget.position = pos;

        Vector3 lookAt = pos + mgcurves.GetDirection( distance );
        moveTarget.LookAt(lookAt);
		// z is the negated local x Euler angle left by LookAt, and callers apply it as a rotation
		// about z.
		return new Vector3(moveTarget.position.x, moveTarget.position.y, -moveTarget.localEulerAngles.x);
    }
    public Vector3[] MoveUpdateWing(Transform _target)
    {
        Vector3[] temp = new Vector3[2];

        float distance = (Distance.Between2DPosition(transform, _target) / maxDistance) * Distance.negativeInt(_target.position.x) * 0.5f + 0.5f;
        // t is folded onto the first half so that temp[0] and temp[1] lie on opposite sides. For
        // example, 0.75 becomes 0.25, then 0.2 after the 0.8 factor, and the second point is at
        // 0.8.
        if (distance > 0.5f)
        {
            distance = 1 - distance;
        }
        // With the 0.8 factor, the first point never passes 0.4 and the second never drops below
        // 0.6, so the wings don't meet. There is no centre snap here.
        distance *= 0.8f;
        Vector3 pos = mgcurves.GetPoint(distance);
        moveTarget.position = pos;

        Vector3 lookAt = pos + mgcurves.GetDirection(distance);
        moveTarget.LookAt(lookAt);

        temp[0] = new Vector3(moveTarget.position.x, moveTarget.position.y, -moveTarget.localEulerAngles.x);

        distance = 1 - distance;
        pos = mgcurves.GetPoint(distance);
        moveTarget.position = pos;

        lookAt = pos + mgcurves.GetDirection(distance);
        moveTarget.LookAt(lookAt);

        temp[1] = new Vector3(moveTarget.position.x, moveTarget.position.y, -moveTarget.localEulerAngles.x);
        return temp;
    }
    public Vector3[] MoveUpdateHorn(Transform _target)
    {
        Vector3[] temp = new Vector3[2];

        float distance = (Distance.Between2DPosition(transform, _target) / maxDistance) * Distance.negativeInt(_target.position.x) * 0.5f + 0.5f;
        // Horns snap near the centre and have no 0.8 factor, so close to the middle both points
        // meet at 0.5.
        if (Distance.Between2DPosition(transform, _target) < 0.15f)
        {
            distance = 0.5f;
        }
        if (distance > 0.5f)
        {
            distance = 1 - distance;
        }
        Vector3 pos = mgcurves.GetPoint(distance);
        moveTarget.position = pos;

        Vector3 lookAt = pos + mgcurves.GetDirection(distance);
        moveTarget.LookAt(lookAt);

        temp[0] = new Vector3(moveTarget.position.x, moveTarget.position.y, -moveTarget.localEulerAngles.x);

        distance = 1 - distance;
        pos = mgcurves.GetPoint(distance);
        moveTarget.position = pos;

        lookAt = pos + mgcurves.GetDirection(distance);
        moveTarget.LookAt(lookAt);

        temp[1] = new Vector3(moveTarget.position.x, moveTarget.position.y, -moveTarget.localEulerAngles.x);
        return temp;
    }
}
