/*
 * Drives the upgrade detail popup. FormScreen copies one upgrade's level, rate and cost from the
 * shared GoldenNumbers arrays into three number displays and swaps the title and detail sprites.
 * While the level is 0, it dims those sprites and shows the lock. TryUpgrade checks gold against
 * CountCost, deducts and saves, then starts a scale tween; on completion it calls makeUpgrade,
 * which raises the level and rebuilds the screen, and finally resetAlphaScale. The isUpgrading
 * flag blocks another purchase until that chain ends. Update shows the numbers only while
 * DigStation's State is "Details".
 */
using UnityEngine;
using DG.Tweening;

public class DetailedUpgradeScript : MonoBehaviour {

  GameObject NumsCost, NumsRate, NumsLevel;
  public int Index;
  int UpgradeLevel, DigGrowRate, UpgradeCost;
  public Sprite[] ArrayOfTitleSprites = new Sprite[18];
  public Sprite[] ArrayOfDetailsSprites = new Sprite[18];
  bool isUpgrading;
  GameObject LockSprite, UpgradeSprite, QuestionsSprite, DetailSprite, TitleSprite, LevelUpProgress;
  GoldenNumbers CurrentStats;
  UpgradeBtn DigStation;

  void Start () {
    NumsLevel = transform.GetChild(0).gameObject;
    NumsRate = transform.GetChild(1).gameObject;
    NumsCost = transform.GetChild(2).gameObject;
    TitleSprite = transform.GetChild(3).gameObject;
    DetailSprite = transform.GetChild(4).gameObject;
    QuestionsSprite = transform.GetChild(5).gameObject;
    UpgradeSprite = transform.GetChild(6).gameObject;
    LockSprite = transform.GetChild(7).gameObject;
    LevelUpProgress = transform.GetChild(9).gameObject;
    DigStation = GameObject.Find("DigStation").GetComponent<UpgradeBtn>();
    CurrentStats = GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>();
  }

  void Update () {
    if (DigStation.State == "Details")
    {
      NumsLevel.GetComponent<NumContainerController>().Render = true;
      NumsRate.GetComponent<NumContainerController>().Render = true;
      NumsCost.GetComponent<NumContainerController>().Render = true;
    }

    else
    {
      NumsLevel.GetComponent<NumContainerController>().Render = false;
      NumsRate.GetComponent<NumContainerController>().Render = false;
      NumsCost.GetComponent<NumContainerController>().Render = false;
    }
  }

  public void FormScreen(int index)
  {
    Index = index;
    UpgradeLevel = CurrentStats.ArrayOfUpgrades[Index];
    DigGrowRate = CurrentStats.ArrayOfDigRates[Index];
    UpgradeCost = CurrentStats.ArrayOfUpgradeCosts[Index];
    NumsLevel.GetComponent<NumContainerController>().Value = UpgradeLevel;
    // The shown rate is the per-level rate times the level, the same product GoldenNumbers sums
    // for income.
    NumsRate.GetComponent<NumContainerController>().Value = DigGrowRate * UpgradeLevel;

    NumsCost.GetComponent<NumContainerController>().Value = CountCost(UpgradeCost);

    TitleSprite.GetComponent<SpriteRenderer>().sprite = ArrayOfTitleSprites[Index];
    DetailSprite.GetComponent<SpriteRenderer>().sprite = ArrayOfDetailsSprites[Index];

    UpgradeLevel = GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>().ArrayOfUpgrades[Index];

    // At level 0 the upgrade is shown locked: faded sprites, question and lock icons, and no level
    // or rate numbers.
    if (UpgradeLevel == 0)
    {
      TitleSprite.GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0.7f);
      DetailSprite.GetComponent<SpriteRenderer>().material.color = new Color (0.6f, 1f, 1f, 0.6f);
      QuestionsSprite.SetActive(true);
      LockSprite.SetActive(true);
      UpgradeSprite.SetActive(false);
      NumsLevel.SetActive(false);
      NumsRate.SetActive(false);
    }

    if (UpgradeLevel >= 1)
    {
      TitleSprite.GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
      DetailSprite.GetComponent<SpriteRenderer>().material.color = new Color (1f, 1f, 1f, 1f);
      QuestionsSprite.SetActive(false);
      LockSprite.SetActive(false);
      UpgradeSprite.SetActive(true);
      NumsLevel.SetActive(true);
      NumsRate.SetActive(true);
    }

  }

  /// <summary>
  /// At level 0 the price is ten times the base. Otherwise the base grows by 1 plus 7% for each
  /// level, compounded. For example, base 100 gives 108 at level 1 (100 + 1 + 7) and 116.56 at
  /// level 2.
  /// </summary>
  float CountCost(float Cost) {
    float invest = Cost;
    if (UpgradeLevel == 0)
    {
      invest = Cost * 10;
    }

    else
    for (int i = 1; i <= UpgradeLevel; i ++)
    {
      invest += 1 + invest * 0.07f;
    }
    return invest;
  }

  public void TryUpgrade()
  {
    float CurrentGold = GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>().TotalGold;
    // The price uses the UpgradeLevel and UpgradeCost cached by the last FormScreen call, so
    // FormScreen must run before this method.
    float Cost = CountCost(UpgradeCost);

    // With too little gold, this object's sound plays and the cost display (child 2) blinks.
    if (CurrentGold < Cost)
    {
      GetComponent<AudioSource>().Play();
      transform.GetChild(2).GetComponent<bomjBlink>().blink();
    }

    // isUpgrading stays true until resetAlphaScale, so repeated taps during the animation cannot
    // charge twice.
    if (CurrentGold >= Cost && !isUpgrading)
    {
      DetailSprite.GetComponent<AudioSource>().Play();
      LevelUpProgress.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).OnComplete(makeUpgrade);
      isUpgrading = true;
      // Gold is taken from tempGoldFloat, the running total GoldenNumbers advances each frame;
      // TotalGold picks up the change on its next Update.
      CurrentStats.tempGoldFloat = CurrentStats.tempGoldFloat - Cost;
      CurrentStats.Save();
    }
  }

  public void makeUpgrade() {
    // Raising the stored level before FormScreen makes the rebuilt screen and the next CountCost
    // reflect the new level.
    CurrentStats.GetComponent<GoldenNumbers>().ArrayOfUpgrades[Index] ++;
    FormScreen(Index);
    LevelUpProgress.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0f), 0.2f).OnComplete(resetAlphaScale);
  }

  public void resetAlphaScale()
  {
    LevelUpProgress.GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
    // Scale x goes back to 0 so the next DOScale grows the bar from empty.
    LevelUpProgress.transform.localScale = new Vector3(0f, 1f, 1f);
    isUpgrading = false;
  }

}
