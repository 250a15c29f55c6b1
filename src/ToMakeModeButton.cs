/*
 * Play-mode button that returns to make mode. Its collider switches off on click so it fires once,
 * and back presses it only while it is clickable.
 */
using UnityEngine;
using DG.Tweening;

public class ToMakeModeButton : BackInterSuper {


	void Awake () {
		StageInteractivePosition.positionChg_TR3(transform,1);
	}


	void OnMouseDown () {
		SndCtrl.addEffonce("button","UI/");
		// The collider stays off until PlaymodeMain.reAble runs on the next open.
		GetComponent<Collider2D>().enabled = false;
		GetComponentInParent<PlaymodeMain>().MakeMode();
		ScaleUtil.setScale(transform,0.9f,0.9f,9999);
		transform.DOScale(1,0.7f).SetEase(Ease.OutBack);
	}
	public override void back(){
		if(GetComponent<Collider2D>().enabled)OnMouseDown();
	}
}
