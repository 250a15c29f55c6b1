/*
 * Hat sticker built on the base skeleton setup. move asks Guide_Hat for a point along its curve
 * and places and rotates the skeleton with the returned x, y and z angle. Start sets distance to
 * 190.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using LitJson;
using Spine;
using AnimationState = Spine.AnimationState;
public class ItemHat : ItemInter {

  
	void Start () {
        distance = 190;
    }
    public override void collStart()
    {
        base.collStart();
    }
    public override void stop()
    {
        base.stop();
    }
    public override void move()
    {
        Vector3 temp = Info.CurrentMonsInfo.Guide_Hat.MoveUpdate(transform);
        PositionUtil.setPosition(childSkeleton.transform, temp.x, temp.y, 0f, false);
        childSkeleton.transform.localEulerAngles = new Vector3(0, 0, temp.z); 
    }
}
