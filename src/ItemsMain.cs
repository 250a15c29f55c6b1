/*
 * Registers itself as Info.itemsmain and opens one Item_cate child by index after closing all of
 * them. The index is stored in Info.itemCateIndex so itemsReflash refreshes that category.
 */
using UnityEngine;

public class ItemsMain : MonoBehaviour {
    Item_cate[] itemSubList;

    void Awake()
    {
        Info.itemsmain = this;
        
        itemSubList = GetComponentsInChildren<Item_cate>();
    }
    public void open(int _index) {
        Info.itemCateIndex = _index;
        close();
        itemSubList[_index].open();
    }
    public void itemsReflash() {
        itemSubList[Info.itemCateIndex].item_cateReflash();
    }
    public void close()
    {
        foreach (Item_cate item in itemSubList) {
            item.close();
        }
    }
}
