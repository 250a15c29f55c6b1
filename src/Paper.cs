/*
 * One page of the book. open returns any previous monster to Info.MonstMain, takes a new one,
 * parents it here and makes this page Info.CurrentPaper. It then starts the body parts and the
 * spine. The mode and item calls forward to the BodyPartParent and MonsterSpine found under the
 * page. Touching a "Respawn" trigger moves the page and frees its monster.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class Paper : MonoBehaviour {

	public Transform monsObject;
	BodyPartParent bodyPartParent;
	public MonsterSpine monsterSpine;

	public void Awake(){
		// Each page starts with a small random tilt of up to 1 degree either way.
		transform.eulerAngles = new Vector3(0,0,UnityEngine.Random.Range(-1f,1f));
	}

	public void open(bool _isUp){
		SndCtrl.addEffonce("page-transition","UI/");
		Info.BGsnd.play(1);
		// The previous page's spine is closed before Info.CurrentPaper is reassigned further down.
		if(Info.CurrentPaper != null)Info.CurrentPaper.monsterSpine.close();
		// Old children must be removed before the new monster is attached, or removeMons would
		// send the new one back as well.
		removeMons();

		monsObject = Info.MonstMain.getMonster(_isUp);
		monsObject.parent = this.transform;
		// 9999 keeps the current value for that axis, here z.
		PositionUtil.setPosition(monsObject,0,0,9999);

		Info.CurrentPaper = this;

		// These lookups run after parenting, so they find the components on the newly attached
		// monster.
		bodyPartParent = GetComponentInChildren<BodyPartParent>();

		monsterSpine = GetComponentInChildren<MonsterSpine>();

		bodyPartParent.startMotion();
		monsterSpine.open();

		Info.uimain.chgPage();
		bodyPartParent.GetComponent<BoxCollider2D>().enabled = false;
	}

	public void PlayMode(){
		Info.BGsnd.play(2);
		bodyPartParent.PlayMode();
		monsterSpine.PlayMode();
	}

	public void MakeMode(){
		Info.BGsnd.play(1);
		bodyPartParent.MakeMode();
		monsterSpine.MakeMode();
		bodyPartParent.GetComponent<BoxCollider2D>().enabled = false;
	}
		
	public void ChgAnimation(int aniNum){
		monsterSpine.ChgAnimation(aniNum);
	}
	public void MonsPaintChg(int paintInt,int patternInt = 99){
		monsterSpine.ChgBody(paintInt,patternInt);
	}

	public void collStart(string itemType){
		bodyPartParent.collStart(itemType);
	}

	public void addItem(string itemtype,SkeletonAnimation[] items,float _addScale, Transform etc = null, float distance = 0, Vector2 addXY = new Vector2() ){
		bodyPartParent.addItem(itemtype,items,_addScale,etc,distance,addXY);
	}
	public void reset(){
		bodyPartParent.reset();
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "Respawn"){
			// The page jumps 19.32 units on y, downward when the parent PaperMain.isUp is true and
			// upward otherwise, and takes a new small tilt.
			if(GetComponentInParent<PaperMain>().isUp){
				PositionUtil.addPosition(this.transform,9999,-19.32f,9999);
			} else{
				PositionUtil.addPosition(this.transform,9999,19.32f,9999);
			}
			transform.eulerAngles = new Vector3(0,0,UnityEngine.Random.Range(-0.7f,0.7f));
			removeMons();
		}
	}

	public void closeMon(){
		if(monsObject != null) monsObject.GetComponent<MonsterSpine>().close();
	}
	/// <summary>
	/// Monsters are returned to Info.MonstMain and deactivated rather than destroyed.
	/// </summary>
	void removeMons(){
		if(this.transform.childCount > 0){
			foreach (Transform child in this.transform){
				child.parent = Info.MonstMain.transform;
				child.gameObject.SetActive(false);
				Debug.Log("removeMONMON");
			}
		}
	}
}
