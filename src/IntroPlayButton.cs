/*
 * Runs the intro screen's play button. A press shrinks the button and lifts the logo away, then
 * swaps the intro page for the monster page; open() plays the reverse and restores input. The
 * button's collider also records whether the intro is fully shown, and back() quits the app only
 * while it is enabled.
 */
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

public class IntroPlayButton : BackInterSuper {

    Transform logo;
    Transform intro;
    float logodefaultY;
    static TweenCallback bn;

    // Use this for initialization
    void Start()
    {
        Info.MonsterPage.gameObject.SetActive(false);
        // The logo is the second child of the button's parent, and that parent is the intro root.
        logo = transform.parent.GetChild(1);
        intro = transform.parent;
        // This is stored once so open() can return the logo here after OnMouseDown has moved it up
        // 6 units.
        logodefaultY = logo.position.y;
    }
    void OnMouseDown() {
        SndCtrl.addEffonce("start-button", "UI/");

        // Turning the collider off first blocks repeated presses, and it also makes back() ignore
        // Escape during the transition.
        GetComponent<Collider2D>().enabled = false;
        transform.localScale = new Vector3(0.6f, 0.6f);
        GetComponent<SkeletonAnimation>().state.TimeScale = 0f;
        Info.LinkPage.gameObject.SetActive(false);

        // This stops any tweens still running from open() so they don't fight the new ones.
        transform.DOKill();
        logo.DOKill();

        transform.DOScale(0f, 0.5f).SetEase(Ease.InBack);
        logo.DOMoveY(logodefaultY + 6f, 0.6f).SetEase(Ease.InBack).SetDelay(0.1f).OnComplete(()=> {
            Info.IntroPage.gameObject.SetActive(false);
            Info.MonsterPage.gameObject.SetActive(true);
            // This fakes a press on the second ArrButton under the monster page's second child, so
            // that entry is selected when the page appears.
            Info.MonsterPage.GetChild(1).GetComponentsInChildren<ArrButton>()[1].OnMouseDown();
        });
        intro.GetComponentInChildren<IntroMons>().downMon();
        intro.GetComponentInChildren<IntroMons>().partiStart();
    }
    public void open() {        
        Info.BGsnd.play(0);
        transform.DOKill();
        logo.DOKill();
        transform.DOScale(1f, 0.5f).SetEase(Ease.OutBack).SetDelay(0.6f).OnComplete(()=> {
            // Input returns only when the scale tween ends, after the 0.6 s delay plus 0.5 s,
            // about 1.1 s in total.
            GetComponent<Collider2D>().enabled = true;
        });
        logo.DOMoveY(logodefaultY, 1.4f).SetEase(Ease.InBack).SetEase(Ease.OutBounce);
        intro.GetComponentInChildren<IntroMons>().partiStart();
        intro.GetComponentInChildren<IntroMons>().nextMon();
        GetComponent<SkeletonAnimation>().state.TimeScale = 1f;
    }
    public override void back()
    {
        if (GetComponent<Collider2D>().enabled)
        {
            Application.Quit();
        }
    }
}
