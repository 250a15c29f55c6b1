/*
 * Recolours or repatterns the monster instead of placing a sticker. On contact it waits 0.12 s,
 * plays one of five sounds at random, and sends this object's sibling index to MonsPaintChg, with
 * 99 in the other slot. It then pulses the monster's scale and adds a shine. move and addItem are
 * empty, so nothing follows the drag and nothing is recorded.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using System;
using LitJson;
using Spine;
using AnimationState = Spine.AnimationState;
public class ItemPaint : ItemInter {

    public bool isPaint;
    private string[] chgSnd = { "slot_j_a", "slot_j_b", "slot_j_c", "slot_j_d", "slot_j_e" };
    public override void Awake()
    {
    }
    public override void collStart()
    {
        Invoke("chgBody", 0.12f);
    }
    public void chgBody()
    {
        // The integer Random.Range excludes its upper bound, so the index runs from 0 to 4.
        SndCtrl.addEff(chgSnd[UnityEngine.Random.Range(0, chgSnd.Length)], "eff/");
        if (isPaint)
        {
            // Paint sends its index first and Pattern sends it second, so the sibling order of
            // these items sets which entry is applied.
            Info.CurrentPaper.MonsPaintChg(transform.GetSiblingIndex(), 99);
        }
        else
        {
            Info.CurrentPaper.MonsPaintChg(99, transform.GetSiblingIndex());
        }
        ScaleUtil.setScale(Info.CurrentPaper.monsObject, 1.2f, 1.2f, 9999f);
        Info.CurrentPaper.monsObject.DOKill();
        Info.CurrentPaper.monsObject.DOScale(1f, 0.6f).SetEase(Ease.OutElastic);
        EffCtrl.addShineAll(Vector3.zero);
    }
    public override void move()
    {

    }

    public override void addItem(){}
}
