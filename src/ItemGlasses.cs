/*
 * Glasses made of two lens skeletons (children 0 and 1) and a third child, etc, drawn at order 49
 * so it sits beneath the lenses at 50. collStart sizes etc from distance and flips R horizontally
 * with a negative x scale. move places the lenses symmetrically around the scaled drag position
 * and puts etc between them.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using LitJson;
using Spine;
using AnimationState = Spine.AnimationState;
public class ItemGlasses : ItemInter {
    private SkeletonAnimation L;
    private SkeletonAnimation R;
    private Transform etc;
    private float defaultX, defaultY;
    public override void Awake()
    {
        L = transform.GetChild(0).GetComponent<SkeletonAnimation>();
        R = transform.GetChild(1).GetComponent<SkeletonAnimation>();

        // defaultX is L's starting local x and becomes the baseline for the lens spacing in move.
        // defaultY is etc's starting local y, used as its vertical offset.
        defaultX = L.transform.localPosition.x;
        etc = transform.GetChild(2);
        defaultY = etc.localPosition.y;

        etc.gameObject.SetActive(false);

        L.GetComponent<Renderer>().sortingOrder = 50;
        R.GetComponent<Renderer>().sortingOrder = 50;
        etc.GetComponent<Renderer>().sortingOrder = 49;
    }
    public override void collStart()
    {
        base.collStart();
        ScaleUtil.setScale(L.transform, addScale / 1.2f, addScale / 1.2f, 9999f);
        ScaleUtil.setScale(R.transform, -addScale / 1.2f, addScale / 1.2f, 9999f);
        // etc's width follows distance. For example, addScale 1.2 and distance 0.1 give
        // 1.2*0.1*7/1.2 = 0.7. A distance of 0 would give zero width, so it falls back to
        // addScale/1.2.
        ScaleUtil.setScale(etc, addScale * distance * 7f / 1.2f, addScale / 1.2f, 9999f);
        if (distance == 0)
        { 
            ScaleUtil.setScale(etc, addScale / 1.2f, addScale / 1.2f, 9999f);
        }
        // Narrow results are widened. For example, addScale 1.2 and distance 0.02 give 0.168,
        // which is below 0.3, so the x scale becomes 0.45.
        if (Mathf.Abs(etc.localScale.x) < 0.3f)
        {
            ScaleUtil.setScale(etc, 0.45f, 9999f, 9999f);
        }
        L.gameObject.SetActive(true);
        R.gameObject.SetActive(true);
        etc.gameObject.SetActive(true);
        SpineUtil.setAnimationString(L, "loop", true);
        SpineUtil.setAnimationString(R, "loop", true);
    }
    public override void stop()
    {
        L.gameObject.SetActive(false);
        R.gameObject.SetActive(false);
        etc.gameObject.SetActive(false);
    }
    public override void move()
    {
        // Each lens is offset by (defaultX - distance)/1.3*addScale/0.7, with L on the plus side
        // and R on the minus side. For example, defaultX 0.5, distance 0.24 and addScale 0.7 give
        // an offset of 0.2.
        PositionUtil.setPosition(L.transform, transform.position.x * addX + (defaultX - distance) / 1.3f * addScale/0.7f, transform.position.y * addY + Info.addY, 0f, false);
        PositionUtil.setPosition(R.transform, transform.position.x * addX - (defaultX - distance) / 1.3f * addScale / 0.7f, transform.position.y * addY + Info.addY, 0f, false);
        PositionUtil.setPosition(etc, transform.position.x * addX, transform.position.y * addY + defaultY / 1.2f + Info.addY, 0f, false);

    }
    public override void addItem()
    {
        // Passes etc and the spacing as well, so the paper receives the bridge and lens spread
        // along with the skeletons.
        Info.CurrentPaper.addItem(itemtype, GetComponentsInChildren<SkeletonAnimation>(), addScale, etc, distance, new Vector2(addX,addY));

    }
}
