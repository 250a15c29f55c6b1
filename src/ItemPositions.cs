/*
 * Registers itself in Info.itemposition and holds eight spawn points, each adjusted with TR4 or
 * TR3 when it wakes, with the child sprites hidden. resetPosition refills randomlist with the
 * eight points in shuffled order. pickPosition takes from the end and removes what it took, so
 * each reset gives up to eight different positions.
 */
using UnityEngine;

public class ItemPositions : MonoBehaviour {
    public Transform[] list = new Transform[8];
    public Transform[] randomlist = new Transform[8];

    void Awake()
    {
        Info.itemposition = this;
        StageInteractivePosition.positionChg_TR4(list[0]);
        StageInteractivePosition.positionChg_TR3(list[1], 1f);
        StageInteractivePosition.positionChg_TR4(list[2]);
        StageInteractivePosition.positionChg_TR3(list[3], 1f);
        StageInteractivePosition.positionChg_TR3(list[4], 1f);
        StageInteractivePosition.positionChg_TR4(list[5]);
        StageInteractivePosition.positionChg_TR3(list[6], 1f);
        StageInteractivePosition.positionChg_TR4(list[7]);

        // Turning off each child's SpriteRenderer keeps the markers invisible. Every child must
        // have one, or GetComponent returns null and the access throws.
        foreach (Transform child in transform)
        {
            child.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    public void resetPosition()
    {
        randomlist = new Transform[8];
        for(int i = 0;  i < 8; i++ )
        {
            randomlist[i] = list[i];
        }
        randomlist = ArrUtil.Shuffle(randomlist);
    }
    public Vector3 pickPosition()
    {
        Vector3 pos;
        // resetPosition must run first and at most eight picks may follow. On an empty list the
        // index is -1 and the access throws.
        Transform Ltemp = randomlist[randomlist.Length - 1];
        pos = Ltemp.position;
        randomlist = ArrUtil.remove(randomlist, Ltemp);
        return pos;
    }
}
