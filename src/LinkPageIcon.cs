/*
 * Loads a set of app icons as child sprites. Once every icon has reported in through loaded(), it
 * shows them one at a time in a loop, switching every 4 seconds with a flash. open() clears the
 * previous set first, and loaded() counts completions against icons.Count. A press opens the link
 * subpage, hides the intro page and tears the icons down.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class LinkPageIcon : MonoBehaviour {
    List<GameObject> icons = new List<GameObject>();
    SpriteImgLoader loader;
    int loadCnt;
    int rollLimit;
    int rollCnt;
	
	// Use this for initialization
	void Awake () {
         loader = gameObject.AddComponent<SpriteImgLoader>();
         loader.isIcon = true;
         StageInteractivePosition.positionChg_TR3(transform, 1.08f);
    }
    public void open(List<string> iconList) {
        close();
        loadCnt = 0;
        rollLimit = iconList.Count;
        rollCnt = 0;
        for (int i = 0; i < iconList.Count; i++)
        {
            GameObject appIcon = new GameObject();
            icons.Add(appIcon);
            appIcon.transform.parent = transform;
            PositionUtil.setPosition(appIcon.transform, 0f, 0f, 0f, true);
            loader.loadGameObject(iconList[i], appIcon);
        }        

    }
    void close() {
        GetComponent<BoxCollider>().enabled = false;
        foreach (Transform child in transform) {
            Destroy(child.gameObject);
        }
        foreach (GameObject eachIcon in icons)
        {
            eachIcon.transform.DOKill();
        }
        icons = new List<GameObject>();
        // This cancels the pending rollImg so the loop stops before it indexes the emptied list.
        CancelInvoke();
    }
    public void loaded(GameObject target)
    {
        loadCnt++;
        target.GetComponent<Renderer>().sortingLayerName = "Link";
        // The icon becomes clickable as soon as the first icon loads, before the rotation starts.
        GetComponent<BoxCollider>().enabled = true;
        if (icons.Count == loadCnt)
        {
            foreach (GameObject eachIcon in icons)
            {
                eachIcon.GetComponent<SpriteRenderer>().enabled = false;
            }
            rollImg();
        }
       
    }
    void rollImg() {
        // This wraps the index: with 3 icons, rollCnt reaches 3 after the third image and wraps to
        // 0 here.
        rollCnt = rollCnt % rollLimit;
        foreach (GameObject eachIcon in icons)
        {
            eachIcon.GetComponent<SpriteRenderer>().enabled = false;
        }
        SpriteRenderer currentIcon = icons[rollCnt].GetComponent<SpriteRenderer>();
        currentIcon.enabled = true;
        currentIcon.material.color = new Color(5f, 5f, 5f);
        currentIcon.material.DOColor(new Color(1f, 1f, 1f), 0.4f);
        // Each call schedules the next one, so the loop runs until close() cancels it.
        Invoke("rollImg",4f);
        rollCnt++;
    }

    void OnMouseDown(){
        GetComponentInParent<LinkPageMain>().subOpen();
        Info.IntroPage.GetComponentInChildren<IntroMons>().close();
        Info.IntroPage.gameObject.SetActive(false);
        close();
        SndCtrl.addEffonce("button", "UI/");
    }
}
