/*
 * Drags a hat, pair of wings or pair of horns (the children of itemContainer) with one finger
 * through a spawned cursor. While the cursor is inside the area, positions and angles come from
 * the current monster's guide objects. setRect must run first; it stores the container and tag and
 * picks the item kind from the tag. startDrag, Update, onDowns and onUps follow the same
 * press–move–release cycle as the free editor, with isitemOut supplied by ItemEditCursor. On
 * release outside the area, the items shrink away and are destroyed.
 */
using UnityEngine;
using DG.Tweening;
public class ItemEditorGuide : TouchObj
{

	public bool isitemOut;
	string collTag;
	Transform itemContainer;
	public BoxCollider2D rect;
	/// <summary>
	/// Set from the tag in setRect and never cleared there, so a later call with another tag can
	/// leave two flags true; addMove then checks wing, then horn, then hat.
	/// </summary>
	public bool isHat,isWing,isHorn;

	Transform _cursor;

	Touch touch;
	float dist;
	int fingerID = 999;

	void Awake(){
		activate = true;
	}

	public void setRect(Transform _itemContainer,string _collTag){
		itemContainer = _itemContainer;
		collTag = _collTag;
		rect = GetComponent<BoxCollider2D>();

		// A tag other than these three leaves all flags false, and then addMove moves nothing
		// while the cursor is inside.
		if(collTag == "collHat"){isHat = true;}
		else if(collTag == "collWing"){isWing = true;}
		else if(collTag == "collHorn"){isHorn = true;}
	}
	public override void onDowns()
	{
		_cursor = Instantiate(Info.EditCursor);
		_cursor.GetComponent<ItemEditCursor>().colltagName = collTag;
		_cursor.GetComponent<ItemEditCursor>().ItemEditorG = this;

		// Disables sibling colliders during the drag; onUps re-enables them.
		foreach(ItemEditorGuide _editorF in itemContainer.GetComponentsInChildren<ItemEditorGuide>()){
			_editorF.rect.enabled = false;
		}
	}

	void addMove()
	{
		if(_cursor != null){
			PositionUtil.setPosition(_cursor.transform,curScreenSpace.x,curScreenSpace.y,curScreenSpace.z);
			if(!isitemOut){
				if(isWing){
					// The wing guide returns one Vector3 per child, with the position in x/y and
					// an angle in z.
					Vector3[] _PosRotWing;
					_PosRotWing = Info.CurrentMonsInfo.Guide_Wing.MoveUpdateWing(_cursor);

					PositionUtil.setPosition(itemContainer.GetChild(0), _PosRotWing[0].x,_PosRotWing[0].y,0,false);
					PositionUtil.setPosition(itemContainer.GetChild(1), _PosRotWing[1].x,_PosRotWing[1].y,0,false);

					// The two wings get opposite offsets (+270 and +90) on top of the guide angle
					// so they face away from each other.
					itemContainer.GetChild(0).eulerAngles = new Vector3(0,0,_PosRotWing[0].z+270);
					itemContainer.GetChild(1).eulerAngles = new Vector3(0,0,_PosRotWing[1].z+90);
				}
				else if(isHorn){
					Vector3[] _PosRotHorn;
					_PosRotHorn = Info.CurrentMonsInfo.Guide_Horn.MoveUpdateHorn(_cursor);

					PositionUtil.setPosition(itemContainer.GetChild(0), _PosRotHorn[0].x,_PosRotHorn[0].y,0,false);
					PositionUtil.setPosition(itemContainer.GetChild(1), _PosRotHorn[1].x,_PosRotHorn[1].y,0,false);
					
					// Horn angles are used as returned, with no offset.
					itemContainer.GetChild(0).eulerAngles = new Vector3(0,0,_PosRotHorn[0].z);
					itemContainer.GetChild(1).eulerAngles = new Vector3(0,0,_PosRotHorn[1].z);
				}
				else if(isHat){
					Vector3 _PosRotHat;
					_PosRotHat = Info.CurrentMonsInfo.Guide_Hat.MoveUpdate(_cursor);
					PositionUtil.setPosition(itemContainer.GetChild(0), _PosRotHat.x,_PosRotHat.y,0,false);
					// The hat uses a single Vector3 and a local rotation, turned -90 from the
					// guide angle.
					itemContainer.GetChild(0).localEulerAngles = new Vector3(0,0,_PosRotHat.z-90);
				}
			}else{
				// Outside the area the guides are skipped and every child sits on the cursor; hats
				// have one child, wings and horns have two.
				if(isHat)PositionUtil.setPosition(itemContainer.GetChild(0), _cursor.position.x  , _cursor.position.y , 0,false);
				else{
					PositionUtil.setPosition(itemContainer.GetChild(0), _cursor.position.x  , _cursor.position.y , 0,false);
					PositionUtil.setPosition(itemContainer.GetChild(1), _cursor.position.x  , _cursor.position.y , 0,false);
				}
			}
		}
	}

