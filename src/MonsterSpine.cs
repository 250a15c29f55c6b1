/*
 * Drives one character's body and arm skeletons. set picks a random color and pattern and hooks
 * animation completion. open runs set on first use, registers this MonsterInfo as current, sets
 * sorting orders and plays the loop animation. ChgAnimation keeps the body, the arms, the slot
 * items and an Animator on the same animation name.
 */
using UnityEngine;

public class MonsterSpine : MonoBehaviour {

	private string[] bodyColor={"blue","green","pink","red","yellow"};
	private string[] bodyPattern={"a_","b_","c_","d_","e_","f_"};
	/// <summary>
	/// Callers use these positions: 0 is angry, 2 is loop and 3 is surprise.
	/// </summary>
	private string[] aniName={"angry","happy","loop","surprise","tada"};

	private string monsIndex;
	public SkeletonAnimation Body;
	public SkeletonAnimation ArmL;
	public SkeletonAnimation ArmR;

	private MonsterInfo monsterInfo;

	private int patternIndex=2;
	private int colorIndex=2;

	public bool toLoop;
	public float effY;

	private bool setted;

	private void Awake() {
		// The last character of the object name becomes the attachment prefix, so a name ending in
		// "3" gives "3".
		monsIndex=	transform.name.Substring(transform.name.Length-1,1);
		monsterInfo=GetComponent<MonsterInfo>();
	}

	/// <summary>
	/// After MakeMode sets toLoop, the next completed animation switches back to loop once.
	/// </summary>
	private void aniCom(Spine.AnimationState state,int trackIndex,int loopIndex){
		if(toLoop){
			ChgAnimation(2);
			toLoop=false;
		}
	}

	public void set(){
		Body.gameObject.SetActive(true);
		Body.timeScale=ArmR.timeScale=ArmL.timeScale=0;
		ChgBody(Random.Range(0,bodyColor.Length),Random.Range(0,bodyPattern.Length));

		Body.state.Complete+=aniCom;
		setted=true;
	}

	private void Start () {

	}

	public void open(){
		// Cancels a pending hide from close, so reopening within 0.4 s does not deactivate the
		// character.
		CancelInvoke();
		if(!setted){
			set();
		}
		gameObject.SetActive(true);
		Info.CurrentMonsInfo=GetComponent<MonsterInfo>();
		
		Body.timeScale=ArmR.timeScale=ArmL.timeScale=1;

		Body.GetComponent<Renderer>().sortingOrder=30;
		ArmL.GetComponent<Renderer>().sortingOrder=40;
		ArmR.GetComponent<Renderer>().sortingOrder=41;
		
		ChgBody();
		ChgAnimation(2);
	}

	public void close(){
		stopAnimation();
		GetComponent<BodyPartParent>().stopMotion();

		Invoke("hide",0.4f);
	}

	private void hide(){
		gameObject.SetActive(false);
	}

	/// <summary>
	/// 99 means keep the current value, so ChgBody(1) switches the color to green and keeps the
	/// pattern.
	/// </summary>
	public void ChgBody(int _colorIndex=99,int _patternIndex=99) {
		if(_colorIndex!=99){colorIndex=_colorIndex;}
		if(_patternIndex!=99){patternIndex=_patternIndex;}

		Body.skeleton.SetAttachment("body",getBodyAttachmentName());
		ArmL.skeleton.SetAttachment("arm_l",getBodyAttachmentName());
		ArmR.skeleton.SetAttachment("arm_r",getBodyAttachmentName());
	}

	public void MakeMode(){
		toLoop=true;
		Body.GetComponent<Renderer>().sortingLayerName="Default";
		ArmL.GetComponent<Renderer>().sortingLayerName="Default";
		ArmR.GetComponent<Renderer>().sortingLayerName="Default";
		Info.playmodeEff.makeMode();
	}
	public void PlayMode(){
		Body.GetComponent<Renderer>().sortingLayerName="mode_play";
		ArmL.GetComponent<Renderer>().sortingLayerName="mode_play";
		ArmR.GetComponent<Renderer>().sortingLayerName="mode_play";

		Info.playmodeEff.playEfftada(effY);
	}

	public void ChgAnimation(int _index){
		
		SpineUtil.setAnimationString(Body,aniName[_index],true);
		SpineUtil.setAnimationString(ArmR,aniName[_index]+"_r",true);
        SpineUtil.setAnimationString(ArmL,aniName[_index]+"_l",true);
		
		GetComponent<BodyPartParent>().chgMotion(aniName[_index]);

		// Starts the Animator state named after the animation on all layers at normalized time 1,
		// its end.
		GetComponentInChildren<Animator>().Play(aniName[_index],-1,1);

		if (_index == 3) {
			Info.playmodeEff.playEffsurprise(transform);
		}

		if(_index==0){
			Info.playmodeEff.playEffangry(transform);
		}
	}

	private void stopAnimation(){
		Body.timeScale=ArmR.timeScale=ArmL.timeScale=0;
		GetComponent<BodyPartParent>().stopMotion();
		GetComponentInChildren<Animator>().Stop();
	}

	private string getBodyAttachmentName(){
		// monsIndex "3" with pattern 2 and color 2 gives "3c_pink".
		return monsIndex+bodyPattern[patternIndex]+bodyColor[colorIndex];
	}
}
