/*
 * Reacts to the monster being dragged. Once enough movement time has built up during a press, it
 * plays animation 1 after 0.15 s and animation 0 after more than 3 s. A quick tap cycles through
 * aniInt instead. On release the monster springs back to the origin.
 */
using UnityEngine;
using DG.Tweening;
public class MonsterTouch : TouchObj {

	float secAngry;
	float secHappy;
	float limitSec = 3;
	int aniCnt;
	int[] aniInt = {0,1,3};
	string[] sndList = {"boing_a","boing_a","boing_a"};
	public override void onMoves()
	{
		if(secAngry>limitSec){
			// Large negative values make each reaction fire at most once per press; onDowns sets
			// the timers back to zero.
			secAngry = -99999;
			Info.CurrentPaper.ChgAnimation(0);
		}
		if(secHappy>=0.15f){
			secHappy = -99997;
			Info.CurrentPaper.ChgAnimation(1);
		}
		// The timers advance only when onMoves runs, not on every frame.
		secAngry+=Time.deltaTime;
		secHappy+=Time.deltaTime;
	}	
	
	public override void onUps()
	{
		if(Distance.Between2DPosition(transform,transform.parent)>0.5f)SndCtrl.addEffonce(sndList[Random.Range(0,sndList.Length)],"UI/");
		transform.DOMove(new Vector3(0,0),1.2f,false).SetEase(Ease.OutElastic).OnComplete(() => 
		                                                   {
		});
		Info.playmodeEff.shadowPlay();
		// The tap cycle applies only when secHappy is between 0 and 0.14. After animation 1 has
		// fired, secHappy is negative, so nothing cycles. For example, aniCnt 0 becomes 1 and
		// plays aniInt[1] = 1, then 2 plays 3, then 0 plays 0.
		if(secHappy<0.14f && secHappy >= 0f){
			aniCnt ++;
			aniCnt %=aniInt.Length;
			Info.CurrentPaper.ChgAnimation(aniInt[aniCnt]);
		}
		Info.CurrentPaper.monsterSpine.toLoop = true;
	}

	public override void onDowns()
	{
		transform.DOKill(false);
		Info.CurrentPaper.monsterSpine.toLoop = false;
		secHappy = 0;
		secAngry = 0;
		Info.playmodeEff.shadowPause();
	}
}
