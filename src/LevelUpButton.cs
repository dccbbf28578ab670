/*
 * A button on the upgrade popup. Pressing dims its sprite; releasing restores the sprite and asks
 * the DigDetail popup to attempt a purchase through TryUpgrade.
 */
using UnityEngine;

public class LevelUpButton : MonoBehaviour {

GameObject DetailedPopup;
	void Start () {
    DetailedPopup = GameObject.Find("DigDetail");
	}

	void Update () {
	}

  void OnMouseUp()
  {
    DetailedPopup.GetComponent<DetailedUpgradeScript>().TryUpgrade();
    GetComponent<SpriteRenderer> ().material.color = new Color (1f, 1f, 1f, 1f);
  }

  void OnMouseDown()
  {
    GetComponent<SpriteRenderer> ().material.color = new Color (1f, 1f, 1f, 0.8f);
  }
}
