/*
 * Keeps 30 item ids persisted in PlayerPrefs under keys "Inventory0" to "Inventory29" and shows
 * them on 30 slot sprites. FormList sorts the ids, draws each slot, gives each slot's
 * ItemDetailClick its index and saves the sorted order back.
 */
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public int[] InventoryArray;
    public Sprite[] ItemsSprites;
    public Sprite Matter;
    SpriteRenderer[] ItemsObjectsArray = new SpriteRenderer[30];

    // Start is called before the first frame update
    void Start()
    {
        InventoryArray = new int[30];
        for (int i = 0; i <= InventoryArray.Length - 1; i++)
        {
            // A missing key reads as 0, so a fresh save starts with every slot at id 0, which
            // ItemDetailClick ignores on click.
            InventoryArray[i] = PlayerPrefs.GetInt("Inventory" + i);
        }
        for (int i = 0; i <= ItemsObjectsArray.Length - 1; i++)
        {
            ItemsObjectsArray[i] = transform.GetChild(0).GetChild(i).gameObject.GetComponent<SpriteRenderer>();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void FormList()
    {
        BubbleSort();
        for (int i = 0; i <= ItemsObjectsArray.Length - 1; i++)
        {
            // Each id indexes ItemsSprites directly, so every stored id must be within that
            // array's bounds.
            ItemsObjectsArray[i].sprite = ItemsSprites[InventoryArray[i]];
            ItemsObjectsArray[i].gameObject.GetComponent<ItemDetailClick>().index = i;
            // Slots showing the Matter sprite keep a particle effect running; the isPlaying check
            // avoids restarting it on each call.
            if (ItemsObjectsArray[i].sprite == Matter && !ItemsObjectsArray[i].GetComponent<ParticleSystem>().isPlaying)
            {
                ItemsObjectsArray[i].GetComponent<ParticleSystem>().Play(); ;
            }
            if (ItemsObjectsArray[i].sprite != Matter)
            {
                ItemsObjectsArray[i].GetComponent<ParticleSystem>().Stop();
            }
        }
        for (int i = 0; i <= InventoryArray.Length - 1; i++)
        {
            PlayerPrefs.SetInt("Inventory" + i, InventoryArray[i]);
        }
    }

    void BubbleSort()
    {
        // Sorts descending, for example [0, 3, 1] becomes [3, 1, 0], so zeros collect in the last
        // slots. The bound uses ItemsObjectsArray.Length, which equals the 30 of InventoryArray.
        for (int i = ItemsObjectsArray.Length - 1; i > 0; i--)
        {
            for (int j = 1; j <= i; j++)
            {
                if (InventoryArray[j] > InventoryArray[j - 1])
                {
                    int temp = InventoryArray[j - 1];
                    InventoryArray[j - 1] = InventoryArray[j];
                    InventoryArray[j] = temp;
                }
            }
        }
    }
}
