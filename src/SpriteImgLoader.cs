using UnityEngine;
using System.Collections;

/// <summary>
/// Downloads an image onto a target object and hands the target back to the page that added this:
/// LinkPageIcon when isIcon, LinkPageSub when isList. Loads may end in any order.
/// </summary>
public class SpriteImgLoader : MonoBehaviour {

	public bool isIcon;
	public bool isList;

	public void loadGameObject(string _url, GameObject _target){
		StartCoroutine(load(_url, _target));
	}

	IEnumerator load(string _url, GameObject _target){
		WWW _www = new WWW(_url);
		yield return _www;
		// A failed download, or a target removed meanwhile (the page reopened), is dropped.
		if(!string.IsNullOrEmpty(_www.error)){
			Debug.Log("image load failed: " + _url + " " + _www.error);
			yield break;
		}
		if(_target == null)yield break;

		Texture2D _texture = _www.texture;
		SpriteRenderer _renderer = _target.AddComponent<SpriteRenderer>();
		_renderer.sprite = Sprite.Create(_texture, new Rect(0, 0, _texture.width, _texture.height), new Vector2(0.5f, 0.5f));

		if(isIcon)GetComponent<LinkPageIcon>().loaded(_target);
		if(isList)GetComponent<LinkPageSub>().loaded(_target);
	}
}
