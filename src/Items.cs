/*
 * Manages one item category. Awake adds Item and ItemMove to each child, and open shuffles them,
 * shows the first positionNum at picked positions and queues the rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class Items : MonoBehaviour {

	public enum Itemtype{
		Hat,Eyes,Eyes_Double,Mouth,Mouthtip,Nose,Tie,Musta,Glasses,Wings,Horn,Paint,

		Pattern,Event,EventCloud
	}
	public int positionNum;

	public Itemtype itemtype;
	public List<Item> itemlist=new List<Item>();
	private List<Item> uselist=new List<Item>();
	private List<Item> unuslist=new List<Item>();

	public float distance = 3.0f;

	void Awake(){
		foreach(Transform _t in transform){
			itemlist.Add(_t.gameObject.AddComponent<Item>());
			_t.gameObject.AddComponent<ItemMove>();

			_t.GetComponent<ItemMove>().distance=this.distance;
			_t.GetComponent<ItemMove>().setItemType(this.itemtype.ToString());
		}
	}

	public void open(){
		uselist=new List<Item>();
		unuslist=new List<Item>();
		ListUtil.Shuffle(itemlist);
		Info.itemSortIndex=70;
		// positionNum must not exceed the child count, or indexing itemlist goes out of range.
		for(int i=0;i<positionNum;i++){
			var _item=itemlist[i];
			uselist.Add(_item);
			_item.open(Info.itemposition.pickPosition());
		}

		for(int i=positionNum;i<itemlist.Count;i++){
			var _item=itemlist[i];
			unuslist.Add(_item);
		}
	}

	/// <summary>
	/// The removed item goes to the back of the queue and the head item opens at tposition. With
	/// the queue [B,C], removing A gives [B,C,A] and B opens; with an empty queue, the removed item
	/// itself reopens.
	/// </summary>
	public void reOpen(Vector3 tposition,Item removeItem){
		
		uselist.Remove(removeItem);

		unuslist.Add(removeItem);

		unuslist[0].open(tposition);

		uselist.Add(unuslist[0]);
		unuslist.Remove(unuslist[0]);
	}

	public void itemsReflash(){
		foreach(Item _item in uselist){
			_item.limitClose();
		}
	}

	/// <summary>
	/// Only shown items are closed; both lists are then emptied until the next open.
	/// </summary>
	public void close(){
		foreach(Item _item in uselist){
			_item.itemsClose();
		}

		uselist=new List<Item>();
		unuslist=new List<Item>();
	}
}
