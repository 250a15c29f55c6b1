/*
 * Per-character tuning data: part scales, part offsets, guide curves and event positions, used
 * through Info.CurrentMonsInfo once MonsterSpine.open registers it.
 */
using UnityEngine;

public class MonsterInfo : MonoBehaviour {
	public MGMoveCurvesCustom Guide_Hat; 
	public MGMoveCurvesCustom Guide_Wing; 
	public MGMoveCurvesCustom Guide_Horn;

	public	int MonsIndex=0;

	public float ScaleAll=0.6f;
	public float eyeDistance=0.7f;

	public float eyeScale=0.2f;
	public float hatScale=0.2f;
	public float hornScale=0.2f;
	public float wingScale=0.2f;
	public float noseScale=0.2f;

	public float mouthScale=0.2f;
	public float mustaScale=0.2f;
	public float tieScale=0.2f;
	public float glassScale=0.2f;
	public float paintScale=0.2f;

	public float hat_x=0.3f;
	public float hat_y=0.6f;

	public float horn_x=0.3f;
	public float horn_y=0.6f;

	public float wing_x=0.3f;
	public float wing_y=0.6f;

	public float nose_x=0.3f;
	public float nose_y=0.6f;

	public float mouth_x=0.3f;
	public float mouth_y=0.6f;

	public float musta_x=0.3f;
	public float musta_y=0.6f;

	public float tie_x=0.3f;
	public float tie_y=0.6f;

	public float glass_x=0.3f;
	public float glass_y=0.6f;

	public float paint_x=0.3f;
	public float paint_y=0.6f;

	public float eye_x=0.3f;
	public float eye_y=0.6f;

	/// <summary>
	/// Targets that addItem uses for distance codes 200 (sun), 202 (angel), 201 (fly) and 203
	/// (cloud).
	/// </summary>
	public Vector2 sun;
	public Vector2 angel;
	public Vector2 fly;
	public Vector2 cloud;


	/// <summary>
	/// Any part scale below 0.3 falls back to ScaleAll, so the 0.2 defaults mean "use ScaleAll";
	/// eyeScale 0.2 with ScaleAll 0.6 becomes 0.6, while 0.45 stays.
	/// </summary>
	private void Awake(){
		if(eyeScale<0.3f){
			eyeScale=ScaleAll;
		}
		if(hatScale<0.3f){
			hatScale=ScaleAll;
		}
		if(hornScale<0.3f){
			hornScale=ScaleAll;
		}
		if(wingScale<0.3f){
			wingScale=ScaleAll;
		}
		if(noseScale<0.3f){
			noseScale=ScaleAll;
		}
		if(mouthScale<0.3f){
			mouthScale=ScaleAll;
		}
		if(mustaScale<0.3f){
			mustaScale=ScaleAll;
		}
		if(tieScale<0.3f){
			tieScale=ScaleAll;
		}
		if(glassScale<0.3f){
			glassScale=ScaleAll;
		}
		if(paintScale<0.3f){
			paintScale=ScaleAll;
		}
		
	}


}
