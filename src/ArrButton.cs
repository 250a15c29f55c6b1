/*
 * Each click turns the page in the isUp direction and plays a bounce and a flash. The collider
 * stays off between clicks until reAble runs: 1 s after Awake, then 0.2 s after each click.
 */
using UnityEngine;
using DG.Tweening;
public class ArrButton : MonoBehaviour {

	public bool isUp;
	void Awake () {
		Invoke("reAble",1f);
	}

	public void open(){

	}

	public void OnMouseDown(){
		Info.papermain.chgPage(isUp);
		GetComponent<Collider>().enabled = false;
		Invoke("reAble",0.2f);
		transform.localScale = new Vector3(0.6f,0.6f);
		transform.DOKill(false);
		transform.DOScale(1,0.3f).SetEase(Ease.OutBack);
		GetComponent<SpriteRenderer>().material.DOKill(false);
		// Colour components above 1 tint the sprite brighter than its texture, and DOColor fades
		// it back to plain white over 0.2 s.
		GetComponent<SpriteRenderer>().material.color = new Color(4,4,4);
		GetComponent<SpriteRenderer>().material.DOColor(new Color(1,1,1),0.2f);
	}
	void reAble(){
		GetComponent<Collider>().enabled = true;
	}
}
