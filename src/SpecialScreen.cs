/*
 * A tap-based multiplier screen. Start loads the level and remaining taps from PlayerPrefs. Save
 * is called by UpgradeBtn when the upgrades list opens. It levels up when the taps reach zero,
 * stores both values, sets the fill bar and writes 1 + level × 0.02 into
 * GoldenNumbers.Multyplier1. Update shows the numbers only in the "Special1" state.
 */
using UnityEngine;

public class SpecialScreen : MonoBehaviour {
    NumContainerController TapsLeftContainer, LevelContainer, MultyplierContainer;
    public int Level;
    public int TapsLeft;
    public int TapRate;
    float Rate, Multyplier, TapsTotal;
    GoldenNumbers CurrentStats;
    SpriteRenderer Bar;
    UpgradeBtn DigStation;

    void Start () {
      LevelContainer = transform.GetChild(0).GetComponent<NumContainerController>();
      MultyplierContainer = transform.GetChild(1).GetComponent<NumContainerController>();
      TapsLeftContainer = transform.GetChild(2).GetComponent<NumContainerController>();
      DigStation = GameObject.Find("DigStation").GetComponent<UpgradeBtn>();

      Level = PlayerPrefs.GetInt("Sp1Level");
      TapsLeft = PlayerPrefs.GetInt("Sp1Taps");
      Rate = 0.02f;
      if (Level == 0)
      {
        TapsTotal = 3;
      }

      else
      {
        // TapRate is a public field, so the taps needed per level come from the inspector.
        TapsTotal = Level * TapRate;
      }

        // A stored count of zero, as on a fresh save, restarts at 3 of 3 taps.
        if (TapsLeft == 0)
        {
          TapsLeft = 3;
          TapsTotal = 3;
        }

      CurrentStats = GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>();

      if (CurrentStats.Test)
      {
        Level = 0;
        TapsLeft = 3;
      }
      Bar = transform.GetChild(3).GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Values are stored after the level-up below, so a level-up is kept even if the game closes
    /// before the next Save.
    /// </summary>
    public void Save ()
    {
      if (TapsLeft == 0)
      {
        Level ++;
        TapsLeft = Level * TapRate;
        TapsTotal = TapsLeft;
      }

      PlayerPrefs.SetInt("Sp1Level", Level);
      PlayerPrefs.SetInt("Sp1Taps", TapsLeft);

      // Bar fill runs from -0.05 with no taps left to 0.85 when full. For example, 3 of 6 gives
      // 0.40. TapsTotal is a float, so the division is not truncated.
      float Volume = -0.05f + (TapsLeft / TapsTotal) * 0.90f;
      Bar.GetComponent<SpriteRenderer>().material.SetFloat("_Slider", Volume);

      TapsLeftContainer.Value = TapsLeft;
      LevelContainer.Value = Level;

      // For example, level 5 gives 1.10, displayed as 110.
      Multyplier = (1 + Level * Rate);
      CurrentStats.GetComponent<GoldenNumbers>().Multyplier1 = Multyplier;
      MultyplierContainer.Value = Mathf.Floor(Multyplier*100);
    }

void Update () {
  if (DigStation.State == "Special1")
  {
    LevelContainer.Render = true;
    MultyplierContainer.Render = true;
    TapsLeftContainer.Render = true;
  }

  else
  {
    LevelContainer.Render = false;
    MultyplierContainer.Render = false;
    TapsLeftContainer.Render = false;
  }
}
}
