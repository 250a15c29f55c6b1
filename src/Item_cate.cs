/*
 * Groups the Items under this object, which Awake collects once, and forwards open, refresh and
 * close to each of them; open first resets the shared sort index to 70 and the shared position
 * picker.
 */
using UnityEngine;
using System.Collections.Generic;

public class Item_cate : MonoBehaviour {
	public List<Items> itemslist=new List<Items>();


	private void Awake(){
		foreach (Items _t in transform.GetComponentsInChildren<Items>())
		{
			itemslist.Add(_t);
		}
	}

	public void open()
	{
		Info.itemSortIndex=70;
		Info.itemposition.resetPosition();
		foreach(Items _i in itemslist){
			_i.open();
		}
	}

	public void item_cateReflash(){
		foreach(Items _i in itemslist){
			_i.itemsReflash();
		}
	}

	public void close(){
		foreach(Items _i in itemslist){
			_i.close();
		}
	}
}
