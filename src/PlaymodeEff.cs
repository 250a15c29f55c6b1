/*
 * Holds the play-mode particle effects and registers itself as Info.playmodeEff in Start. eff3
 * acts as a shadow that MonsterTouch pauses on press and resumes on release. The surprise and
 * angry effects exclude each other, because each one stops the other before playing.
 */
using UnityEngine;

public class PlaymodeEff : MonoBehaviour {

	public ParticleSystem eff1;
	public ParticleSystem eff2;
	public ParticleSystem eff3;
	public ParticleSystem effSurprise;
	public ParticleSystem effAngry;
	// Use this for initialization
	void Start () {
		Info.playmodeEff = this;
	}
	
	public void playEfftada(float tY){
		PositionUtil.setPosition(transform, 9999f,tY,9999);
		// eff3 is drawn on the "mode_play" layer in play mode; makeMode puts it back on "Default"
		// and stops it.
		eff3.transform.GetComponent<Renderer>().sortingLayerName = "mode_play";
		eff2.Play();
		eff3.Play();
	}
	public void makeMode (){
		eff3.transform.GetComponent<Renderer>().sortingLayerName = "Default";
		eff3.Stop();
	}
	public void shadowPause(){
		eff3.Stop();
	}
	public void shadowPlay(){
		eff3.Play();
	}
	public void playEffsurprise(Transform target){
		// The surprise effect appears 1 unit above the target, while the angry effect is placed on
		// it.
		PositionUtil.setPosition(effSurprise.transform,target.position.x,target.position.y+1.0f, 9999);
		effAngry.Stop();
		effSurprise.Play();
	}
	public void playEffangry(Transform target){
		PositionUtil.setPosition(effAngry.transform,target.position.x,target.position.y, 9999);
		effSurprise.Stop();
		effAngry.Play();
	}
}
