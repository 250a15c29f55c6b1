using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Effect and event sounds from Resources (folder + name), on AudioSources that this object holds.
/// The scene's SndCtrl is used; where a scene has none, one is made on the first call.
/// </summary>
public class SndCtrl : MonoBehaviour {

	static SndCtrl instance;
	List<AudioSource> effList = new List<AudioSource>();
	AudioSource evSource;

	void Awake(){
		instance = this;
		evSource = gameObject.AddComponent<AudioSource>();
	}

	static SndCtrl getInstance(){
		if(instance == null)instance = new GameObject("SndCtrl").AddComponent<SndCtrl>();
		return instance;
	}

	/// <summary>
	/// Plays the clip unless it is already playing.
	/// </summary>
	public static void addEffonce(string _name, string _folder){
		AudioClip _clip = (AudioClip)Resources.Load(_folder + _name);
		if(_clip == null)return;
		foreach(AudioSource _source in getInstance().effList){
			if(_source.isPlaying && _source.clip != null && _source.clip.name == _clip.name)return;
		}
		getInstance().play(_clip);
	}

	/// <summary>
	/// Always plays, over whatever is playing.
	/// </summary>
	public static void addEff(string _name, string _folder){
		AudioClip _clip = (AudioClip)Resources.Load(_folder + _name);
		if(_clip == null)return;
		getInstance().play(_clip);
	}

	/// <summary>
	/// Event sounds share one source: a new one cuts the last.
	/// </summary>
	public static void addevSnd(string _name, string _folder){
		AudioClip _clip = (AudioClip)Resources.Load(_folder + _name);
		if(_clip == null)return;
		AudioSource _source = getInstance().evSource;
		_source.Stop();
		_source.clip = _clip;
		_source.Play();
	}

	// A source that is not playing, or a new one.
	void play(AudioClip _clip){
		AudioSource _free = null;
		foreach(AudioSource _source in effList){
			if(!_source.isPlaying){
				_free = _source;
				break;
			}
		}
		if(_free == null){
			_free = gameObject.AddComponent<AudioSource>();
			effList.Add(_free);
		}
		_free.clip = _clip;
		_free.Play();
	}
}
