/*
 * Cycles through its child characters: getMonster steps currentNum forward or back with
 * wrap-around and activates the child at that index; Awake registers this instance in
 * Info.MonstMain.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonstersMain : MonoBehaviour {
	private int listNum;
	private int currentNum;

	private List<Transform> list=new List<Transform>();

	private void Awake() {
		Info.MonstMain=this;
		listNum=transform.childCount;

		foreach(Transform _t in transform){
			list.Add(_t);
		}
	}

	public Transform getMonster(bool _isUp){
		if(_isUp){
			currentNum=(currentNum+1)%listNum;
		}else{
			// Adding listNum before subtracting keeps the result non-negative, so 0 with 4
			// children gives 3.
			currentNum=(currentNum+listNum-1)%listNum;
		}
		GameObject a=list[currentNum].gameObject;
		a.SetActive(true);

		return a.transform;
	}

}
