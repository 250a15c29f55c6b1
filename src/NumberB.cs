/*
 * One slot in the entered-code display, which shows either a digit or, for the value 10, a
 * question-mark object and an empty label.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class NumberB : MonoBehaviour {

	private Animation anim;
	public int index;
	private GameObject question;
	private Text _text;
	void Awake(){
		_text = GetComponent<Text>();
		// The question object is the sibling four places after this one, so slots and question
		// objects must sit in that order under one parent.
		question = transform.parent.GetChild( transform.GetSiblingIndex()+4).gameObject;
	}
	void Start () {}
	
	public void setNumber(int _index = 99){
		index = _index;
		if(_index != 10){
			question.SetActive(false);
			_text.text = _index.ToString();
		}
		else{
			question.SetActive(true);
			_text.text = string.Empty;
		}
	}
}
