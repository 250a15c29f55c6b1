using UnityEngine;
using DG.Tweening;

/// <summary>
/// One sticker of an Items group: shown on a drawer slot, closed when it is used or the drawer
/// closes. Items.Awake adds it before ItemMove, which reads Shadow.
/// </summary>
public class Item : MonoBehaviour {

	public Transform Shadow;
	/// <summary>
	/// The slot it was opened at; the group's next sticker takes it when this one is used.
	/// </summary>
	Vector3 openedPosition;
	Items items;
	bool opened;

	void Awake(){
		items = transform.parent.GetComponent<Items>();
		// A dark, half transparent copy of the sticker's sprite; ItemMove places and sorts it.
		GameObject _shadow = new GameObject("Shadow");
		_shadow.transform.SetParent(transform, false);
		SpriteRenderer _renderer = _shadow.AddComponent<SpriteRenderer>();
		_renderer.sprite = GetComponent<SpriteRenderer>().sprite;
		_renderer.material.color = new Color(0f, 0f, 0f, 0.5f);
		Shadow = _shadow.transform;
	}

	/// <summary>
	/// Hidden until its group opens it; after every Awake, as ItemHorn's Awake must run while
	/// the sticker is still active.
	/// </summary>
	void Start(){
		if(!opened)gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the sticker resting at _position, popping in; from now on it can be dragged.
	/// </summary>
	public void open(Vector3 _position){
		opened = true;
		openedPosition = _position;
		transform.DOKill();
		gameObject.SetActive(true);
		transform.position = _position;
		transform.eulerAngles = Vector3.zero;
		// Each opened sticker draws above the ones before it (Item_cate resets the index to 70).
		Info.itemSortIndex += 2;
		GetComponent<Renderer>().sortingOrder = Info.itemSortIndex;

		ItemMove _move = GetComponent<ItemMove>();
		_move.dragging = false;
		_move.isDown = false;
		_move.activate = true;
		_move.open();
		GetComponentInChildren<ItemChker>().open();

		transform.localScale = Vector3.zero;
		transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack);
	}

	/// <summary>
	/// Drawer refresh: back to where it was opened, upright and resting.
	/// </summary>
	public void limitClose(){
		open(openedPosition);
	}

	/// <summary>
	/// The drawer closed: it shrinks away and hides.
	/// </summary>
	public void itemsClose(){
		stopTouch();
		transform.DOScale(0f, 0.3f).SetEase(Ease.InBack).OnComplete(hide);
	}

	/// <summary>
	/// Added to the monster: it shrinks away and the group's next sticker takes its slot.
	/// </summary>
	public void addedclose(){
		itemsClose();
		// Last, as reOpen may open this same sticker again when none is waiting.
		items.reOpen(openedPosition, this);
	}

	/// <summary>
	/// Paint, pattern and event: it stays as it is until what collStart invoked has run (chgBody at
	/// 0.12 s, addItem at 0.14 s collecting its active skeletons, stop at 0.22 s), then shrinks away.
	/// </summary>
	public void paintedclose(){
		stopTouch();
		transform.DOScale(0f, 0.3f).SetDelay(0.22f).SetEase(Ease.InBack).OnComplete(hide);
		items.reOpen(openedPosition, this);
	}

	// Ends a drag still running (paint closes while the finger is down) and refuses new ones.
	void stopTouch(){
		ItemMove _move = GetComponent<ItemMove>();
		_move.activate = false;
		_move.dragging = false;
		_move.isDown = false;
		transform.DOKill();
	}

	void hide(){
		gameObject.SetActive(false);
	}
}
