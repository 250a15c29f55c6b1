/*
 * Plays item sound sets keyed by animation name. SetValue copies five sound sets from another
 * ItemSnd, fills the index array and subscribes to the skeleton's start events. playSnd strips a
 * two-character side suffix, finds the matching set and schedules each entry in a delayed
 * coroutine. close freezes the skeleton and cancels pending sounds, and OnDestroy unsubscribes
 * only when SetValue has run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemSnd : MonoBehaviour {
	/// <summary>
	/// A name's position here is its index into list, so this order must match setList.
	/// </summary>
	private List<string> aniNamelist=new List<string>{"angry","happy","surprise","tada","loop"};

	public sndFormat angry;
	public sndFormat happy;
	public sndFormat surprise;
	public sndFormat tada;
	public sndFormat loop;
	private sndFormat[] list;

	public bool isOnceSnd;

	private bool isSeted;

	private sndFormat currFormat;

	public ItemSnd(){
		list=new sndFormat[5];
	}

	public void setList(){
		this.list[0]=angry;
		this.list[1]=happy;
		this.list[2]=surprise;
		this.list[3]=tada;
		this.list[4]=loop;
	}

	public void SetValue(ItemSnd _parent){
		this.angry=_parent.angry;
		this.happy=_parent.happy;
		this.surprise=_parent.surprise;
		this.tada=_parent.tada;
		this.loop=_parent.loop;
		this.isOnceSnd=_parent.isOnceSnd;
		setList();

		this.gameObject.GetComponent<SkeletonAnimation>().state.everyStart+=everyStart;
		this.gameObject.GetComponent<SkeletonAnimation>().state.Start+=onStart;

		isSeted=true;
	}

	private void everyStart(Spine.AnimationState state,int trackIndex,int loopCount=0){
		playSnd(state.ToString());
	}
	private void onStart(Spine.AnimationState state,int trackIndex){
		playSnd(state.ToString());
	}

	public void playSnd(string aniName){
		// Removes a suffix such as "_r" when the second-to-last character is an underscore, so
		// "happy_r" looks up "happy".
		if(aniName.Substring(aniName.Length-2,1)=="_"){
			aniName=aniName.Substring(0,aniName.Length-2);
		}
		int _index=aniNamelist.IndexOf(aniName);
		currFormat=list[_index];
		var _list=currFormat.sndList;

		foreach(sndType _s in currFormat.sndList){

			// When isRandom is set, each entry keeps its own delay but plays a randomly chosen
			// name from the set, so the number of sounds still equals the list length.
			if(currFormat.isRandom){
				string _sndName=_list[Random.Range(0,_list.Length)].sndName;
				StartCoroutine(SndPlay(_sndName,_s.delay));
			}else{
				
				StartCoroutine(SndPlay(_s.sndName,_s.delay));
			}

		}
	}

	IEnumerator SndPlay (string sndName,float delayTime){
		// The delay is divided by 50, so a delay of 25 waits 0.5 s.
		yield return new WaitForSeconds(delayTime/50.0f);
		if(isOnceSnd){
			SndCtrl.addEffonce(sndName,"eff/");
		}else{
			SndCtrl.addEff(sndName,"eff/");
		}
	}

	public void close(){
		if(this.GetComponent<SkeletonAnimation>()!=null){
			this.GetComponent<SkeletonAnimation>().state.TimeScale=0;
		}
		StopAllCoroutines();
	}

	void OnDestroy(){
		if(isSeted==true){
			this.GetComponent<SkeletonAnimation>().state.everyStart-=everyStart;
			this.GetComponent<SkeletonAnimation>().state.Start-=onStart;
			close();
		}
	}
}

[System.Serializable]
public class sndFormat{
	public bool isRandom;
	public sndType[] sndList;
}

[System.Serializable]
public class sndType{
	public string sndName;
	public float delay;
}
