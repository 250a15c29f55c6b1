/*
 * Runs a timed show of three child monsters. Each cycle lowers the current one out of view. About
 * 0.3 s later the next one rises with its animation running, and particles and two sounds play. A
 * 3-second timer then starts the next cycle. currentIndex is shared by the cycle's steps, so
 * downMon must advance it before nextMon2 raises list[currentIndex]. Clicking skips ahead, close
 * halts the loop and open resumes it.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class IntroMons : MonoBehaviour
{
    private int currentIndex;
    private Transform miniMon;
    /// <summary>
    /// Parallel arrays: posiList[i] holds the resting y of list[i].
    /// </summary>
    Transform[] list = new Transform[3];
    float[] posiList = new float[3];

    string[] happysnd = { "a_happy", "aa_happy", "ac_happy", "ad_happy", "c_surprise", "g_happy", "i_happy", "n_happy", "r_happy", "u_happy", "z_happy" };
    

    public void Awake()
    {
        list[0] = transform.GetChild(0);
        list[1] = transform.GetChild(1);
        list[2] = transform.GetChild(2);

        for (int i = 0; i < list.Length; i++)
        {
            posiList[i] = list[i].position.y;
            // Each monster starts 4 units below its resting height, so rising moves it up into
            // place.
            list[i].setPosition(9999, posiList[i] - 4, 9999, true);
        }
    }
    void Start()
    {
         
        foreach (Transform t in list)
        {
            t.GetComponent<SkeletonAnimation>().state.TimeScale = 0;
        }

        // The first call lowers list[0], which is already down, and advances to 1, so list[1] is
        // the first monster to appear.
        nextMon();

       
        Info.BGsnd.play(0);
    }

    public void nextMon()
    {
        downMon();

        // Both delays roughly match the 0.3 s drop, so the next monster rises as the previous one
        // finishes going down.
        Invoke("partiStart", 0.295f);
        Invoke("nextMon2", 0.3f);
    }
    public void downMon()
    {
        {
            list[currentIndex].GetComponent<SkeletonAnimation>().state.TimeScale = 0;
            // Kills any rise still in progress so the two tweens don't fight.
            list[currentIndex].DOKill();
            list[currentIndex].DOMoveY(posiList[currentIndex] - 4, 0.3f).SetEase(Ease.InBack);
        }

        currentIndex++;

        // Wraps the index back to 0 after monster 2.
        if (currentIndex == list.Length)
        {
            currentIndex = 0;
        }

        // Clears pending partiStart, nextMon2 and nextMon calls, so a click mid-cycle doesn't
        // leave an old 3-second timer firing alongside the new one.
        CancelInvoke();
    }
    public void partiStart()
    {
        if (RandomUtil.percent(50))
        {
            // Plays either the second or the third ParticleSystem found under this object, at even
            // odds.
            transform.GetComponentsInChildren<ParticleSystem>()[1].Play();
        }
        else
        {
            transform.GetComponentsInChildren<ParticleSystem>()[2].Play();
        }
    }

    public void nextMon2()
    {
        

        if (RandomUtil.percent(50))
        {
            transform.GetComponentsInChildren<ParticleSystem>()[0].Play();
        }

        // Moves the first particle system to a random x between -2 and 2.
        transform.GetComponentsInChildren<ParticleSystem>()[0].transform.setPosition(UnityEngine.Random.Range(-2f, 2f), 9999, 9999, false);

        list[currentIndex].gameObject.SetActive(true);

        list[currentIndex].DOKill();
        list[currentIndex].DOMoveY(posiList[currentIndex], 0.2f).SetEase(Ease.OutBack);
        list[currentIndex].GetComponent<SkeletonAnimation>().state.TimeScale = 1;

        // Schedules the next cycle, which keeps the loop going until CancelInvoke.
        Invoke("nextMon", 3);

        SndCtrl.addEffonce("box-open_c", "UI/");
        // The integer Random.Range excludes its upper bound, so it picks any of the 11 names.
        SndCtrl.addEffonce(happysnd[UnityEngine.Random.Range(0, happysnd.Length)], "eff/");
    }
    void OnMouseDown()
    {
        nextMon();
    }

    public void open()
    {
        // Resumes without raising a monster; the current one stays up until the next cycle in 3 s.
        Invoke("nextMon", 3);
        foreach(Transform t in list)
        {
            t.GetComponent<SkeletonAnimation>().state.TimeScale = 1;
        }
    }
    public void close()
    {
        CancelInvoke();
        foreach (Transform t in list)
        {
            t.GetComponent<SkeletonAnimation>().state.TimeScale = 0;
        }
    }
    
}
