/*
 * Shows a downloaded image on this object's renderer, fetching it again and again into one texture
 * that is created once. The loop has no wait between requests, so a new download starts as soon as
 * the last one finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JPGLoader : MonoBehaviour
{
    public string url = "http://t1.daumcdn.net/news/201610/14/xportsnews/20161014130922679ocox.jpg";

    IEnumerator Start()
    {
        // A 4x4 DXT1 placeholder is installed first so that each loop pass has an existing texture
        // to load into.
        GetComponent<Renderer>().material.mainTexture = new Texture2D(4, 4, TextureFormat.DXT1, false);
        while (true)
        {
            WWW www = new WWW(url);
            yield return www;
            www.LoadImageIntoTexture((Texture2D)GetComponent<Renderer>().material.mainTexture);
        }
    }
	
}
