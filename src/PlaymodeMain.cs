/*
 * Play-mode overlay. open fades the background in, takes the current paper's monster as its child
 * and plays animation 4 in a loop. It hides Info.BG and Info.Paper once the fade ends, and enables
 * touch input after 1.2 s. MakeMode reverses these steps and hands control back to the paper and
 * UImain after the fade out.
 */
using UnityEngine;
using DG.Tweening;
public class PlaymodeMain : MonoBehaviour {

	public Transform bg;
	public Transform monsObject;

	string[] tadaList = {"tada_01","tada_02","tada_03"};
	void Awake(){
		// The overlay starts fully transparent and inactive until open is called.
		bg.GetComponent<SpriteRenderer>().material.color = new Color(1,1,1,0);
		gameObject.SetActive(false);
	}

	public void open(){
		Debug.Log("--------"+tadaList[Random.Range(0,tadaList.Length)]+"tada/");
		SndCtrl.addEffonce(tadaList[Random.Range(0,tadaList.Length)],"tada/");
		gameObject.SetActive(true);
		bg.gameObject.SetActive(true);
		bg.GetComponent<SpriteRenderer>().material.DOKill(false);
		bg.GetComponent<SpriteRenderer>().material.color = new Color(1,1,1,0);
		bg.GetComponent<SpriteRenderer>().material.DOFade(1,0.5f).OnComplete(()=>{
			Info.BG.gameObject.SetActive(false);
			Info.Paper.gameObject.SetActive(false);
		});
		// A pending reAble from an earlier open is cancelled so that only one 1.2 s timer is
		// running.
		CancelInvoke();
		Invoke("reAble",1.2f);
		Info.CurrentPaper.ChgAnimation(4);
		Info.CurrentPaper.monsterSpine.toLoop = true;
		monsObject = Info.CurrentPaper.monsObject;
		monsObject.parent = transform;
	}
	void reAble(){
		// The return button and the monster's touch input are enabled only after the delay;
		// MakeMode and the button click turn them off again.
		GetComponentInChildren<ToMakeModeButton>().GetComponent<Collider2D>().enabled = true;
		monsObject.GetComponent<Collider2D>().enabled = true;
		monsObject.GetComponent<MonsterTouch>().activate = true;
	}
	public void MakeMode(){
		Info.BG.gameObject.SetActive(true);
		Info.Paper.gameObject.SetActive(true);
		monsObject.GetComponent<Collider2D>().enabled = false;
		monsObject.GetComponent<MonsterTouch>().activate = false;
		// The monster goes back under the current paper and tweens to the origin.
		monsObject.parent = Info.CurrentPaper.transform;

		monsObject.DOKill(false);
		monsObject.DOMove(new Vector3(0,0),0.5f,false);
		// Cleared so the next open takes whichever monster is on the current paper at that time.
		monsObject = null;
		bg.GetComponent<SpriteRenderer>().material.DOKill(false);
		bg.GetComponent<SpriteRenderer>().material.DOFade(0,1f).OnComplete(()=>{
			// Paper and UI switch to make mode only after the 1 s fade, and then the overlay
			// deactivates itself.
			Info.CurrentPaper.MakeMode();
			transform.parent.GetComponentInChildren<UImain>().MakeMode();
			gameObject.SetActive(false);
		});


	}
}
