/*
 * Starts three delayed logging coroutines at 1, 2 and 5 seconds; if isStop is true when one
 * finishes, it stops any still waiting.
 */
using UnityEngine;
using System.Collections;

public class CoroutineExam : MonoBehaviour {
	public bool isStop;
	
	void Awake(){
		StartCoroutine( MyFunction(false, 1.0f)  );
		StartCoroutine( MyFunction(false, 2.0f)  );
		StartCoroutine( MyFunction(false, 5.0f)  );        // 5초후에 출력
	}
	private IEnumerator MyFunction(bool status, float delayTime)
	{
		
		yield return new WaitForSeconds(delayTime);
		
		Debug.Log("del---"+delayTime);
		if(isStop)
			StopAllCoroutines();
		
	}//end function
}
