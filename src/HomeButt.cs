/*
 * A home button with a two-tap confirm: the first tap swaps the sprite for its first child and
 * arms a 3-second window, and a second tap inside it goes home. Taps are ignored until buttActive
 * turns on, which happens reButtTime*0.5 after Start and reButtTime after each GoHome.
 */
using UnityEngine;
using DG.Tweening;

public class HomeButt : BackInterSuper {
	bool buttActive, active;

	public float reButtTime = 3f;
	
	
	void Awake(){
		StageInteractivePosition.positionChg_TR3(this.transform, 1f   );
		transform.GetChild (0).gameObject.SetActive (false);
	}
	void Start(){
		CancelInvoke();
		Invoke ("rebuttActive", reButtTime*0.5f);
	}
	
	void OnMouseDown(){
		if (buttActive) {
			
			if(!active){
				GetComponent<SpriteRenderer>().enabled = false;
				transform.GetChild(0).gameObject.SetActive(true);
				active = true;
				Invoke("reActive",3f);
			}else{
				// This cancels every pending Invoke on this component, including the pending
				// reActive, before GoHome resets the state itself.
				CancelInvoke();
				GoHome();
			}
		}
	}
	public override void back(){
		// Skips the confirm step, but still needs buttActive and the collider on.
		if(!GetComponent<Collider>().enabled) return;
		// Marking active first makes OnMouseDown take the go-home branch at once.
		active = true;
		OnMouseDown ();
	}
	void reActive(){
		active = false;
		GetComponent<SpriteRenderer>().enabled = true;
		transform.GetChild(0).gameObject.SetActive(false);
	} 

	
	public void GoHome(){
		GetComponentInParent<UImain> ().itemAllClose ();

		buttActive = false;
		reActive ();
		// Re-enables taps only after the delay, so a double tap cannot trigger GoHome twice.
		Invoke ("rebuttActive",  reButtTime);
		Info.IntroPage.gameObject.SetActive (true);
		Info.LinkPage.gameObject.SetActive (true);
		Info.MonsterPage.gameObject.SetActive (false);
		
		Info.IntroPage.GetComponentInChildren<IntroPlayButton>().open();
	}
	private void rebuttActive(){
		buttActive = true;
	}
	private void OnMouseUp(){
	}
}
