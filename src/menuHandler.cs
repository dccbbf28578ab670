/*
 * Drives an initially invisible top-left menu button that opens or closes the menu popup by
 * switching the DigStation UpgradeBtn state between Regular and Menu. Start either reveals it at
 * once from saved progress or leaves that to Show, and startOfGame holds off the press-dim
 * feedback until a reveal runs.
 */
using DG.Tweening;
using UnityEngine;

public class menuHandler : MonoBehaviour
{
  public bool startOfGame = true;
  private GameObject upgrade_btn;
  private GameObject menu_popup;

  private void Start()
  {
    // Insets the button by one fifteenth of the screen width from the left and top edges. On a
    // 1080x1920 screen that is pixel (72, 1848), placed 100 units from the camera.
    transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Camera.main.pixelWidth / 15f, Camera.main.pixelHeight - Camera.main.pixelWidth / 15f, 100f));
    upgrade_btn = GameObject.Find("DigStation");
    menu_popup = GameObject.Find("Menu_popup");
    GetComponent<BoxCollider2D>().enabled = false;
    GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0f);
    // PlayerPrefs.GetInt returns 0 for a missing key, so a save without FirstRun set stays hidden
    // here.
    if (PlayerPrefs.GetInt("StagePrograess") >= 0 && PlayerPrefs.GetInt("StagePrograess") <= 500 && PlayerPrefs.GetInt("FirstRun") != 0)
    {
      startOfGame = false;
      ShowFast();
    }
    if (PlayerPrefs.GetInt("StagePrograess") != 668)
      return;
    startOfGame = false;
    ShowFast();
  }

  private void Update()
  {
  }

  private void ShowFast()
  {
    gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.5f);
    // Unlike Show, the collider turns on before the fade finishes.
    GetComponent<BoxCollider2D>().enabled = true;
  }

  private void OnMouseUp()
  {
    string state = upgrade_btn.GetComponent<UpgradeBtn>().State;
    if (state == null)
      return;
    // "Menu" slides the panel right and "Regular" brings it to the middle, each setting the other
    // state. Any other state leaves the dimmed alpha from OnMouseDown in place.
    if (state != "Menu")
    {
      if (state != "Regular")
        return;
      upgrade_btn.GetComponent<UpgradeBtn>().State = "Menu";
      menu_popup.GetComponent<UIpositions>().goMid();
      GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
    }
    else
    {
      upgrade_btn.GetComponent<UpgradeBtn>().State = "Regular";
      menu_popup.GetComponent<UIpositions>().goRight();
      GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
    }
  }

  private void OnMouseDown()
  {
    if (upgrade_btn.GetComponent<UpgradeBtn>().State != "Regular" && upgrade_btn.GetComponent<UpgradeBtn>().State != "Menu")
      return;
    GetComponent<AudioSource>().Play();
    if (startOfGame)
      return;
    GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
  }

  public void Show()
  {
    startOfGame = false;
    // Waits 4 seconds, fades in over 0.5 seconds, and only then makes the button clickable.
    gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.5f).SetDelay(4f).OnComplete(ShowCollider);
  }

  private void ShowCollider()
  {
    GetComponent<BoxCollider2D>().enabled = true;
  }
}
