/*
 * An icon in the upgrades list that opens one of two special screens. Releasing it while
 * DigStation's State is "UpgradesList" slides the list left and brings the screen chosen by index
 * (1 or 2) to the middle. It also sets the matching State, which UpgradeBtn uses to send the
 * screen back.
 */
using UnityEngine;

public class SpecialIconTap : MonoBehaviour {

  GameObject SpecialScreen1, SpecialScreen2, upgrades;
  public int index;
	void Start () {
    SpecialScreen1 = GameObject.Find("SpecialScreen1");
    SpecialScreen2 = GameObject.Find("SpecialScreen2");
    upgrades = transform.parent.gameObject;
	}

	void Update () {

	}

  void OnMouseDown()
  {
    GetComponent<AudioSource>().Play();
    GetComponent<SpriteRenderer> ().material.color = new Color (1f, 1f, 1f, 0.5f);
  }


  void OnMouseUp()
  {
    // In any other State the release does nothing; index values other than 1 or 2 only restore the
    // color.
    if (GameObject.Find("DigStation").GetComponent<UpgradeBtn>().State == "UpgradesList")
    {
      GetComponent<SpriteRenderer> ().material.color = new Color (1f, 1f, 1f, 1f);
      if (index == 1)
        {
            upgrades.GetComponent<UIpositions>().goLeft();
            SpecialScreen1.GetComponent<UIpositions>().goMid();
            GameObject.Find("DigStation").GetComponent<UpgradeBtn>().State = "Special1";
        }

      if (index == 2)
      {
        upgrades.GetComponent<UIpositions>().goLeft();
        SpecialScreen2.GetComponent<UIpositions>().goMid();
        GameObject.Find("DigStation").GetComponent<UpgradeBtn>().State = "Special2";
      }
    }
  }
}
