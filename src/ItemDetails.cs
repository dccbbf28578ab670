/*
 * Shows one stored item in a detail panel: Start caches the StorageScreen object and the sprite
 * renderers of children 0 and 1, and ChangeItem then reads the item code at a slot of that
 * object's Inventory array and swaps in the matching title and picture.
 */
using UnityEngine;

public class ItemDetails : MonoBehaviour
{
    public int Index;
    public Sprite Title1;
    public Sprite Title2;
    public Sprite Title3;
    public Sprite Title4;
    public Sprite Pic1;
    public Sprite Pic2;
    public Sprite Pic3;
    public Sprite Pic4;
    SpriteRenderer ItemTitle;
    SpriteRenderer ItemPic;
    GameObject Inventory;
    // Use this for initialization
    void Start()
    {
        Inventory = GameObject.Find("StorageScreen");
        ItemTitle = transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>();
        ItemPic = transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    /// <summary>
    /// Start must have run first. Only codes 1 to 4 change anything; any other code leaves the
    /// sprites and child 4 as they were. Example: slot 2 holding code 4 gives Index 3, Title4 and
    /// Pic4, and shows child 4.
    /// </summary>
    public void ChangeItem(int IndexItem)
    {
        int Item = Inventory.GetComponent<Inventory>().InventoryArray[IndexItem];
        Index = IndexItem + 1;
        switch (Item)
        {
            case 1:
                ItemTitle.sprite = Title1;
                ItemPic.sprite = Pic1;
                transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 2:
                ItemTitle.sprite = Title2;
                ItemPic.sprite = Pic2;
                transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 3:
                ItemTitle.sprite = Title3;
                ItemPic.sprite = Pic3;
                transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 4:
                ItemTitle.sprite = Title4;
                ItemPic.sprite = Pic4;
                transform.GetChild(4).gameObject.SetActive(true);
                break;
        }
    }
}
