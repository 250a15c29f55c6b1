/*
 * Drags a group of items (the children of itemContainer) with one finger through a spawned cursor.
 * setRect must run first to supply the container, the tag and the spacing. startDrag records the
 * finger and grab offset and calls onDowns once; onDowns spawns the cursor and takes sibling
 * editors out of hit testing. Update then follows that finger and calls onMoves/addMove to lay the
 * children out around the cursor. When the touch ends, onUps either throws the items away or
 * restores the siblings. The choice depends on isitemOut, which ItemEditCursor writes.
 */
using UnityEngine;
using DG.Tweening;
public class ItemEditorFree : TouchObj
{


	/// <summary>
	/// True while the cursor is outside the collTag area; ItemEditCursor sets it from its trigger
	/// events.
	/// </summary>
	public bool isitemOut;
	string collTag;
	Transform itemContainer;
	public BoxCollider2D rect;
	/// <summary>
	/// Multipliers applied to the cursor position while it is inside the area; they are not applied
	/// while outside.
	/// </summary>
	float addX,addY;
	float distance;
	/// <summary>
	/// Horizontal gap measured at press time for three-child containers; it replaces distance in
	/// addMove for that case.
	/// </summary>
	float glassAddX;

	Transform _cursor;

	Touch touch;
	float dist;
	/// <summary>
	/// 999 marks "no finger tracked"; Update does nothing while it holds that value.
	/// </summary>
	int fingerID = 999;

	void Awake(){
		activate = true;
	}

	public void setRect(Transform _itemContainer,string _collTag,Vector2 addXY,float _distance){
		itemContainer = _itemContainer;
		collTag = _collTag;
		distance = _distance;
		addX = addXY.x;
		addY = addXY.y;
		rect = GetComponent<BoxCollider2D>();
	}
	public override void onDowns()
	{
		_cursor = Instantiate(Info.EditCursor);
		_cursor.GetComponent<ItemEditCursor>().colltagName = collTag;
		_cursor.GetComponent<ItemEditCursor>().ItemEditor = this;

		// While dragging, sibling editors drop their colliders and move to the "Link" sorting
		// layer; onUps undoes both only when the items are kept.
		foreach(ItemEditorFree _editorF in itemContainer.GetComponentsInChildren<ItemEditorFree>()){
			_editorF.rect.enabled = false;
			_editorF.GetComponent<Renderer>().sortingLayerName = "Link";
		}
		// With three children, glassAddX = child1.x - child2.x. For example, 3 - 1 gives 2, so
		// addMove later puts children 0 and 1 at ±2 around child 2.
		if(itemContainer.childCount == 3){
			glassAddX = itemContainer.GetChild(1).position.x - itemContainer.GetChild(2).position.x;
		    itemContainer.GetChild(2).GetComponent<Renderer>().sortingLayerName = "Link";
		}
	}

