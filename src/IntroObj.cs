/*
 * Plays a Spine "in" animation once on track 0. Every time an animation ends, the handler
 * schedules "loop", which is not set to repeat, so each end starts it again. open replays "in",
 * and close clears the track and cancels pending restarts.
 */
using UnityEngine;

public class IntroObj : MonoBehaviour
{
    SkeletonAnimation ani;
    public float startDelay;

    void Start()
    {
        ani = gameObject.GetComponent<SkeletonAnimation>();
        ani.state.End += OnEnd;
        ani.state.ClearTrack(0);

        ani.state.SetAnimation(0, "in", false);
    }

    private void OnDestroy()
    {
        ani.state.End -= OnEnd;
    }

    void aniStart()
    {
        ani.state.SetAnimation(0, "loop", false);
    }


    public void OnEnd(object _state, int _trackNum)
    {
        // A zero-delay Invoke runs SetAnimation on a later frame rather than inside the End
        // callback.
        Invoke("aniStart", 0);
    }

    public void open()
    {
        ani.state.ClearTrack(0);
        CancelInvoke();
        ani.state.SetAnimation(0, "in", false);
    }
    public void close()
    {
        ani.state.ClearTrack(0);
        CancelInvoke();

    }
}
