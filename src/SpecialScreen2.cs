/*
 * A decaying boost multiplier. Each frame TempFloat drifts back toward 1 at 1/30 per second and is
 * capped at 2.2. The value, clamped to 2, goes to GoldenNumbers.Multyplier2, a fill bar and a
 * number display shown only in the "Special2" state.
 */
using UnityEngine;

public class SpecialScreen2 : MonoBehaviour {

  NumContainerController MultyplierContainer;
  public float Rate, Multyplier, TempFloat;
  SpriteRenderer Bar2;
  GoldenNumbers CurrentStats;
  UpgradeBtn DigStation;

  void Start () {

    TempFloat = 1;
    MultyplierContainer = transform.GetChild(0).GetComponent<NumContainerController>();

    Rate = 0.01f;

    CurrentStats = GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>();

    Bar2 = transform.GetChild(1).GetComponent<SpriteRenderer>();

    DigStation = GameObject.Find("DigStation").GetComponent<UpgradeBtn>();

  }

  void Update () {
    if (TempFloat > 1)
    {
      TempFloat -= Time.deltaTime / 30;
    }
    else
    {
      TempFloat = 1;
    }
    // Values between 2 and 2.2 still show 2, so the multiplier holds at 2 for up to 6 seconds (0.2
    // at 1/30 per second) before dropping.
    if (TempFloat >= 2.2f)
    {
      TempFloat = 2.2f;
    }
    Multyplier = TempFloat;
    if (Multyplier >= 2f)
    {
      Multyplier = 2f;
    }

    if (DigStation.State == "Special2")
    {
      MultyplierContainer.Render = true;
    }

    else
    {
      MultyplierContainer.Render = false;
    }

    // The bar value runs from 0.86 at multiplier 1 down to -0.086 at 2.
    float Volume = 0.86f * (2.1f - Multyplier*1.1f);
    Bar2.GetComponent<SpriteRenderer>().material.SetFloat("_Slider", Volume);
    MultyplierContainer.Value = Mathf.Floor(Multyplier * 100);
    CurrentStats.Multyplier2 = Multyplier;
  }
}
