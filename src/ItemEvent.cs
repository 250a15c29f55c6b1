/*
 * On body contact it waits 0.12 s, then pulses the monster from scale 1.2 back to 1 with an
 * elastic ease, adds a shine, and shows the child skeleton looping. It then notifies the paper,
 * records the item 0.02 s later and hides it 0.1 s later. Its empty move leaves the skeleton where
 * it is while dragging.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using LitJson;
using Spine;
using AnimationState = Spine.AnimationState;
public class ItemEvent : ItemInter {
    public override void collStart()
    {
        Invoke("chgBody", 0.12f);
    }
    public void chgBody()
    {
        ScaleUtil.setScale(Info.CurrentPaper.monsObject, 1.2f, 1.2f, 9999f);
        Info.CurrentPaper.monsObject.DOKill();
        Info.CurrentPaper.monsObject.DOScale(1f, 0.6f).SetEase(Ease.OutElastic);
        EffCtrl.addShineAll(Vector3.zero);
        childSkeleton.gameObject.SetActive(true);
        SpineUtil.setAnimationString(childSkeleton, "loop", true);
        Info.CurrentPaper.collStart(itemtype);
        Invoke("addItem",0.02f);
        Invoke("stop", 0.1f);
    }

    public override void addItem()
    {
        // The EventNum index is passed in the slot other stickers use for distance, with a fixed
        // scale of 1.
        Info.CurrentPaper.addItem(itemtype, GetComponentsInChildren<SkeletonAnimation>(), 1f, null, GetComponent<EventNum>().index, Vector2.zero);
    }
    public override void move()
    {
    }
}
