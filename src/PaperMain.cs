/*
 * Cycles through three Paper children while the view scrolls 6.44 units per step. chgPage closes
 * the current paper's monster, advances the index, opens the next paper with the direction, and
 * tweens this object to the new height.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class PaperMain : MonoBehaviour {

    List<Paper> paperList = new List<Paper>();
    float currentY = 0;
    public int currentPaperInt;
    public bool isUp;

    void Awake()
    {
        Info.papermain = this;
        paperList.Add(GetComponentsInChildren<Paper>()[0]);
        paperList.Add(GetComponentsInChildren<Paper>()[1]);
        paperList.Add(GetComponentsInChildren<Paper>()[2]);
    }
    void resetOpen() {
        
    }
    public void chgPage(bool _isUp) {
        paperList[currentPaperInt].closeMon();
    	isUp=_isUp;
        if (_isUp)
        {
            currentY += 6.44f;
            currentPaperInt++;
        }
        else
        {
            currentY -= 6.44f;
            // Adding 2 modulo 3 steps back by one; for example, index 0 becomes 2.
            currentPaperInt += 2;
        }
        currentPaperInt = currentPaperInt % paperList.Count;
        paperList[currentPaperInt].open(_isUp);

        transform.DOKill();
        transform.DOMoveY(currentY, 0.35f);
    }
    void closePaper() {

    }
    

}
