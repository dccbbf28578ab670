/*
 * Slides its object in local space over 0.3 seconds to one of three slots, at x -2, 0 or 2 with y
 * -0.08 and z -20, for the other scripts' screen switching.
 */
using UnityEngine;
using DG.Tweening;

public class UIpositions : MonoBehaviour {

    public Element element;
    public enum Element
    {
        UpgradesList=0,
        UpgradesDetails=1
    }

	void Start () {
        switch(element)
        {
            case Element.UpgradesList:
                break;
            case Element.UpgradesDetails:
                break;
        }
	}

    public void goMid()
    {
        transform.DOLocalMove(new Vector3(0f, -0.08f, -20f), 0.3f);
    }

    public void goLeft()
    {
        transform.DOLocalMove(new Vector3(-2f, -0.08f, -20f), 0.3f);
    }

    public void goRight()
    {
        transform.DOLocalMove(new Vector3(2f, -0.08f, -20f), 0.3f);
    }

}
