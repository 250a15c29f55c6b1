/*
 * A keypad digit: Awake parses its own label as the digit it sends, and a tap plays a scale pop
 * and passes that digit to the ParentPage object found by name.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

public class NumberA : MonoBehaviour {

	private Animation anim;
	public int index;
	private Text _text;

	void Awake(){
		_text = GetComponent<Text>();
		// Convert.ToInt32 throws if the label is not a whole number.
		index = Convert.ToInt32(_text.text);
	}

	public void open(){}

	void OnMouseDown(){
		transform.localScale = new Vector3(0.6f,0.6f,0.6f);
		transform.DOScale(1f,1f).SetEase(Ease.OutBack);
		GameObject.Find("ParentPage").GetComponent<ParentPage>().touchNum(index);
	}
}
