/*
 * Base sticker behaviour. ItemChker fills in addX, addY, addScale and distance before contact.
 * collStart notifies the paper, shows the child 0 skeleton scaled to addScale/1.2 and looping,
 * then calls move once, so the preview appears in place before the next drag. stop hides the
 * preview, and addItem hands every child skeleton and the stored values to the paper.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using LitJson;
using Spine;
using AnimationState = Spine.AnimationState;
public class ItemInter : MonoBehaviour {

    public string itemtype;

    public float addX, addY;
    public float addScale;
    public float distance;
    public SkeletonAnimation childSkeleton;
    public virtual void Awake()
    {
        childSkeleton = transform.GetChild(0).GetComponent<SkeletonAnimation>();
        childSkeleton.GetComponent<Renderer>().sortingOrder = 50;
    }
    public virtual void collStart()
    {
        Info.CurrentPaper.collStart(itemtype); 
  
        if(childSkeleton != null)
        {
            ScaleUtil.setScale(childSkeleton.transform, addScale / 1.2f, addScale / 1.2f, 9999f);
            childSkeleton.gameObject.SetActive( true);
            SpineUtil.setAnimationString(childSkeleton, "loop", true);
        }
        move();
    }
    public virtual void move()
    {
        if (childSkeleton != null)
        {
            // The drag position is scaled per axis, and Info.addY is added on y. For example, with
            // position (2, 1), addX 0.5, addY 0.8 and Info.addY 0.1, the skeleton goes to (1,
            // 0.9).
            PositionUtil.setPosition(childSkeleton.transform,transform.position.x * addX,transform.position.y*addY + Info.addY, 0f, false);
        }
    }
    public virtual void stop()
    {
        childSkeleton.gameObject.SetActive( false);
    }
    public virtual void addItem()
    {
        // GetComponentsInChildren also returns skeletons on inactive children only if Unity's
        // default is overridden, so call this while the preview is still shown.
        Info.CurrentPaper.addItem(itemtype, GetComponentsInChildren<SkeletonAnimation>(), addScale, null, distance, new Vector2(addX,addY));
    }
}