	void addMove()
	{
		if(_cursor != null){
			// The cursor follows the finger; the children are placed relative to the cursor, not
			// to this object.
			PositionUtil.setPosition(_cursor.transform,curScreenSpace.x,curScreenSpace.y,curScreenSpace.z);
			Transform _child;
			if(!isitemOut){
				for(int i = 0; i < itemContainer.childCount;i++){
					_child = itemContainer.GetChild(i);
					// A lone child sits directly on the scaled cursor position, with no spread.
					if(itemContainer.childCount == 1){
						PositionUtil.setPosition(_child, _cursor.transform.position.x*addX , _cursor.transform.position.y*addY + Info.addY,9999,false);
					}else if(i!=2){
						if(itemContainer.childCount == 3){
							// (i*2-1) is -1 for i = 0 and +1 for i = 1, which mirrors the pair.
							// For example, with cursor.x*addX = 5 and glassAddX = 2, child 0 goes
							// to 3 and child 1 goes to 7, while child 2 stays at 5.
							PositionUtil.setPosition(_child, _cursor.transform.position.x*addX + (i*2-1)*glassAddX , _cursor.transform.position.y*addY + Info.addY,9999,false);
						}
						else{
							PositionUtil.setPosition(_child, _cursor.transform.position.x*addX + (i*2-1)*distance , _cursor.transform.position.y*addY + Info.addY,9999,false);
						}
					}else{
						PositionUtil.setPosition(_child, _cursor.transform.position.x*addX , _cursor.transform.position.y*addY + Info.addY,9999,false);
					}
				}
			}else{
				// Outside the area the raw cursor position is used, so the group follows the
				// finger exactly.
				for(int i = 0; i < itemContainer.childCount;i++){
					_child = itemContainer.GetChild(i);
					if(i!=2){
						if(itemContainer.childCount == 3){
							PositionUtil.setPosition(_child, _cursor.transform.position.x + (i*2-1)*glassAddX , _cursor.transform.position.y + Info.addY,9999,false);
						}else{
							PositionUtil.setPosition(_child, _cursor.transform.position.x + (i*2-1)*distance , _cursor.transform.position.y + Info.addY,9999,false);
						}
					}else{
						PositionUtil.setPosition(_child, _cursor.transform.position.x , _cursor.transform.position.y + Info.addY,9999,false);
					}
				}
			}
		}
	}

	public override void onUps()
	{
		if(isitemOut){

			// Discard path: the items are reparented under a temporary object at the cursor, which
			// shrinks to zero and then destroys itself along with the cursor.
			GameObject _trash = new GameObject();
			PositionUtil.setPosition(_trash.transform,_cursor.transform.position.x,_cursor.transform.position.y,9999,false);
			Transform _child;
			int _count = itemContainer.childCount;
			for(int i = 0; i < _count;i++){
				// The loop always takes child 0 because each reparent removes it from the
				// container. _count is read beforehand because childCount drops on every pass.
				_child = itemContainer.GetChild(0);
				_child.parent = _trash.transform;
			}
			_trash.transform.DOScale(0,0.3f).SetEase(Ease.InBack).OnComplete(() => {
				Destroy(_trash);
				Destroy(_cursor.gameObject);
			});
		}else{
			Destroy(_cursor.gameObject);
			foreach(ItemEditorFree _editorF in itemContainer.GetComponentsInChildren<ItemEditorFree>()){
				_editorF.rect.enabled = true;
				_editorF.GetComponent<Renderer>().sortingLayerName = "default";
			}
			if(itemContainer.childCount == 3){
				itemContainer.GetChild(2).GetComponent<Renderer>().sortingLayerName = "default";
			}
		}
		// Both flags are cleared on either path, so the next press starts inside with onDowns
		// allowed.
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
			// Touch indices can change between frames, so the tracked finger is found by fingerId.
			// If it is not found, touch keeps the previous frame's data.
			foreach (Touch _touch in Input.touches) {
				if (_touch.fingerId == fingerID) {
					touch = _touch;
					break;
				}
			}

			if(touch.phase == TouchPhase.Moved){
				curScreenSpace = new Vector3(touch.position.x,touch.position.y,dist);
				curScreenSpace =	Camera.main.ScreenToWorldPoint(curScreenSpace);
				// This object follows the finger only while the finger is within 2.2 world units
				// of it; onMoves still runs either way.
				if(Mathf.Sqrt(Mathf.Pow(curScreenSpace.x-transform.position.x,2) + Mathf.Pow(curScreenSpace.y-transform.position.y,2)) <2.2f)transform.position = curScreenSpace + offset;
				onMoves();
			}

			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				// The tracking state is reset before onUps so the drag is finished even if onUps
				// throws.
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
			// The offset keeps the grab point under the finger instead of snapping the object's
			// centre to it.
			offset = transform.position - curScreenSpace;

			// onDowns runs only on the first press; isDown stays true until onUps clears it.
			if(!isDown)onDowns();
			isDown = true;
			EffCtrl.addSmoke(curScreenSpace);
		}
	}
}
