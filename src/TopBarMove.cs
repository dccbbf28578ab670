/*
 * Slides a top-bar counter vertically in local space to preset heights, and Type picks which
 * height applies: Big types use the first of each pair and Small types the second. Show and Hide
 * take 0.3 seconds, and ShowFirstTime takes one second after a four-second wait. Show2 sends every
 * type to the same low height. A Type matching no case makes each method do nothing.
 */
using UnityEngine;
using DG.Tweening;

public class TopBarMove : MonoBehaviour {

    public string Type;

    private float positionY1 = 0.336f;
    private float positionY2 = 0.979f;
    private float positionY3 = 0.140f;
    /// <summary>
    /// Hide uses Y0 for Big types and Y00 for Small types. Both sit above the Show height of the
    /// same type, so hiding moves a counter up.
    /// </summary>
    private float positionY0 = 0.700f;
    private float positionY00 = 1.511f;

	void Start () {

	}

    void Update()
    {

    }

    public void Show()
    {
        switch (Type)
        {
            case "PurpBig":
                transform.DOLocalMoveY(positionY1, 0.3f);
                break;
            case "PurpSmall":
                transform.DOLocalMoveY(positionY2, 0.3f);
                break;
            case "YellowBig":
                transform.DOLocalMoveY(positionY1, 0.3f);
                break;
            case "YellowSmall":
                transform.DOLocalMoveY(positionY2, 0.3f);
                break;
        }
    }

    public void ShowFirstTime()
    {
        switch (Type)
        {
            case "PurpBig":
                transform.DOLocalMoveY(positionY1, 1f).SetDelay(4f);
                break;
            case "PurpSmall":
                transform.DOLocalMoveY(positionY2, 1f).SetDelay(4f);
                break;
            case "YellowBig":
                transform.DOLocalMoveY(positionY1, 1f).SetDelay(4f);
                break;
            case "YellowSmall":
                transform.DOLocalMoveY(positionY2, 1f).SetDelay(4f);
                break;
        }
    }

    /// <summary>
    /// Show2 ignores the Big and Small split; Swipe2 and SwipeControl call it for PurpBig on the
    /// storage page.
    /// </summary>
    public void Show2()
    {
        switch (Type)
        {
            case "PurpBig":
                transform.DOLocalMoveY(positionY3, 0.3f);
                break;
            case "PurpSmall":
                transform.DOLocalMoveY(positionY3, 0.3f);
                break;
            case "YellowBig":
                transform.DOLocalMoveY(positionY3, 0.3f);
                break;
            case "YellowSmall":
                transform.DOLocalMoveY(positionY3, 0.3f);
                break;
        }
    }

    public void Hide()
    {
        switch (Type)
        {
            case "PurpBig":
                transform.DOLocalMoveY(positionY0, 0.3f);
                break;
            case "PurpSmall":
                transform.DOLocalMoveY(positionY00, 0.3f);
                break;
            case "YellowBig":
                transform.DOLocalMoveY(positionY0, 0.3f);
                break;
            case "YellowSmall":
                transform.DOLocalMoveY(positionY00, 0.3f);
                break;
        }
    }

}
