/*
 * Holds the currency and upgrade levels and advances gold every frame. Start loads gold, purple
 * gold and upgrade levels from PlayerPrefs; Test or TestZero replace them with fixed values.
 * Update sums each upgrade's level times its dig rate, scales the sum by both multipliers, adds it
 * to tempGoldFloat and pushes the totals to four number displays. Save writes the same keys back.
 * It runs every three seconds and whenever another script calls it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GoldenNumbers : MonoBehaviour {

  public int[] ArrayOfUpgrades = new int[15];
  public int[] ArrayOfDigRates = new int[15];
  public int[] ArrayOfUpgradeCosts = new int[15];
  public float TotalGold;
  public float tempGoldFloat;
  public int GoldPerSecond;
  public int GoldPerSecondMultyplied;
  public float ExtraAdd;
  public float Multyplier1, Multyplier2;
  public int PurpGold;
  public int PurpGoldRate;
  public float tempPurpGold;

  public GameObject YellowNumsBig, YellowNumsSmall, PurpNumsBig, PurpNumsSmall;

  public bool Test;
  public bool TestZero;

  float saveTime;

	void Start () {
    Multyplier1 = Multyplier2 = 1;
    YellowNumsBig = GameObject.Find("YellowNumsBig");
    YellowNumsSmall = GameObject.Find("YellowNumsSmall");
    PurpNumsBig = GameObject.Find("PurpNumsBig");
    PurpNumsSmall = GameObject.Find("PurpNumsSmall");
    YellowNumsBig.GetComponent<NumContainerController>().Render = true;
    YellowNumsSmall.GetComponent<NumContainerController>().Render = true;

  if (!Test)
    {
      // Loaded gold never starts below 33, and upgrade 0 is forced to level 1 or higher, so the
      // first upgrade is always owned.
      tempGoldFloat = Mathf.Max(33, PlayerPrefs.GetFloat("tempGoldFloat"));
      tempPurpGold = Mathf.Max(0, PlayerPrefs.GetFloat("tempPurpFloat"));
      for (int i = 1; i < this.ArrayOfUpgrades.Length; i ++)
      {
        this.ArrayOfUpgrades[i] = PlayerPrefs.GetInt("Upgrade"+i.ToString());
      }
      this.ArrayOfUpgrades[0] = Mathf.Max(1, PlayerPrefs.GetInt("Upgrade"+0.ToString()));
     }

    else
    {
      tempGoldFloat = 10000;
      ArrayOfUpgrades[0] = 1;
      for (int i = 1; i < this.ArrayOfUpgrades.Length; i ++)
      {
        ArrayOfUpgrades[i] = 0;
      }
    }

    // TestZero is checked after Test, so it overrides Test's 10000 gold with 0.
    if (TestZero)
    {
      tempGoldFloat = 0;
      ArrayOfUpgrades[0] = 1;
      for (int i = 1; i < this.ArrayOfUpgrades.Length; i ++)
      {
        ArrayOfUpgrades[i] = 0;
      }
    }
	}

  public void Save()
  {
      PlayerPrefs.SetFloat("tempGoldFloat", tempGoldFloat);
      PlayerPrefs.SetFloat("tempPurpFloat", tempPurpGold);
      for (int i = 0; i < this.ArrayOfUpgrades.Length; i ++)
      {
        PlayerPrefs.SetInt("Upgrade" + i.ToString(), this.ArrayOfUpgrades[i]);
      }
  }

  void Update () {

    saveTime += Time.deltaTime;
    if (saveTime >= 3)
    {
      this.saveTime = 0;
      Save();
    }

		GoldPerSecond = 0;
    for (int i = this.ArrayOfUpgrades.Length - 1; i >= 0; i --)
    {
        GoldPerSecond = GoldPerSecond + Mathf.Max(0, this.ArrayOfUpgrades[i])*ArrayOfDigRates[i];
    }
    // The multipliers add rather than multiply, each contributing its excess over 1. For example,
    // 1.2 and 1.5 give 1.7, so 100 per second becomes 170.
    GoldPerSecondMultyplied = Mathf.FloorToInt(GoldPerSecond * (Multyplier1 + Multyplier2 - 1));
    // ExtraAdd is added once per frame, not scaled by deltaTime.
    tempGoldFloat = tempGoldFloat + (GoldPerSecondMultyplied * Time.deltaTime) + ExtraAdd;
    // Gold is capped at 999999999999.
    if (tempGoldFloat >= 999999999999)
    {
      tempGoldFloat = 999999999999;
    }
    TotalGold = tempGoldFloat;
    YellowNumsBig.GetComponent<NumContainerController>().Value = TotalGold;
    YellowNumsSmall.GetComponent<NumContainerController>().Value = GoldPerSecondMultyplied;

    PurpGold = Mathf.FloorToInt(tempPurpGold);
    PurpNumsBig.GetComponent<NumContainerController>().Value = PurpGold;
    PurpNumsSmall.GetComponent<NumContainerController>().Value = PurpGoldRate;
	}
}
