/*
 * Turns a child trigger collider on and off. When a collider with the matching tag enters it, it
 * copies that body part's offsets, scale and spacing from Info.CurrentMonsInfo into the ItemInter
 * on a parent, then calls ItemMove.collBody. When that collider leaves, it calls
 * ItemMove.collBodyEnd. The copy has to come before collBody, because collBody calls collStart,
 * and collStart reads addX, addY, addScale and distance to place the preview skeletons.
 */
using UnityEngine;
using System.Collections.Generic;
public class ItemChker : MonoBehaviour {

    /// <summary>
    /// The tag an entering collider must carry. It also selects the switch case below, so a tag
    /// that matches no case still reaches collBody, using whatever values the ItemInter already
    /// holds.
    /// </summary>
    public string colltag;
    private static Dictionary<string,int> _tags;

    private void Awake() { 
  
    }

    /// <summary>
    /// open and close switch the Collider2D on this object. While it is disabled, no enter or exit
    /// callbacks arrive, which is how ItemMove.onUps stops further contact after a drop.
    /// </summary>
    public void open()
    {
        gameObject.GetComponent<Collider2D>().enabled = true;
    }

    public void close()
    {
        gameObject.GetComponent<Collider2D>().enabled = false;
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == colltag)
        {
            ItemInter itemchild = GetComponentInParent<ItemInter>();
            switch (colltag)
            {
                // Only eyes and glasses set distance, and both take eyeDistance. Every other part
                // keeps its own distance, for example 190 from ItemHorn.Awake or ItemHat.Start.
                case "collEye":
                    itemchild.addX = Info.CurrentMonsInfo.eye_x;
                    itemchild.addY = Info.CurrentMonsInfo.eye_y;
                    itemchild.addScale = Info.CurrentMonsInfo.eyeScale;
                    itemchild.distance = Info.CurrentMonsInfo.eyeDistance;
                    break;
                case "collHat":
                    itemchild.addX = Info.CurrentMonsInfo.hat_x;
                    itemchild.addY = Info.CurrentMonsInfo.hat_y;
                    itemchild.addScale = Info.CurrentMonsInfo.hatScale;
                    break;
                case "collTie":
                    itemchild.addX = Info.CurrentMonsInfo.tie_x;
                    itemchild.addY = Info.CurrentMonsInfo.tie_y;
                    itemchild.addScale = Info.CurrentMonsInfo.tieScale;
                    break;
                case "collMouth":
                    itemchild.addX = Info.CurrentMonsInfo.mouth_x;
                    itemchild.addY = Info.CurrentMonsInfo.mouth_y;
                    itemchild.addScale = Info.CurrentMonsInfo.mouthScale;
                    break;
                case "collWing":
                    itemchild.addX = Info.CurrentMonsInfo.wing_x;
                    itemchild.addY = Info.CurrentMonsInfo.wing_y;
                    itemchild.addScale = Info.CurrentMonsInfo.wingScale;
                    break;
                case "collHorn":
                    itemchild.addX = Info.CurrentMonsInfo.horn_x;
                    itemchild.addY = Info.CurrentMonsInfo.horn_y;
                    itemchild.addScale = Info.CurrentMonsInfo.hornScale;
                    break;
                case "collNose":
                    itemchild.addX = Info.CurrentMonsInfo.nose_x;
                    itemchild.addY = Info.CurrentMonsInfo.nose_y;
                    itemchild.addScale = Info.CurrentMonsInfo.noseScale;
                    break;
                case "collMusta":
                    itemchild.addX = Info.CurrentMonsInfo.musta_x;
                    itemchild.addY = Info.CurrentMonsInfo.musta_y;
                    itemchild.addScale = Info.CurrentMonsInfo.mustaScale;
                    break;
                case "collGlass":
                    itemchild.addX = Info.CurrentMonsInfo.glass_x;
                    itemchild.addY = Info.CurrentMonsInfo.glass_y;
                    itemchild.addScale = Info.CurrentMonsInfo.glassScale;
                    itemchild.distance = Info.CurrentMonsInfo.eyeDistance;
                    break;
                default:
                    break;
            }
            GetComponentInParent<ItemMove>().collBody();
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        // Only an exit by a collider with the same tag ends the contact, so other colliders
        // passing through leave the preview showing.
        if (coll.tag == colltag)
        {
            GetComponentInParent<ItemMove>().collBodyEnd();
        }
    }
}
