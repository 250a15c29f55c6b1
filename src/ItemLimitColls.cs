/*
 * Moves its own transform once, when it wakes, through StageInteractivePosition.positionChg_TR3
 * with a factor of 1.
 */
using UnityEngine;
using DG.Tweening;
using LitJson;
public class ItemLimitColls : MonoBehaviour {
    private void Awake()
    {
        StageInteractivePosition.positionChg_TR3(this.transform,1f);
    }
}
