/*
 * A drag cursor that reports to its owning item editor whether it is inside the trigger area
 * tagged colltagName. It swaps its two children to show the inside or outside state.
 */
using UnityEngine;

public class ItemEditCursor : MonoBehaviour {

	public string colltagName;
	public ItemEditorFree ItemEditor;
	public ItemEditorGuide ItemEditorG;
	void OnTriggerExit2D(Collider2D coll){
		if(coll.tag == colltagName){
			// ItemEditor takes precedence when both references are set; ItemEditorG is written
			// only when ItemEditor is null.
			if(ItemEditor != null)ItemEditor.isitemOut = true; else ItemEditorG.isitemOut = true;
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(true);
		}
	}

	void OnTriggerEnter2D(Collider2D coll){
		if(coll.tag == colltagName){
			if(ItemEditor != null)ItemEditor.isitemOut = false; else ItemEditorG.isitemOut = false; 
			transform.GetChild(0).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(false);

		}
	}
}
