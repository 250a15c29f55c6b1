/*
 * Each press steps Info.CurrentPaper through animation ids 0, 1 and 3. aniNum starts at 2, so the
 * first press wraps it to 0 and plays id 0.
 */
using UnityEngine;
using DG.Tweening;

public class SimulButton : MonoBehaviour {
    public PlaymodeMain playModeui;
    int aniNum = 2;
    int[] num = { 0, 1, 3 };


    void OnMouseDown()
    {
        aniNum++;
        if (aniNum == num.Length) {
            aniNum = 0;
        }
        Info.CurrentPaper.ChgAnimation(num[aniNum]);      
    }
    void reAble()
    {
        GetComponent<Collider>().enabled = true;
    }
    void close(){
       
    }
  
}
