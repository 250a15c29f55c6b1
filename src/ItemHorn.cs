/*
 * Paired sticker for horns, and for wings when isWing is set. L and R (children 0 and 1) stay
 * hidden until contact, and are drawn at order 12 for wings or 13 for horns. collStart scales both
 * and starts the "loop_l" and "loop_r" animations. move takes two curve points with angles from
 * the wing or horn guide of Info.CurrentMonsInfo.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using LitJson;
using Spine;
using AnimationState = Spine.AnimationState;
public class ItemHorn : ItemInter {

    private SkeletonAnimation L;
    private SkeletonAnimation R;

    public bool isWing;
    /// <summary>
    /// Awake runs inside AddComponent, before setItemType sets isWing; setItemType runs it once
    /// more for wings.
    /// </summary>
    public override void Awake()
    {
        L = transform.GetChild(0).GetComponent<SkeletonAnimation>();
        R = transform.GetChild(1).GetComponent<SkeletonAnimation>();
        L.gameObject.SetActive(false);
        R.gameObject.SetActive(false);
        // isWing is false during the first Awake, so the sorting order only becomes 12 on the
        // second call that ItemMove makes for wings.
        if (isWing)
        {
            L.GetComponent<Renderer>().sortingOrder = 12;
            R.GetComponent<Renderer>().sortingOrder = 12;
        }
        else
        {
            L.GetComponent<Renderer>().sortingOrder = 13;
            R.GetComponent<Renderer>().sortingOrder = 13;
        }

        distance = 190;
    }
    public override void collStart()
    {
        // The base call still notifies the paper and runs move once. The base skeleton steps are
        // skipped when childSkeleton is null, which this Awake leaves unset.
        base.collStart();
        ScaleUtil.setScale(L.transform, addScale / 1.2f, addScale / 1.2f, 9999f);
        ScaleUtil.setScale(R.transform, addScale / 1.2f, addScale / 1.2f, 9999f);
        L.gameObject.SetActive(true);
        R.gameObject.SetActive(true);
        SpineUtil.setAnimationString(L, "loop_l", true);
        SpineUtil.setAnimationString(R, "loop_r", true);
    }
    public override void stop()
    {
        L.gameObject.SetActive(false);
        R.gameObject.SetActive(false);
    }
    public override void move()
    {
        Vector3[] temp;
        if (isWing)
        {
            // Both guides return two points. Index 0 drives L and index 1 drives R, and z holds
            // the angle derived from the curve direction.
            temp = Info.CurrentMonsInfo.Guide_Wing.MoveUpdateWing(transform);
        }
        else
        {
            temp = Info.CurrentMonsInfo.Guide_Horn.MoveUpdateHorn(transform);
        }

        PositionUtil.setPosition(L.transform, temp[0].x, temp[0].y, 0f, false);
        PositionUtil.setPosition(R.transform, temp[1].x, temp[1].y, 0f, false);
        if (isWing){
            // Wings add 270° to L and 90° to R on top of the curve angle, so the two halves turn
            // in opposite directions. Horns use the curve angle as it is.
            L.transform.eulerAngles = new Vector3(0, 0, temp[0].z + 270);
            R.transform.eulerAngles = new Vector3(0, 0, temp[1].z + 90);
        }
        else
        {
            L.transform.eulerAngles = new Vector3(0, 0, temp[0].z);
            R.transform.eulerAngles = new Vector3(0, 0, temp[1].z);
        }

    }
}
