/*
 * A list icon that tells a tap from a drag. While a finger is down, Update moves the shared list
 * container to follow it and records the last vertical change as speed; on release, the speed goes
 * to the parent for inertia. A release within 0.13 s of touch down, with almost no movement, opens
 * the parent popup with this icon's link and key image.
 */
using UnityEngine;
using DG.Tweening;

public class LinkPageSubIcon : TouchObj {
	
	private LinkPageSub _parent;
	public string keyImg, linkURL;
	private Transform listContainer;
	
	// Use this for initialization
	void Awake () {
		gameObject.AddComponent<BoxCollider2D> ();
		// The collider is made 7% taller so the gaps between rows still catch touches.
		GetComponent<BoxCollider2D>().size = new Vector3(GetComponent<BoxCollider2D>().size.x,GetComponent<BoxCollider2D>().size.y *1.07f);
		_parent = GetComponentInParent<LinkPageSub>();
		listContainer = _parent.subListContainer;
	}
	void Start(){
		GetComponent<SpriteRenderer>().material.color = new Color (1f,1f,1f,0f);
		GetComponent<SpriteRenderer>().material.DOFade( 1f,0.3f).SetDelay(Random.Range(0f,0.3f));
		activate = true;
	}
	private bool touchable;
	private float speed;
	public override void onDowns(){
		isDown = true;
		_parent.MovingStart ();
		touchable = true;
		this.speed = 0f;
		// touchable stays true for 0.13 s only, which is the tap window used in onUps.
		Invoke ("touchBool", 0.13f);
	}
	private void touchBool(){
		touchable = false;
	}
	public override void onMoves(){}
	public override void onUps(){
		_parent.isDragging = false;
		this.isDown = false;
		_parent.MovingLast (this.speed);
		if (this.touchable && Mathf.Abs (this.speed) <0.1f) {
			this.transform.parent.GetComponentInParent<LinkPageSub>().ParentPopupOpen(linkURL,keyImg);
			this.touchable = false;
		}
	}
	private Touch touch;
	private float dist;
	/// <summary>
	/// 999 means that no finger is being tracked.
	/// </summary>
	private int fingerID = 999;
	public override void Update(){

		if (dragging && fingerID != 999) {
			foreach (Touch t in Input.touches) {
				if(t.fingerId == fingerID){
					touch = t;
					break;
				}
			}
			if(touch.phase == TouchPhase.Moved){
				curScreenSpace = new Vector3(touch.position.x, touch.position.y, dist);
				curScreenSpace = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
				// A positive speed means the finger moved the list down this frame, which matches
				// MovingLast subtracting speed from y.
				speed =  listContainer.position.y -curScreenSpace.y;
				// The container only follows if the finger target is within 2.2 units of it, which
				// ignores large jumps.
				if(Mathf.Sqrt( Mathf.Pow(curScreenSpace.x - listContainer.position.x,2) + Mathf.Pow(curScreenSpace.y - listContainer.position.y,2) ) < 2.2f){
					listContainer.position = new Vector3(listContainer.position.x,curScreenSpace.y,-2f);
				}
				onMoves();
			}
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
				dragging = false;
				fingerID = 999;
				isDown = false;
				onUps();
			}			
		}		
	}
	
	public override void startDrag (int _touchID){
		
		if (activate) {
			fingerID = _touchID;
			touch = Input.GetTouch (_touchID);
			dragging = true;
			dist = listContainer.position.z - Camera.main.transform.position.z;			
			curScreenSpace = new Vector3(touch.position.x, touch.position.y, dist);
			curScreenSpace = Camera.main.ScreenToWorldPoint(curScreenSpace);
			// The offset keeps the grab point fixed relative to the container while dragging.
			offset = listContainer.position - curScreenSpace;
			onDowns();
		}
	}
}
