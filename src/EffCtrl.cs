using UnityEngine;

/// <summary>
/// The scene's particle effects; each static call plays a copy at a point and removes it after
/// effTime.
/// </summary>
public class EffCtrl : MonoBehaviour {

	public ParticleSystem shine;
	public ParticleSystem shineAll;
	public ParticleSystem smoke;
	public ParticleSystem smokeBack;
	public float effTime = 2f;

	static EffCtrl instance;

	void Awake(){
		instance = this;
	}

	// Each placed item copy.
	public static void addShine(Vector3 _position){
		if(instance != null)instance.play(instance.shine, _position);
	}
	// Paint and event pop.
	public static void addShineAll(Vector3 _position){
		if(instance != null)instance.play(instance.shineAll, _position);
	}
	// An edit drag starts.
	public static void addSmoke(Vector3 _position){
		if(instance != null)instance.play(instance.smoke, _position);
	}
	// A sticker lands on the background.
	public static void addSmokeBack(Vector3 _position){
		if(instance != null)instance.play(instance.smokeBack, _position);
	}

	void play(ParticleSystem _eff, Vector3 _position){
		if(_eff == null)return;
		ParticleSystem _copy = Instantiate(_eff);
		_copy.transform.position = _position;
		_copy.gameObject.SetActive(true);
		_copy.Play();
		Destroy(_copy.gameObject, effTime);
	}
}
