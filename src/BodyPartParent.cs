/*
 * Attaches copies of accessory items to a character's slot transforms and switches those slots
 * between an editing layout and a play layout. addItem first calls setparent, which chooses the
 * slot, its sorting order and its tag; it then clones each given skeleton into that slot and
 * scales it against the slot and addScaleTarget. The distance argument picks the intro animation
 * and the editor component added to each clone. MakeMode, PlayMode, chgMotion, stopMotion and
 * startMotion loop over the slot array that Awake fills, so Awake must run before any of them.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class BodyPartParent : MonoBehaviour {

	/// <summary>
	/// Slot transforms in a fixed order, filled in Awake from the inspector fields; every loop over
	/// slots walks this array, so all ten fields need to be assigned.
	/// </summary>
	private Transform[] list=new Transform[10];
    /// <summary>
    /// Last mouth type passed to setparent, either "Mouth" or "Mouthtip"; removeMouth clears the
    /// mouth slot only when it holds "Mouthtip".
    /// </summary>
    private string mouthString = string.Empty;

	public Transform hat;
	public Transform eyes;
	public Transform mouth;
	public Transform nose;
	public Transform tie;
	public Transform musta;
	public Transform glasses;
	public Transform wingL;
	public Transform wingR;
	public Transform horn;
	public Transform addScaleTarget;

	/// <summary>
	/// Slot picked by the latest setparent call; addItem and collStart read it straight after
	/// setting it.
	/// </summary>
	private Transform _parent;

	/// <summary>
	/// Latest clone made in addItem; after the loop it holds the last one, which the sound and etc
	/// steps then act on.
	/// </summary>
	private GameObject _item;

	private float _scale;

	/// <summary>
	/// Sorting order chosen by setparent; clones get this value and an etc companion gets one less,
	/// so it draws behind them.
	/// </summary>
	private int sortNum;

	private static Dictionary<string,int> bf;
	private static Dictionary<string,int> bh;

	private void Awake() {
		list[0]=hat;
		list[1]=eyes;
		list[2]=mouth;
		list[3]=nose;
		list[4]=tie;
		list[5]=musta;
		list[6]=glasses;
		list[7]=wingL;
		list[8]=wingR;
		list[9]=horn;
	}


	/// <summary>
	/// Editing layout: moves every slot child to the Default sorting layer and re-enables the
	/// editor rects and every BoxCollider2D under this object, so items can be picked and moved
	/// again.
	/// </summary>
	public void MakeMode(){
		foreach(var _t in list){
			foreach(Transform _tra in _t){
				_tra.GetComponent<Renderer>().sortingLayerName="Default";
			}
			foreach(var _t_ in _t.GetComponentsInChildren<ItemEditorFree>()){
				_t_.rect.enabled=true;
			}
			foreach(var _t_ in _t.GetComponentsInChildren<ItemEditorGuide>()){
				_t_.rect.enabled=true;
			}
			foreach(var _t_ in  GetComponentsInChildren<BoxCollider2D>()){
				_t_.enabled=true;
			}
		}
	}

	/// <summary>
	/// Play layout, the reverse of MakeMode: slot children go to the "mode_play" sorting layer and
	/// editor rects and colliders are disabled.
	/// </summary>
	public void PlayMode(){
		foreach(var _t in list){
			foreach(Transform _tra in _t){
				_tra.GetComponent<Renderer>().sortingLayerName="mode_play";
			}
			foreach(var _t_ in _t.GetComponentsInChildren<ItemEditorFree>()){
				_t_.rect.enabled=false;
			}
			foreach(var _t_ in _t.GetComponentsInChildren<ItemEditorGuide>()){
				_t_.rect.enabled=false;
			}
			foreach(var _t_ in GetComponentsInChildren<BoxCollider2D>()){
				_t_.enabled=false;
			}
		}
	}

	/// <summary>
	/// Shrinks every attached item to zero over 0.3 s after a random delay of up to 0.3 s, so they
	/// vanish out of step; items with ItemSnd stop their sounds first. The objects are scaled, not
	/// destroyed.
	/// </summary>
	public void reset(){
		foreach(var _t in list){
			foreach(Transform _tra in _t){
				if(_tra.GetComponent<ItemSnd>()!=null){
					_tra.GetComponent<ItemSnd>().close();
				}
				_tra.DOScale(0.0f,0.3f).SetDelay(Random.Range(0,0.3f)).SetEase(Ease.InBack);
			}
		}
	}


	/// <summary>
	/// Plays aniName looped on every slot except the one named "wing_r", and reactivates each slot
	/// it visits. The name depends on the child count: one child plays aniName, and two children
	/// play aniName+"_l" on the first skeleton and aniName+"_r" on the second, so "happy" gives
	/// "happy_l" and "happy_r".
	/// </summary>
	public void chgMotion(string aniName){
		foreach(var _t in list){
			if(_t.name!="wing_r"){
				_t.gameObject.SetActive(true);
				if(_t.childCount==1){
					
					SpineUtil.setAnimationString(_t.GetComponentInChildren<SkeletonAnimation>(),aniName,true);
				}else if(_t.childCount==2){
					
					SpineUtil.setAnimationString(_t.GetComponentsInChildren<SkeletonAnimation>()[0],aniName+"_l",true);
					SpineUtil.setAnimationString(_t.GetComponentsInChildren<SkeletonAnimation>()[1],aniName+"_r",true);
				}else if(_t.childCount==3){
					
					SpineUtil.setAnimationString(_t.GetComponentsInChildren<SkeletonAnimation>()[0],aniName,true);
					SpineUtil.setAnimationString(_t.GetComponentsInChildren<SkeletonAnimation>()[1],aniName,true);
				}
			}
		}

	}

	/// <summary>
	/// Freezes every skeleton under the slots by setting timeScale to 0; startMotion below sets it
	/// back to 1.
	/// </summary>
	public void stopMotion(){
		foreach(var _t in list){
			foreach(SkeletonAnimation _s in _t.GetComponentsInChildren<SkeletonAnimation>()){
				_s.timeScale=0;
			}
		}
	}
	public void startMotion(){
		foreach(var _t in list){
			foreach(SkeletonAnimation _s in _t.GetComponentsInChildren<SkeletonAnimation>()){
				_s.timeScale=1;
			}
		}
	}

	public void removeItem(string itemtype){
	}

	/// <summary>
	/// distance also serves as a mode code: below 190 gives a freely movable item with
	/// ItemEditorFree, exactly 190 gives ItemEditorGuide, and 200 to 203 place the item at an event
	/// position from Info.CurrentMonsInfo. Any distance under 200 also plays the twinkle sound.
	/// </summary>
	public void addItem(string itemtype,SkeletonAnimation[] items,float _addScale,Transform etc=null,float distance=0,Vector2 addXY=default(Vector2)){
		GetComponentInParent<MonsterSpine>().ChgAnimation(2);

		setparent(itemtype);

		if(distance<200){
			SndCtrl.addEffonce("magical-twinkle","UI/");

		}

		foreach(SkeletonAnimation _i in items){
			_item=Instantiate(_i.gameObject);
			_item.transform.position=_i.transform.position;
			_item.transform.parent=this._parent;
			// Divides out the slot's and the scale target's x scale so the clone shows at
			// _addScale; for example, 0.6 with a slot scale of 2 and a target scale of 0.5 gives
			// 0.6/2/0.5 = 0.6.
			_scale=_addScale/(_parent.localScale.x)/addScaleTarget.localScale.x;
			ScaleUtil.setScale(_item.transform,_scale,_scale,_scale);
			_item.GetComponent<Renderer>().sortingOrder=sortNum;

			EffCtrl.addShine(_item.transform.position);

			if(distance>190){

				Vector2 _tposition=new Vector2();

				// Matches on the float's string form, so only whole values 200 to 203 reach a
				// case; another value above 190, such as 195, leaves the clone at the source
				// position.
				switch(distance.ToString()){
					case "200":
						// Sun starts 2.5 below its target and rises over 2 s with OutBack; angel
						// drops from 3 above with a bounce; fly is placed directly; cloud starts
						// at 0.1 and grows elastically to scale 1.
						_tposition=Info.CurrentMonsInfo.sun;
						PositionUtil.setPosition(_item.transform,_tposition.x,_tposition.y-2.5f,9999,false);
						_item.transform.DOMoveY(_tposition.y,2.0f).SetEase(Ease.OutBack);
						break;

					case "201":
						_tposition=Info.CurrentMonsInfo.fly;
						PositionUtil.setPosition(_item.transform,_tposition.x,_tposition.y,9999,false);
						break;

					case "202":
						_tposition=Info.CurrentMonsInfo.angel;
						PositionUtil.setPosition(_item.transform,_tposition.x,_tposition.y+3.0f,9999,false);
						_item.transform.DOMoveY(_tposition.y,2.0f).SetEase(Ease.OutBounce);
						break;
					
					case "203":
						_tposition=Info.CurrentMonsInfo.cloud;
						PositionUtil.setPosition(_item.transform,_tposition.x,_tposition.y,9999,false);
						ScaleUtil.setScale(_item.transform,0.1f,0.1f,9999);
						_item.transform.DOScale(1.0f,1.2f).SetEase(Ease.OutElastic);
						break;
				}

			}else{
				// Items that are not events pop in from 80% of _scale to the full _scale over 0.5
				// s.
				ScaleUtil.setScale(_item.transform,_scale*0.8f,_scale*0.8f,9999);
				_item.transform.DOScale(_scale,0.5f).SetEase(Ease.OutElastic);
			}
			
			if(distance<190){
				_item.gameObject.AddComponent<ItemEditorFree>();
				_item.GetComponent<ItemEditorFree>().setRect(_parent,_parent.tag,addXY,distance);
			}else if(distance==190){
				_item.gameObject.AddComponent<ItemEditorGuide>();
				_item.GetComponent<ItemEditorGuide>().setRect(_parent,_parent.tag);
			}
		}

		// Sound settings from the first source item's parent ItemSnd go only onto the last clone,
		// which then plays its "happy" set.
		if(items[0].GetComponentInParent<ItemSnd>()!=null){
			_item.AddComponent<ItemSnd>().SetValue(items[0].GetComponentInParent<ItemSnd>());
			_item.GetComponent<ItemSnd>().playSnd("happy");
		}

		// With a companion, the last clone is mirrored through a negative x scale, and a copy of
		// etc goes into the same slot. The copy's x scale is _scale*distance*7 and is forced to 1
		// below 0.51, so _scale 0.6 with distance 0.1 gives 0.42, which becomes 1; a distance of 0
		// resets it to a uniform _scale.
		if(etc!=null){
			// Stops the pop-in tween started above so that it cannot override the mirrored scale
			// tween.
			_item.transform.DOKill();
			ScaleUtil.setScale(_item.transform,_scale*-0.8f,_scale*0.8f,9999);
			_item.transform.DOScale(new Vector2(-_scale,_scale),0.5f).SetEase(Ease.OutElastic);

			var _t=Instantiate(etc);
			_t.position=etc.position;
			_t.parent=this._parent;
			ScaleUtil.setScale(_t,_scale*(distance*7f),_scale,_scale);
			if(Mathf.Abs(_t.transform.localScale.x)<0.51f){
				ScaleUtil.setScale(_t,1,9999,9999);
			}
			if(distance==0){

				ScaleUtil.setScale(_t,_scale,_scale,_scale);
			}
			_t.GetComponent<Renderer>().sortingOrder=sortNum-1;
		}
		// Runs again after the clones exist so that chgMotion, reached through ChgAnimation, also
		// sets the loop animation on the new items.
		GetComponentInParent<MonsterSpine>().ChgAnimation(2);

	}

	public void addTempItem(string itemtype,SkeletonAnimation[] items){
	}

	/// <summary>
	/// Empties the slot for itemtype; Unity's Destroy takes effect at frame end, so iterating the
	/// children while destroying them is fine.
	/// </summary>
	public void collStart(string itemtype){
		setparent(itemtype);
		foreach (Transform _t in _parent)
		{
			Destroy(_t.gameObject);
		}

	}

	/// <summary>
	/// Maps an item type to a slot, sorting order and tag. "Mouthtip" clears the nose slot, and
	/// "Nose" clears the mouth slot when it holds a Mouthtip. "Wings" uses wingL, while "Event" and
	/// "EventCloud" share wingR without a tag. Types with no case, such as "Paint", leave _parent
	/// and sortNum as they were.
	/// </summary>
	private void setparent(string type){
		switch (type){
			case "Hat":
				_parent=hat;
				sortNum=32;
				_parent.tag="collHat";
				break;
			case "Eyes":
			case "Eyes_Double":
				_parent=eyes;
				sortNum=32;
				_parent.tag="collEye";
				break;
			case "Mouth":
                mouthString = type;
                _parent=mouth;
				sortNum=34;
				_parent.tag="collMouth";
				break;
			case "Mouthtip":
                mouthString = type;
                removeNose();
				_parent=mouth;
				sortNum=34;
				_parent.tag="collMouth";
				break;
			case "Nose":
				removeMouth();
				_parent=nose;
				sortNum=38;
				_parent.tag="collNose";
				break;
			case "Tie":
				_parent=tie;
				sortNum=31;
				_parent.tag="collTie";
				break;
			case "Musta":
				_parent=musta;
				sortNum=35;
				_parent.tag="collMusta";
				break;
			case "Glasses":
				_parent=glasses;
				sortNum=36;
				_parent.tag="collGlass";
				break;
			case "Wings":
				_parent=wingL;
				sortNum=12;
				_parent.tag="collWing";
				break;
			case "Horn":
				_parent=horn;
				sortNum=13;
				_parent.tag="collHorn";
				break;
			case "Event":
				_parent=wingR;
				sortNum=11;
				break;
			case "EventCloud":
				_parent=wingR;
				sortNum=40;
				break;
			default:
				break;
		}
	}

	private void removeMouth () {
		if (this.mouthString == "Mouthtip") {
			foreach (Transform _t in this.mouth) {
				Destroy (_t.gameObject);
			}
		}
	}

	private void removeNose() {
		foreach(Transform _t in this.nose) {
			Destroy(_t.gameObject);
		}
	}
}
