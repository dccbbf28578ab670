/*
 * One inventory slot that reacts only when its stored id is nonzero. Pressing plays a sound and
 * dims it; releasing restores it, sets Storage State to "Information", loads the item into
 * ItemInfo, and slides the inventory right and the details to the middle.
 */
using UnityEngine;

public class ItemDetailClick : MonoBehaviour
{
    /// <summary>
    /// Set by Inventory.FormList after each sort, so it tracks the slot's position, not a fixed
    /// item.
    /// </summary>
    public int index;
    GameObject Details;
    GameObject Inventory;
    GameObject Storage;
    // Start is called before the first frame update
    void Start()
    {
        Details = GameObject.Find("ItemInfo");
        Inventory = GameObject.Find("StorageScreen");
        Storage = GameObject.Find("Storage");
    }

    void OnMouseDown()
    {
        if (Inventory.GetComponent<Inventory>().InventoryArray[index] != 0)
        {
            GetComponent<AudioSource>().Play();
            GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

        }

    }
    void OnMouseUp()
    {
        if (Inventory.GetComponent<Inventory>().InventoryArray[index] != 0)
        {
            GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
            Storage.GetComponent<Storage>().State = "Information";
            Details.GetComponent<ItemDetails>().ChangeItem(index);
            Inventory.GetComponent<UIpositions>().goRight();
            Details.GetComponent<UIpositions>().goMid();
        }
    }
}
