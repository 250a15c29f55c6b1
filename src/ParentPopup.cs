/*
 * Opens the code page for a link and loads that link's key image from its URL into a sprite. The
 * old sprite and its texture are destroyed before the coroutine starts, so each open shows only
 * the new image once it arrives.
 */
using UnityEngine;
using System.Collections;

public class ParentPopup : MonoBehaviour {
	 
	public Transform popupkeyImgComtainer;
	private string popupkeyImgURL;

	public void open(string _URL, string popupkeyImg){
		SndCtrl.addEffonce ("page-transition", "UI/");
		GetComponent<ParentPage>().URL = _URL;
		GetComponent<ParentPage>().open ();
		popupkeyImgURL = popupkeyImg;
		// Frees and clears the previous key image so it is not shown while the new one loads.
		Sprite _oldKey = popupkeyImgComtainer.GetComponent<SpriteRenderer>().sprite;
		if(_oldKey != null){ Destroy(_oldKey.texture); Destroy(_oldKey); }
		popupkeyImgComtainer.GetComponent<SpriteRenderer>().sprite = null;
		StartCoroutine ("loadroutine");
	}
	IEnumerator loadroutine() {
		WWW www = new WWW(popupkeyImgURL);
		yield return www;
		Texture2D tex = www.texture;
		// The texture is read before Dispose, so the sprite still has it after the request is
		// released.
		www.Dispose();
		
		// The rect drops the top pixel row, and the pivot sits just below the image's bottom-left
		// corner in normalised units.
		Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height-1),new Vector2(0,-0.01f));
		popupkeyImgComtainer.GetComponent<SpriteRenderer>().sprite = sprite;
	}
}
