/*
 * Each frame, places this object on the curve at a progress taken from the cursor's x position,
 * then turns it to face along the curve.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MGMoveCurves : MonoBehaviour
{
    public MGCurve mgcurves;
    public float duration;
    float progress;
    public Transform cursor;

    // Update is called once per frame
    void Update()
    {
        progress = cursor.position.x;
        // Progress wraps every 1/0.3 world units; x=5 gives 1.5 % 1 = 0.5, but a negative x gives
        // a negative result, because C# % keeps the sign.
        progress = progress * 0.3f % 1;
        Vector3 a = mgcurves.GetPoint(progress);

        transform.localPosition = a;

        // Aims one direction step ahead of the point, so the object faces along the curve.
        Vector3 b = a + mgcurves.GetDirection(progress);
        transform.LookAt(b);
    }
}
