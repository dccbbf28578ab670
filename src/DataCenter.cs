using UnityEngine;
using DG.Tweening;

/// <summary>
/// Data centre button, the twin of Storage on the other side screen: a tap-driven state machine
/// over State that moves the data screen and its options and dims the popup backdrop.
/// </summary>
public class DataCenter : MonoBehaviour {

    public string State;
    public float Alpha;
    public GameObject Details_list, DataScreen, DataOptions;
    private GameObject popupBG;
    private Color bg_color;
    private Swipe2 Swipe;

	void Start () {

        popupBG = GameObject.Find("PopupBg");
        bg_color = new Color(0.1f, 0.1f, 0.15f, 1f);
        popupBG.GetComponent<SpriteRenderer>().DOColor(new Color(bg_color.r, bg_color.g, bg_color.b, 0f), 0.01f);

        DataScreen = GameObject.Find("DataScreen");
        DataOptions = GameObject.Find("DataOptions");
        Details_list = GameObject.Find("DataDetail");

        Swipe = GameObject.Find("Swipe").GetComponent<Swipe2>();

        State = "Regular";

        // Button starts invisible and untappable; only TurnOn shows it and turns the collider on.
        GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0);
        GetComponent<BoxCollider2D>().enabled = false;
	}

    public void TurnOn()
    {
        gameObject.GetComponent<SpriteRenderer>().material.DOKill();
        gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, Alpha), 0.3f).SetDelay(0.1f);
        // As in Storage, only a full Alpha makes the button tappable.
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
                State = "DataCenter";
                DataScreen.GetComponent<UIpositions>().goMid();
                DataScreen.GetComponent<DataScreen>().FormScreen();
                popupBG.GetComponent<SpriteRenderer>().DOColor(new Color(bg_color.r, bg_color.g, bg_color.b, 0.8f), 0.5f);
                // Swiping is frozen while the data screen is open.
                Swipe.ready = false;
                break;

            case "DataCenter":
                State = "Regular";
                DataScreen.GetComponent<UIpositions>().goRight();
                popupBG.GetComponent<SpriteRenderer>().DOColor(new Color(bg_color.r, bg_color.g, bg_color.b, 0f), 0.5f);
                Swipe.ready = true;
                break;

            // From the options the button steps back to the data screen.
            case "DataOptions":
                State = "DataCenter";
                DataOptions.GetComponent<UIpositions>().goRight();
                Details_list.GetComponent<UIpositions>().goRight();
                DataScreen.GetComponent<UIpositions>().goMid();
                break;
        }
    }

    void OnMouseDown()
    {
        GetComponent<AudioSource>().Play();
        GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0.5f);
    }
}
