using DG.Tweening;
using UnityEngine;

public class menuHandler : MonoBehaviour
{
  public bool startOfGame = true;
  private GameObject upgrade_btn;
  private GameObject menu_popup;

  private void Start()
  {
    ((Component) this).transform.position = Camera.main.ScreenToWorldPoint(new Vector3((float) Camera.main.pixelWidth / 15f, (float) Camera.main.pixelHeight - (float) Camera.main.pixelWidth / 15f, 100f));
    this.upgrade_btn = GameObject.Find("DigStation");
    this.menu_popup = GameObject.Find("Menu_popup");
    ((Behaviour) ((Component) this).GetComponent<BoxCollider2D>()).enabled = false;
    ((Renderer) ((Component) this).GetComponent<SpriteRenderer>()).material.color = new Color(1f, 1f, 1f, 0.0f);
    // PlayerPrefs.GetInt returns 0 for a missing key, so a save with no progress stored still
    // passes the 0..500 check once FirstRun is nonzero.
    if (PlayerPrefs.GetInt("StagePrograess") >= 0 && PlayerPrefs.GetInt("StagePrograess") <= 500 && PlayerPrefs.GetInt("FirstRun") != 0)
    {
      this.startOfGame = false;
      this.ShowFast();
    }
    // 668 is a second progress value that also shows the button at once, outside the 0..500 range
    // above.
    if (PlayerPrefs.GetInt("StagePrograess") != 668)
      return;
    this.startOfGame = false;
    this.ShowFast();
  }

  private void Update()
  {
  }

  private void ShowFast()
  {
    // Unlike Show, the collider is enabled at once, so the button takes taps during the 0.5 s
    // fade.
    ShortcutExtensions.DOColor(((Renderer) ((Component) this).gameObject.GetComponent<SpriteRenderer>()).material, new Color(1f, 1f, 1f, 1f), 0.5f);
    ((Behaviour) ((Component) this).GetComponent<BoxCollider2D>()).enabled = true;
  }

  private void OnMouseUp()
  {
    string state = this.upgrade_btn.GetComponent<UpgradeBtn>().State;
    if (state == null)
      return;
    // "Menu" slides the panel right and "Regular" brings it to the middle, each setting the other
    // state. Any other state leaves the dimmed alpha from OnMouseDown in place.
    if (!(state == "Menu"))
    {
      if (!(state == "Regular"))
        return;
      this.upgrade_btn.GetComponent<UpgradeBtn>().State = "Menu";
      this.menu_popup.GetComponent<UIpositions>().goMid();
      ((Renderer) ((Component) this).GetComponent<SpriteRenderer>()).material.color = new Color(1f, 1f, 1f, 1f);
    }
    else
    {
      this.upgrade_btn.GetComponent<UpgradeBtn>().State = "Regular";
      this.menu_popup.GetComponent<UIpositions>().goRight();
      ((Renderer) ((Component) this).GetComponent<SpriteRenderer>()).material.color = new Color(1f, 1f, 1f, 1f);
    }
  }

  private void OnMouseDown()
  {
    // Only in the "Regular" or "Menu" states does a press click or dim. The sound plays even
    // before the game has started, but the dimming does not.
    if (!(this.upgrade_btn.GetComponent<UpgradeBtn>().State == "Regular") && !(this.upgrade_btn.GetComponent<UpgradeBtn>().State == "Menu"))
      return;
    ((Component) this).GetComponent<AudioSource>().Play();
    if (this.startOfGame)
      return;
    ((Renderer) ((Component) this).GetComponent<SpriteRenderer>()).material.color = new Color(1f, 1f, 1f, 0.5f);
  }

  public void Show()
  {
    this.startOfGame = false;
    // The button waits 4 s, then fades in over 0.5 s, and only becomes clickable when the fade
    // finishes, so it can't be tapped while still invisible.
    ShortcutExtensions.DOColor(((Renderer) ((Component) this).gameObject.GetComponent<SpriteRenderer>()).material, new Color(1f, 1f, 1f, 1f), 0.5f).SetDelay<Tweener>(4f).OnComplete<Tweener>(new TweenCallback(this.ShowCollider));
  }

  private void ShowCollider()
  {
    ((Behaviour) ((Component) this).GetComponent<BoxCollider2D>()).enabled = true;
  }
}