	public override void onUps()
	{
		if(isitemOut){

			// Discard path: the items move under a temporary object that scales to zero, and then
			// it and the cursor are destroyed.
			GameObject _trash = new GameObject();
			PositionUtil.setPosition(_trash.transform,_cursor.transform.position.x,_cursor.transform.position.y,9999,false);
			Transform _child;
			int _count = itemContainer.childCount;
			for(int i = 0; i < _count;i++){
				// Index 0 is used because each reparent removes that child from the container;
				// _count is fixed before the loop.
				_child = itemContainer.GetChild(0);
				_child.parent = _trash.transform;
			}
			_trash.transform.DOScale(0,0.3f).SetEase(Ease.InBack).OnComplete(() => {
				Destroy(_trash);
				Destroy(_cursor.gameObject);
			});
		}else{
			Destroy(_cursor.gameObject);
			foreach(ItemEditorGuide _editorF in itemContainer.GetComponentsInChildren<ItemEditorGuide>()){
				_editorF.rect.enabled = true;
			}
		}
		// Both flags are reset on either path so the next press calls onDowns again.
		isitemOut = false;
		isDown = false;
	}

	public override void onMoves()
	{
		addMove();
	}	
	
	
	
	
	
	public override void Update()
	{
		if(dragging && fingerID != 999){
			// The tracked finger is matched by fingerId because touch indices can shift between
			// frames.
			foreach (Touch _touch in Input.touches) {
				if (_touch.fingerId == fingerID) {
					touch = _touch;
					break;
				}
			}

			if(touch.phase == TouchPhase.Moved){
				curScreenSpace = new Vector3(touch.position.x,touch.position.y,dist);
				curScreenSpace =	Camera.main.ScreenToWorldPoint(curScreenSpace);
				// The object follows the finger only within 2.2 world units; the layout update
				// runs regardless.
				if(Mathf.Sqrt(Mathf.Pow(curScreenSpace.x-transform.position.x,2) + Mathf.Pow(curScreenSpace.y-transform.position.y,2)) <2.2f)transform.position = curScreenSpace + offset;
				onMoves();
			}

			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				// The drag state is cleared before onUps is called.
				dragging = false;
				fingerID = 999;
				isDown = false;
				onUps();
			}
		}
	}

	public override void startDrag(int _touchID){
		if(activate){
			fingerID = Input.GetTouch(_touchID).fingerId;
			touch = Input.GetTouch(_touchID);
			dragging = true;
			// If dragging by finger, don't use delta values but absolute screen position
			
			dist = transform.position.z - Camera.main.transform.position.z;
			curScreenSpace = new Vector3(touch.position.x,touch.position.y,dist);
			curScreenSpace =	Camera.main.ScreenToWorldPoint(curScreenSpace);
			offset = transform.position - curScreenSpace;

			// The first press spawns the cursor; isDown prevents a second cursor until onUps.
			if(!isDown)onDowns();
			isDown = true;
			EffCtrl.addSmoke(curScreenSpace);
		}
	}
}
