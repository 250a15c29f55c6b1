/*
 * Builds a vertical list of link icons from listImgs and scrolls it with drag and inertia. open
 * creates one child per image and asks the loader to fill it; loaded then places each child,
 * attaches a LinkPageSubIcon carrying the matching popupkeyImgs and links entries, and sets the
 * scroll limit once every image has arrived. The three string lists must be the same length and in
 * the same order, since loaded reads all three by index. MovingStart and MovingLast are called by
 * the icons at touch down and up.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;


public class LinkPageSub : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// The loader is created at Awake, so it exists before open or any loaded callback runs.
		loader = gameObject.AddComponent<SpriteImgLoader>();
		loader.isList = true;
		this.gameObject.SetActive (false);
	}
	
	public ParentPopup parent_popup;

	public List<string> listImgs;
	public List<string> links;
	public List<string> popupkeyImgs;

	public Transform subListContainer;
	private List<GameObject> subList;
	private SpriteImgLoader loader;

	public GameObject BG;

	public LinkPageHomeButton linkPageHomeButt;


	public void resetList(){
		foreach( Transform child in subListContainer) {
			Destroy(child.gameObject);
		}
		// These lists are rebuilt here and not at Awake, so resetList must run before open adds to
		// subList.
		subList = new List<GameObject> ();
		listImgs = new List<string> ();
		links = new List<string> ();
		popupkeyImgs = new List<string> ();
	}
	public bool isDragging;

	public void MovingLast(float _speed){
		// A list above its top rest point of 2.95 or below bottomLimit is tweened back; only a
		// release inside the range starts inertia.
		if (subListContainer.position.y < 2.95f)
			subListContainer.DOMoveY (2.95f, 0.3f);
		else if (subListContainer.position.y > bottomLimit)
			subListContainer.DOMoveY (bottomLimit, 0.3f);
		else {
			speed  = _speed;
			this.InvokeRepeating("move",0,0.01f);
		}
	}
	private float speed;
	private void move(){
		PositionUtil.addPosition (subListContainer, 9999f,-speed, 9999f, true);
		// Inertia decays by 8% per 0.01 s tick. For example, a speed of 0.5 falls below 0.03 after
		// about 34 ticks, when the motion stops.
		speed *= 0.92f;
		if (subListContainer.position.y < 2.95f) {
			PositionUtil.setPosition(subListContainer, 9999f, 2.95f,9999f, true);
			this.CancelInvoke();
		}		
		if (subListContainer.position.y > bottomLimit) {
			PositionUtil.setPosition(subListContainer, 9999f, bottomLimit, 9999f, true);
			this.CancelInvoke();
		}
		if (Mathf.Abs (speed) < 0.03f) {
			this.CancelInvoke ();
		}
	}

	public void MovingStart(){
		this.CancelInvoke ();
		// Stops any return tween so the finger takes over the list at once.
		subListContainer.DOKill (false);
		isDragging = true;
	}
	public void disAbleLinkPageSub(){
		foreach (GameObject icon in subList) {
			icon.GetComponent<Collider2D>().enabled = false;
		}
	}
	public void close(){
		this.gameObject.SetActive(false);
	}
	private int loadCnt;
	private float bottomLimit;
	public void open(){
		// Kept high until every image has loaded, so the list cannot snap back before its real
		// length is known.
		bottomLimit = 999f;
		PositionUtil.setPosition(subListContainer,9999f,2.95f,9999f,true);
		this.gameObject.SetActive (true);
		this.linkPageHomeButt.gameObject.SetActive (true);
		BG.SetActive (true);

		loadCnt = 0;

		GetComponentInChildren<LinkPageHomeButton> ().open ();
		for (int i=0; i<listImgs.Count; i++) {
			GameObject go = new GameObject();
			subList.Add(go);
			go.name = "subList_"+i;
			go.transform.parent = this.subListContainer;
			PositionUtil.setPosition(go.transform, 0f, 2f, 0f, true);
			loader.loadGameObject(listImgs[i],go);
		}
	}

	public void ParentPopupOpen(string linkURL,string keyImg){
		parent_popup.open (linkURL, keyImg);
		linkPageHomeButt.pause ();
	} 
	public void ParentPopupClose(){
		linkPageHomeButt.open ();
	}

	public void loaded(GameObject target){
		loadCnt++;

		target.GetComponent<Renderer> ().sortingLayerName = "LinkPopup";
		ScaleUtil.setScale (target.transform, 0.867f, 0.867f, 0.867f);
		// The sibling index is used as the list index, so the container must hold only the
		// children open created, in order.
		int i = target.transform.GetSiblingIndex ();
		PositionUtil.setPosition (target.transform,
			9999f,
			-(i+1) * subList[i].GetComponent<Renderer> ().bounds.size.y -  i*0.15f, 
			9999f, true);

		subList [i].AddComponent<LinkPageSubIcon>();
		subList [i].GetComponent<LinkPageSubIcon> ().keyImg = popupkeyImgs[i];
		subList [i].GetComponent<LinkPageSubIcon> ().linkURL = links[i];

		if (subList.Count == loadCnt) {
			// The bottom limit is the negated y of the last row, so the list can scroll up until
			// that row reaches y = 0.
			bottomLimit = -subList[subList.Count-1].transform.position.y;
		}
	}
}
