/*
 * A four-digit code gate before a link opens. open picks four random digits, shows them as words,
 * and stores them as passNumber; the digits the user taps build touchNumber, and visibleNumber
 * mirrors it on the four NumberB slots. A match closes the page and opens URL; a miss shakes the
 * page and then clears the entry.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

public class ParentPage : MonoBehaviour {
	public string passNumber;
	public Text NumberText;
	string[] numAlphabet = new string[10]{"ZERO","ONE","TWO","THREE","FOUR","FIVE","SIX","SEVEN","EIGHT","NINE"};
	
	

	public string touchNumber;
	public GameObject L_Number,R_Number;
	public string URL;
	public bool isOpen;
	/// <summary>
	/// The resting y read at Awake, which open animates back to after it starts the page at y = 5.
	/// </summary>
	private float dY;
	void Awake(){
		this.gameObject.SetActive (false);
		dY = transform.position.y;
	}
	public void open(){
		isOpen = true;
		gameObject.SetActive (true);
		PositionUtil.setPosition (this.transform, 9999f, 5f, 9999f, true);
		transform.DOLocalMoveY( dY ,0.4f).SetEase(Ease.OutBack);
		passNumber = touchNumber = string.Empty;
		NumberText.text = string.Empty;
		for (int i=0; i<4; i++) {
			int num = UnityEngine.Random.Range( 0, numAlphabet.Length);
			NumberText.text += numAlphabet[num];
			if(i != 3)
				NumberText.text += ", ";
			// Appending the int adds one digit character; for picks of 3, 0, 7 and 7 the code is
			// "3077" and the label reads "THREE, ZERO, SEVEN, SEVEN".
			passNumber += num;
		}
		transform.GetChild(0).GetComponent<UI_subIcon> ().open ();
		transform.GetChild(1).GetComponent<UI_subIcon> ().open ();
		visibleNumber ();
		foreach(Transform child in R_Number.transform){
			child.GetComponent<NumberA>().open();
		}
	}
	public void close(){
		isOpen = false;
		transform.GetChild(0).GetComponent<UI_subIcon> ().close ();
		transform.GetChild(1).GetComponent<UI_subIcon> ().close ();
		GetComponentInParent<LinkPageSub>().ParentPopupClose ();
		transform.DOLocalMoveY(8f,0.5f).SetEase(Ease.InBack).OnComplete(removePage);
	}
	private void removePage(){
		gameObject.SetActive (false);
	}
	public void touchNum(int index){
		// Input beyond four digits is ignored until restart clears it.
		if (touchNumber.Length < 4) {
			touchNumber += index;
			visibleNumber();
			if(touchNumber.Length == 4){
				if(touchNumber == passNumber){
					close ();
					Invoke("openURL",0.1f);
				}else{
					// The shake runs every 0.01 s until restart's CancelInvoke stops it 0.3 s
					// later.
					this.InvokeRepeating("incorrect",0f,0.01f);
					Invoke("restart",0.3f);
				}
			}
		}
	}
	private void restart(){
		CancelInvoke();
		for(int i=0; i<4;i++)
			L_Number.transform.GetChild(i).GetComponent<NumberB>().setNumber(10);
		touchNumber = string.Empty;
		// Puts the x back to 0 after the random shake offsets.
		PositionUtil.setPosition (this.transform, 0f, 9999f, 9999f, true);
	}
	private void incorrect(){
		PositionUtil.setPosition (this.transform, UnityEngine.Random.Range( -0.1f,0.1f ), 9999f, 9999f, true);
	}

	private void openURL(){
		Application.OpenURL (URL);
	}
	public void removeNum(){
		// Taking one digit off "3" gives a length of 0, which clears the entry.
		int length = touchNumber.Length - 1;
		if (length <= 0)
			touchNumber = string.Empty;
		else
			touchNumber = touchNumber.Substring (0, length);	
		visibleNumber ();
	}

	
	private void visibleNumber(){
		// All four slots are set to the placeholder first, so the slots past the entered digits
		// show a question mark.
		for (int i=0; i<4;i++)
			L_Number.transform.GetChild(i).GetComponent<NumberB>().setNumber(10);
		for (int i=0; i< touchNumber.Length ;i++) 
			L_Number.transform.GetChild(i).GetComponent<NumberB> ().setNumber (Convert.ToInt32(touchNumber.Substring (i, 1)));				
	}
	
}
