/*
 * Whenever an animation ends on this skeleton, replays aniName after a random pause of up to
 * maxSec seconds. Start only subscribes, so the cycle begins with the first animation that ends.
 * close cancels a pending replay.
 */
using UnityEngine;
using System;

public class StarObj : MonoBehaviour
{
    SkeletonAnimation ani;
    public float maxSec;
    public String aniName = "none";
    void Start()
    {
        ani = transform.GetComponent<SkeletonAnimation>();
        ani.state.End += onEnd;
    }

    void OnDestroy()
    {
        ani.state.End -= onEnd;
    }

    void aniStart()
    {
        ani.state.SetAnimation(0, aniName, false);
    }

    public void onEnd(object _state, int _trackNum)
    {
        // The float Random.Range includes both ends, so the pause can be 0 or exactly maxSec.
        Invoke("aniStart", UnityEngine.Random.Range(0f, maxSec));
    }

    public void close()
    {
        CancelInvoke();
    }
}
