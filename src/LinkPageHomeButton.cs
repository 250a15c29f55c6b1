/*
 * Home button on the link subpage. A press disables it and plays a pop; when the pop ends, it
 * reopens the link page, shows the intro page and its monsters, and closes the subpage. open() and
 * pause() toggle the collider, and back() treats Escape as a press only while the collider is
 * enabled.
 */
using UnityEngine;
using DG.Tweening;

public class LinkPageHomeButton : BackInterSuper {
	

	// Use this for initialization
	void Start () {
        StageInteractivePosition.positionChg_TR3(transform, 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void open() {
        GetComponent<Collider2D>().enabled = true;
    }
    public void pause() {
        GetComponent<Collider2D>().enabled = false;
    }
    void OnMouseDown() {
        SndCtrl.addEffonce("button", "UI/");
        GetComponent<Collider2D>().enabled = false;
        ScaleUtil.setScale(transform, 0.6f, 0.6f, 9999f);
        GetComponentInParent<LinkPageSub>().disAbleLinkPageSub();
        transform.DOScale(0.7f, 0.2f).SetEase(Ease.OutBack).OnComplete(() => { 
            Info.LinkPage.GetComponent<LinkPageMain>().open();
            Info.IntroPage.gameObject.SetActive(true);
            Info.IntroPage.GetComponentInChildren<IntroMons>().open();
            GetComponentInParent<LinkPageSub>().close();
          });
    }
    public override void back()
    {
        if (GetComponent<Collider2D>().enabled)
        {
            OnMouseDown();
        }
    }
}
