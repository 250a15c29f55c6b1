/*
 * Shows a pair of eye skeletons, taken from children 0 and 1, which stay hidden until contact.
 * This Awake replaces the base one, so childSkeleton isn't assigned here. collStart then scales
 * both eyes to addScale/1.2 and plays "loop_l" and "loop_r", and move places them as a mirrored
 * pair.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using LitJson;
using Spine;
using AnimationState = Spine.AnimationState;

public class ItemEye : ItemInter {
    private SkeletonAnimation L;
    private SkeletonAnimation R;
    public override void Awake()
    {
        L = transform.GetChild(0).GetComponent<SkeletonAnimation>();
        R = transform.GetChild(1).GetComponent<SkeletonAnimation>();
        L.gameObject.SetActive(false);
        R.gameObject.SetActive(false);

        L.GetComponent<Renderer>().sortingOrder = 50;
        R.GetComponent<Renderer>().sortingOrder = 50;
    }
    public override void collStart()
    {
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
        // The eyes sit distance to either side of the scaled drag x. For example, with x 1, addX
        // 0.9 and distance 0.2, L lands at 0.7 and R at 1.1.
        PositionUtil.setPosition(L.transform, transform.position.x * addX - distance, transform.position.y * addY + Info.addY, 0f, false);
        PositionUtil.setPosition(R.transform, transform.position.x * addX + distance, transform.position.y * addY + Info.addY, 0f, false);
    }
}
