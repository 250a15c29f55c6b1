using UnityEngine;

public class PlatformDefines : MonoBehaviour {	
	void Start() {
	#if UNITY_EDITOR
		Debug.Log("Unity Editor");
		#endif
	}	
}
