/*
 * Fades the sprite in from black, then loads nextScene additively in the background with
 * activation held back. Once loading reports ready, the sprite fades out after 2 s, and the video
 * starts as the fade begins. 4.7 s after the fade ends, scene activation is allowed. From the load
 * being ready, that is 2 + 0.3 + 4.7 = 7 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;
using UnityEngine.SceneManagement;
using RenderHeads.Media.AVProVideo;

public class IntroSplash : MonoBehaviour
{

    public MediaPlayer player;
    public string nextScene;

    AsyncOperation async;
    bool loadCompleted;

    private void Awake()
    {
        // A zero-duration tween sets the material to black right away.
        GetComponent<SpriteRenderer>().material.DOColor(new Color(0f, 0f, 0f, 1), 0);
    }
    void Start()
    {
        GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.3f).SetDelay(0.1f).
            OnComplete(() =>
        {
            loadNext();
        }
        );
    }

    void playMOV()
    {
        player.Play();
    }


    //async
    IEnumerator loadCoroutine()
    {
        while (!async.isDone)
        {
            // While activation is disallowed, progress stops at 0.9 and isDone stays false, so
            // this check is how readiness is detected.
            if (async.progress == 0.9f && !loadCompleted)
            {
                // The loop keeps running every frame, so the flag lets loadComplete run only once.
                loadCompleted = true;
                loadComplete();
            }

            yield return null;
        }

        // Once activation has been allowed and the load finishes, the finished operation is
        // dropped.
        if (async.allowSceneActivation)
        {
            async = null;
        }
    }

    void loadNext()
    {

        async = SceneManager.LoadSceneAsync(nextScene, LoadSceneMode.Additive);
        async.allowSceneActivation = false;
        StartCoroutine(loadCoroutine());
    }


    void loadenAble()
    {
        async.allowSceneActivation = true;
    }
    void loadComplete()
    {

        GetComponent<SpriteRenderer>().material.DOFade(0, 0.3f).SetDelay(2).
            OnStart(()=> {
                playMOV();
            }).
            OnComplete(() =>
            {
                Invoke("loadenAble", 4.7f);
            }
        );
    }


    private void OnDestroy()
    {
        // Requires player to be assigned.
        player.CloseVideo();
    }

}
