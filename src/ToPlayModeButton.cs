/*
 * On a press, switches to play mode: UImain and Info.CurrentPaper enter play mode, the play mode
 * UI opens, and the button pops from 0.9 to full scale. The collider is turned off at the press to
 * block repeats.
 */
using UnityEngine;
using DG.Tweening;

public class ToPlayModeButton : MonoBehaviour {
    public PlaymodeMain playModeui;
    int aniNum=2;

    void OnMouseDown()
    {
        SndCtrl.addEffonce("start-button", "UI/");
        GetComponent<Collider>().enabled = false;
        GetComponentInParent<UImain>().PlayMode();
        Info.CurrentPaper.PlayMode();
        playModeui.open();
        ScaleUtil.setScale(transform, 0.9f, 0.9f, 9999f);
       transform.DOScale(1f, 0.7f).SetEase(Ease.OutBack);
    }
    void reAble()
    {
        GetComponent<Collider>().enabled = true;
    }
    void close(){
       
    }
}
