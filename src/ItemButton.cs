/*
 * Animates one item category tab. Opening closes the other tabs through UImain and opens the
 * matching category in ItemsMain. The tab then slides to its open height with a brief flash, hides
 * its own sprite and shows its first child. Closing swaps the view back and slides the tab home.
 * The sibling index sets both the slide direction and the category index. The 3D collider stays
 * off while a tween runs, and a completion callback turns it back on.
 */
using UnityEngine;
using DG.Tweening;

public class ItemButton : MonoBehaviour {

    public bool isOpen;
    Vector3 defaultPostion;
    public Vector3 openPostion;
    string[] sndList = { "box-open_a", "box-open_b", "box-open_c" };

    // Use this for initialization
    void Awake()
    {
        defaultPostion = transform.position;
        // Siblings 0 and 1 open upward to y 2.8, and later ones open downward to -2.8; only the y
        // value is used.
        if (transform.GetSiblingIndex() < 2)
        {
            openPostion = new Vector3(0f, 2.8f);
        }
        else {
            openPostion = new Vector3(0f, -2.8f);
        }

    }
    void Start() {
        StageInteractivePosition.positionChg_TR4(transform);
    }

    public void open()
    {
        if (!isOpen)
        {
            SndCtrl.addEffonce(sndList[Random.Range(0, sndList.Length)], "UI/");
            GetComponentInParent<UImain>().itemAllClose();
            Info.itemsmain.open(transform.GetSiblingIndex());
            isOpen = true;
           
            transform.DOKill();
	        transform.DOMoveY(openPostion.y, 0.2f).OnComplete(openview);
	        GetComponent<SpriteRenderer>().material.DOKill();
	        // The color starts at 5 per channel and fades to 1 over 0.3 s, so the tab flashes
	        // bright and then settles.
	        GetComponent<SpriteRenderer>().material.color= new Color(5f, 5f, 5f);
	        GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f), 0.3f);
        }
        else
        {
            // Pressing a tab that is already open refreshes its category and replays a pop from
            // 0.8 to full scale instead of moving it.
            closeview();
            Info.itemsmain.itemsReflash();
            ScaleUtil.setScale(transform, 0.8f, 0.8f, 9999f);
            transform.DOKill();
	        transform.DOScale(1f,0.3f).SetEase(Ease.OutBack).OnComplete(openview);
	        GetComponent<SpriteRenderer>().material.DOKill();
	        GetComponent<SpriteRenderer>().material.color =new Color(5f,5f,10f);
	        GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f), 0.3f);
        }
    }
    void closeview() {
        GetComponent<SpriteRenderer>().enabled = true;
        transform.GetChild(0).gameObject.SetActive(false);
    }
    void openview()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        transform.GetChild(0).gameObject.SetActive(true);
        GetComponent<Collider>().enabled = true;
    }
    
    public void close()
    {
        if (isOpen) {
            GetComponent<Collider>().enabled = false;
            isOpen = false;
            closeview();
            transform.DOKill();
            // reAble restores input once the tab is back at its default height.
            transform.DOMoveY(defaultPostion.y, 0.5f).SetEase(Ease.OutBack).OnComplete(reAble);
            GetComponent<SpriteRenderer>().material.DOKill();
            GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f);
        }
    }

    public void OnMouseDown()
    {
        open();
        GetComponent<Collider>().enabled = false;
    }
    void reAble()
    {
        GetComponent<Collider>().enabled = true;       
    }
}
