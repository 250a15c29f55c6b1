/*
 * Default sticker for any type without its own class. Each override only calls the base, so it
 * behaves like ItemInter.
 */
using UnityEngine;
using DG.Tweening;
using LitJson;
using Spine;
using AnimationState = Spine.AnimationState;

public class ItemSingle : ItemInter {

 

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
        base.move();
    }
}
