/*
 * The main menu button, whose State string other screens read and write. A tap advances a small
 * state machine. From "Regular" it opens the upgrades list, darkens the backdrop, disables swiping
 * and refreshes the first special screen through Save. From "UpgradesList" it closes everything.
 * From "Details", "Special1", "Special2" or "Version" it slides that screen right and brings the
 * list back. TurnOn, TurnOff and TurnOnFirstTime fade the button and switch its collider along
 * with the fade.
 */
using UnityEngine;
using DG.Tweening;

public class UpgradeBtn : MonoBehaviour {

  GameObject popupBG;
  Color bg_color;
  GameObject menu, menu_popup, donate, details_list;
  GameObject Special1, Special2;
  Swipe2 Swipe;

  public GameObject Upgrades;
  public GameObject upgr1, upgr2, upgr3;
  public Sprite upgrSprite, backSprite;
  public string State;

void Start () {
  popupBG = GameObject.Find("PopupBg");
  bg_color = new Color(0.1f, 0.1f, 0.15f, 1);
  // A near-instant tween to alpha 0 hides the backdrop from the start.
  popupBG.GetComponent<SpriteRenderer>().DOColor(new Color(bg_color.r, bg_color.g, bg_color.b, 0), 0.01f);
  upgr1 = GameObject.Find("DigStuff1");
  upgr2 = GameObject.Find("DigStuff2");
  upgr3 = GameObject.Find("DigStuff3");
  Upgrades = upgr1;
  Special1 = GameObject.Find("SpecialScreen1");
  Special2 = GameObject.Find("SpecialScreen2");
  Swipe = GameObject.Find("Swipe").GetComponent<Swipe2>();
  State = "Regular";
  details_list = GameObject.Find("DigDetail").gameObject;
  // The button starts fully transparent; TurnOn or TurnOnFirstTime fades it in.
  GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0f);

}

void Update () {

}
  public void TurnOn()
  {
    GetComponent<BoxCollider2D>().enabled = true;
    // DOKill stops a fade still running from TurnOff, so the two tweens don't fight over the
    // color.
    gameObject.GetComponent<SpriteRenderer>().material.DOKill();
    gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.3f).SetDelay(0.1f);
  }
  public void TurnOnFirstTime()
  {
    gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 2f).SetDelay(3f);
    // The collider is enabled only when the 4-second rotation completes.
    transform.DORotate(new Vector3(0f, 0f, 0f), 4).OnComplete(OnFirstTimeFinished);
  }

  void OnFirstTimeFinished() {
    GetComponent<BoxCollider2D>().enabled = true;

  }
  public void TurnOff()
  {
    GetComponent<BoxCollider2D>().enabled = false;
    gameObject.GetComponent<SpriteRenderer>().material.DOKill();
    gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0f), 0.2f);
  }

  void OnMouseUp()
  {
    // This restores the alpha that OnMouseDown lowered to 0.5.
    GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
    switch(State)
      {

      case "Regular":
        State = "UpgradesList";
        gameObject.GetComponent<SpriteRenderer>().sprite = backSprite;
        Upgrades.GetComponent<UIpositions>().goMid();
        popupBG.GetComponent<SpriteRenderer>().DOColor(new Color(bg_color.r, bg_color.g, bg_color.b, 0.8f), 0.5f);
        Swipe.ready = false;
        // Save also applies any pending level-up and refreshes Multyplier1 each time the list
        // opens.
        Special1.GetComponent<SpecialScreen>().Save();
        break;

      case "UpgradesList":
        State = "Regular";
        gameObject.GetComponent<SpriteRenderer>().sprite = upgrSprite;
        Upgrades.GetComponent<UIpositions>().goRight();
        details_list.GetComponent<UIpositions>().goRight();
        popupBG.GetComponent<SpriteRenderer>().DOColor(new Color(bg_color.r, bg_color.g, bg_color.b, 0), 0.5f);
        Swipe.ready = true;
        break;

      case "Details":
        State = "UpgradesList";
        details_list.GetComponent<UIpositions>().goRight();
        Upgrades.GetComponent<UIpositions>().goMid();
        break;

      case "Special1":
        State = "UpgradesList";
        Special1.GetComponent<UIpositions>().goRight();
        Upgrades.GetComponent<UIpositions>().goMid();
        break;

      case "Special2":
        State = "UpgradesList";
        Special2.GetComponent<UIpositions>().goRight();
        Upgrades.GetComponent<UIpositions>().goMid();
        break;

      case "Version":
        State = "UpgradesList";
        GameObject.Find("VersionScreen").GetComponent<UIpositions>().goRight();
        Upgrades.GetComponent<UIpositions>().goMid();
        break;
      }
  }

  void OnMouseDown()
  {
    GetComponent<AudioSource>().Play();
    GetComponent<SpriteRenderer> ().material.color = new Color (1f, 1f, 1f, 0.5f);
  }
}
