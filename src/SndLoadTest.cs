/*
 * Loads the xml/CampingSND text resource into an XmlDocument at start. A click loads the
 * sound/stage_bgm clip and plays it on audioSrc.
 */
using UnityEngine;
using System.Xml;
using System.Xml.XPath;

public class SndLoadTest : MonoBehaviour {

	public AudioSource audioSrc;
	private AudioClip effect;
	private XmlDocument XmlCamping = new XmlDocument();
	// Use this for initialization
	void Start () {

		TextAsset inXml = (TextAsset)Resources.Load("xml/CampingSND", typeof(TextAsset));
		// With a null XmlResolver, LoadXml does not fetch external DTDs or entities.
		XmlCamping.XmlResolver = null;
		XmlCamping.LoadXml(inXml.text);
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown(){
		effect = (AudioClip)Resources.Load("sound/stage_bgm", typeof(AudioClip));
		Debug.Log("down~~~~~!!!!!!"+effect);
		audioSrc.clip = effect;
		audioSrc.Play();
	}
}
