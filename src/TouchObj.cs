using UnityEngine;

/// <summary>
/// Base of the draggable objects: a press on the collider starts a drag while activate is set, and
/// the object follows that finger until it lifts.
/// </summary>
public class TouchObj : MonoBehaviour {

	public bool activate;
	public bool isDown;
	public bool dragging;
	public Vector3 curScreenSpace;
	public Vector3 offset;

	Touch touch;
	float dist;
	/// <summary>
	/// 999 means no finger is tracking this drag.
	/// </summary>
	int fingerID = 999;

	public virtual void onDowns(){}
	public virtual void onMoves(){}
	public virtual void onUps(){}

	// Sent by the engine on a press over the collider; the drag takes the finger that began.
	void OnMouseDown(){
		for(int i = 0; i < Input.touchCount; i++){
			if(Input.GetTouch(i).phase == TouchPhase.Began){
				startDrag(i);
				break;
			}
		}
	}

	public virtual void Update(){
		if(dragging && fingerID != 999){
			bool _found = false;
			foreach(Touch _touch in Input.touches){
				if(_touch.fingerId == fingerID){
					touch = _touch;
					_found = true;
					break;
				}
			}
			// A finger gone without an Ended phase ends the drag too.
			if(!_found || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
				dragging = false;
				fingerID = 999;
				isDown = false;
				onUps();
			}else{
				// Every frame, also while the finger rests: MonsterTouch counts its hold time in onMoves.
				curScreenSpace = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, dist));
				transform.position = curScreenSpace + offset;
				onMoves();
			}
		}
	}

	public virtual void startDrag(int _touchID){
		if(activate){
			touch = Input.GetTouch(_touchID);
			fingerID = touch.fingerId;
			dragging = true;
			// The depth from the camera puts the finger's point on the object's z plane.
			dist = transform.position.z - Camera.main.transform.position.z;
			curScreenSpace = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, dist));
			offset = transform.position - curScreenSpace;
			if(!isDown)onDowns();
			isDown = true;
		}
	}
}
