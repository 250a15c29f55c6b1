/*
 * Resets Info.CurrentPaper on a press and pops the button from 0.9 to full scale. The collider is
 * off until the 0.7 s tween ends, and reAble sets it on again after 2 s.
 */
using UnityEngine;
using DG.Tweening;

public class ResetButton : MonoBehaviour {

	void OnMouseDown()
    {
        SndCtrl.addEffonce("reset_button", "UI/");
        GetComponent<Collider>().enabled = false;
        ScaleUtil.setScale(transform, 0.9f, 0.9f, 9999f);
        transform.DOScale(1f, 0.7f).SetEase(Ease.OutBack).OnComplete(()=> {
            GetComponent<Collider>().enabled = true;
         });
        Info.CurrentPaper.reset();
        Invoke("reAble", 2f);
    }
    void reAble() {
        GetComponent<Collider>().enabled = true;
    }
}
