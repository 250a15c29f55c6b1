/*
 * Registers itself in Info.uimain and switches the item-button panel between a make mode and a
 * play mode. Awake collects the child ItemButtons, records their starting Y positions and groups
 * the five other buttons. PlayMode turns off their colliders and tweens the item buttons away,
 * while MakeMode tweens them back and later turns the colliders on again.
 */
using UnityEngine;
using DG.Tweening;

public class UImain : MonoBehaviour {

    ItemButton[] itemButtList;
    float[] defaultPostion;

    Transform[] etcbuttons;
    public Transform arrUp;
    public Transform arrDown;
    public Transform buttPlay;
    public Transform buttReset;
    public Transform homeButt;

    // Use this for initialization
    void Awake () {
        Info.uimain = this;
        itemButtList = this.GetComponentsInChildren<ItemButton>();

        // Each entry is kept at the same index as its button, so MakeMode can return each button
        // to its own Y.
        defaultPostion = new float[itemButtList.Length];
        etcbuttons = new Transform[5];

        etcbuttons[0] = arrUp;
        etcbuttons[1] = arrDown;
        etcbuttons[2] = buttPlay;
        etcbuttons[3] = buttReset;
        etcbuttons[4] = homeButt;
        for (int i=0; i < itemButtList.Length; i++)
        {
            defaultPostion[i] = itemButtList[i].transform.position.y;
        }


    }

    public void itemAllClose()
    {        
        // -1 means no category is open, and chgPage checks for it.
        Info.itemCateIndex = -1;

        Info.itemsmain.close();

        foreach (ItemButton b in itemButtList)
        {
            b.close();
        }
    }
    public void chgPage()
    {
        if (Info.itemCateIndex != -1)
        {
            // Clicks the open category's button again, so index 2 re-presses the third button.
            itemButtList[Info.itemCateIndex].OnMouseDown();
        }
    }

    void reAble()
    {
        foreach (ItemButton b in itemButtList)
        {
            b.GetComponent<Collider>().enabled = true;
        }
        foreach(Transform t in etcbuttons)
        {
            t.GetComponent<Collider>().enabled = true;
        }
    }

    public void PlayMode()
    {
        foreach(ItemButton b in itemButtList)
        {
            b.GetComponent<Collider>().enabled = false;
        }
        foreach (Transform t in etcbuttons)
        {
            t.GetComponent<Collider>().enabled = false;
        }
        itemAllClose();
        foreach(ItemButton b in itemButtList)
        {
            b.transform.DOKill();
            // Multiplies Y by 1.2, so Y 5 moves to 6, with a random start delay of up to 0.5
            // seconds for each button.
            b.transform.DOMoveY(b.transform.position.y * 1.2f, 1f).SetEase(Ease.InBack).SetDelay(Random.Range(0f, 0.5f));
        }
    }
    public void MakeMode()
    {
        for(int i=0; i < 4; i++)
        {
            itemButtList[i].transform.DOMoveY(defaultPostion[i], 0.5f).SetEase(Ease.OutBack).SetDelay(Random.Range(0f, 0.5f));
        }
        // Calls reAble by name after 0.5 seconds to turn back on each collider that PlayMode
        // turned off.
        Invoke("reAble", 0.5f);
        
    }
}
