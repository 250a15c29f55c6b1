/*
 * Gathers five sound-name arrays, delay arrays and random flags from the inspector into
 * index-aligned arrays in Start, in the order angry, happy, surprise, tada, loop. onStart finds an
 * animation name's position in that list and reads the name, delay and random entries at that
 * index.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemSndAdd : MonoBehaviour {
	
	private List<string> aniName=new List<string>{"angry","happy","surprise","tada","loop"};

	public string[] angry;
	public int[] angryDelayframe;
	public bool angryRandom;

	public string[] happy;
	public int[] happyDelayframe;
	public bool happyRandom;

	public string[] surprise;
	public int[] surpriseDelayframe;
	public bool  surpriseRandom;

	public string[] tada;
	public int[] tadaDelayframe;
	public bool tadaRandom;

	public string[] loop;
	public int[] loopDelayframe;
	public bool loopRandom;

	private string[][] sndList;
	private int[][]	delayList;
	private bool[] ranList;

	/// <summary>
	/// Allocates the outer arrays so that Start only has to fill their slots.
	/// </summary>
	public ItemSndAdd(){
		sndList=new string[5][];
		delayList=new int[5][];
		ranList=new bool[5];
	}

	void Start () {
		this.sndList[0]=angry;
		this.sndList[1]=happy;
		this.sndList[2]=surprise;
		this.sndList[3]=tada;
		this.sndList[4]=loop;

		this.delayList[0]=angryDelayframe;
		this.delayList[1]=happyDelayframe;
		this.delayList[2]=surpriseDelayframe;
		this.delayList[3]=tadaDelayframe;
		this.delayList[4]=loopDelayframe;

		this.ranList[0]=angryRandom;
		this.ranList[1]=happyRandom;
		this.ranList[2]=surpriseRandom;
		this.ranList[3]=tadaRandom;
		this.ranList[4]=loopRandom;
	}

	void onStart(Spine.AnimationState state,int trackIndex){
		int aniIndex=aniName.IndexOf(state.ToString());
		var _list=sndList[aniIndex];
		var _delay=delayList[aniIndex];
		var _random=ranList[aniIndex];
	}

}
