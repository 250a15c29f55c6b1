/*
 * Keeps one looping background music source, registered as Info.BGsnd. play() picks the track and
 * target volume, then fades out by 0.02 every 0.02 s. At zero volume it loads the clip from
 * Resources and fades back up to the target.
 */
using UnityEngine;

public class SndCtrlBG : MonoBehaviour {
    AudioSource BGM;
    int sndIndex = 0;
    string sndName;
    string[] sndList = { "make_01", "make_02", "make_03" };
    float vol = .7f;
    float addV = .02f;
    // Use this for initialization
    void Awake()
    {
        Info.BGsnd = this;
        BGM = gameObject.AddComponent<AudioSource>();
        BGM.loop = true;
        BGM.volume = 0.7f;
    }
    
    public void playBGM()
    {
        BGM.clip = (AudioClip)Resources.Load("bgm/" + sndName);
        BGM.Play();
    }
    public void play(int index) {
        // Index 1 plays the next make track at 0.3, index 2 plays home at 0.3, and any other index
        // plays home at 0.7.
        if (index == 1)
        {
            BGM.volume = 0.3f;
            vol = 0.3f;
        }
        else if (index == 2)
        {
            BGM.volume = 0.3f;
            vol = 0.3f;
        }
        else
        {
            BGM.volume = 0.7f;
            vol = 0.7f;
        }
        if (index == 1)
        {
            sndIndex++;
            // sndIndex starts at 0 and is incremented first, so the first call picks make_02.
            sndIndex = sndIndex % sndList.Length;
            sndName = sndList[sndIndex];
        }
        else {
            sndName = "home";
        }
  
        // This cancels any fade in progress before the new one starts.
        CancelInvoke();
    	InvokeRepeating("VolPlay1",0f,0.02f);
    }
    void VolPlay1()
    {
        BGM.volume -= addV;
        if (BGM.volume <= 0f)
        {
            playBGM();
            addV = Mathf.Abs(addV);
            CancelInvoke();
            InvokeRepeating("VolPlay2", 0f, 0.02f);
        }
    }
    void VolPlay2()
    {
        BGM.volume += addV;
        if (BGM.volume >= vol)
        {
            CancelInvoke();
        }
    }
   
}
