/*
 * Plays a named event sound once on Start, then with a 15 percent chance on each start event of
 * its skeleton; the handler is unsubscribed in OnDestroy.
 */
using UnityEngine;

public class EventSnd : MonoBehaviour {
	public string sndName;


	void Start () {
		SndCtrl.addevSnd(sndName,"event/");
		this.gameObject.GetComponent<SkeletonAnimation>().state.everyStart+=everyStart;
	}

	private void everyStart(Spine.AnimationState state,int trackIndex,int loopCount=0){
		if(RandomUtil.percent(15)){
			SndCtrl.addevSnd(sndName,"event/");
		}
	}

	void OnDestroy(){
		this.gameObject.GetComponent<SkeletonAnimation>().state.everyStart-=everyStart;

	}

	public void open(){
	}
}
