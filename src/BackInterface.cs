using UnityEngine;

public class BackInterSuper : MonoBehaviour {
    public virtual void back(){}
}

public class BackInterface : MonoBehaviour {
    public BackInterSuper[] backInterlist;

    void Start () {
	
	}
	
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // Every listed handler on a shown page gets the key press. Each one decides in back()
            // whether it acts, here by checking its collider.
            foreach (BackInterSuper backInter in backInterlist) {
                if (backInter != null && backInter.gameObject.activeInHierarchy) {
                    backInter.back();
                }
            }
        }
	}
}
