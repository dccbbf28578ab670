/*
 * Runs a page button that fades in when its swipe page is shown and, when tapped, steps a string
 * state machine that slides the storage, craft, item-info and craft-item screens in and out
 * through UIpositions. Leaving Regular dims the shared PopupBg sprite and stops page swiping
 * through Swipe2.ready, and only the tap from Storage back to Regular undoes both. Swipe2 and
 * SwipeControl call TurnOn and TurnOff, and the Y key also calls TurnOn. OnMouseDown and OnMouseUp
 * pair up to give press feedback.
 */
using UnityEngine;
using DG.Tweening;

public class Storage : MonoBehaviour {

    /// <summary>
    /// This class itself assigns only Regular, Storage and Craft; a value matching no case makes a
    /// tap do nothing but reset the opacity.
    /// </summary>
    public string State;
    public Sprite orangeBack;
    public Sprite storage;
    /// <summary>
    /// Target opacity for TurnOn; the collider is enabled only when this is exactly 1, so a lower
    /// value shows the button but leaves it untappable.
    /// </summary>
    public float Alpha;
    private GameObject popupBG;
    private Color bg_color;
    private Swipe2 Swipe;
    private GameObject StorageScreen;
    private GameObject InformationScreen;
    private GameObject CraftScreen;
    private GameObject CraftItem;
    


	void Start () {

        popupBG = GameObject.Find("PopupBg");
        bg_color = new Color(0.1f, 0.1f, 0.15f, 1f);
        // A near-instant tween to alpha 0 hides the background but keeps its RGB, so the later
        // fades to 0.8 or 0 change only alpha.
        popupBG.GetComponent<SpriteRenderer>().DOColor(new Color(bg_color.r, bg_color.g, bg_color.b, 0f), 0.01f);

        StorageScreen = GameObject.Find("StorageScreen");
        InformationScreen = GameObject.Find("ItemInfo");
        CraftItem = GameObject.Find("CraftItem");
        CraftScreen = GameObject.Find("CraftScreen");

        Swipe = GameObject.Find("Swipe").GetComponent<Swipe2>();

        State = "Regular";

        // Starts invisible and untappable until TurnOn runs.
        GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0);
        GetComponent<BoxCollider2D>().enabled = false;
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Y))
        {
            TurnOn();
        }
    }

    public void TurnOn()
    {
        // Killing the running material tweens first stops a TurnOff fade still in progress from
        // running alongside this fade-in.
        gameObject.GetComponent<SpriteRenderer>().material.DOKill();
        gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, Alpha), 0.3f).SetDelay(0.1f);
        if (Alpha == 1f)
        {
            GetComponent<BoxCollider2D>().enabled = true;
        }
    }
    public void TurnOff()
    {
        gameObject.GetComponent<SpriteRenderer>().material.DOKill();
        gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 0), 0.2f);
        GetComponent<BoxCollider2D>().enabled = false;
    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 1);
        switch(State)
        {

            case "Regular":
                State = "Storage";
                gameObject.GetComponent<SpriteRenderer>().sprite = orangeBack;
                StorageScreen.GetComponent<UIpositions>().goMid();
                StorageScreen.GetComponent<Inventory>().FormList();
                popupBG.GetComponent<SpriteRenderer>().DOColor(new Color(bg_color.r, bg_color.g, bg_color.b, 0.8f), 0.5f);
                Swipe.ready = false;
                break;

            case "Storage":
                State = "Regular";
                gameObject.GetComponent<SpriteRenderer>().sprite = storage;
                StorageScreen.GetComponent<UIpositions>().goLeft();
                popupBG.GetComponent<SpriteRenderer>().DOColor(new Color(bg_color.r, bg_color.g, bg_color.b, 0f), 0.5f);
                Swipe.ready = true;

                break;

            case "Craft":
                State = "Storage";
                CraftScreen.GetComponent<UIpositions>().goLeft();
                StorageScreen.GetComponent<UIpositions>().goMid();
                StorageScreen.GetComponent<Inventory>().FormList();
                break;
            case "Information":
                State = "Storage";
                InformationScreen.GetComponent<UIpositions>().goLeft();
                StorageScreen.GetComponent<UIpositions>().goMid();
                StorageScreen.GetComponent<Inventory>().FormList();
                break;

            case "CraftItem":
                State = "Craft";
                CraftItem.GetComponent<UIpositions>().goLeft();
                CraftScreen.GetComponent<UIpositions>().goMid();
                break;
        }
    }

    void OnMouseDown()
    {
        GetComponent<AudioSource>().Play();
        GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0.5f);
    }
}
