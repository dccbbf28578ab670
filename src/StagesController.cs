/*
 * Tracks which of three stages the game is on, stores it in PlayerPrefs under CurrentStage, and
 * swaps the scene objects for each stage. Start restores the saved stage instantly, with no
 * transition. Update compares the gold-per-second figure against two thresholds and calls
 * GoToStage. GoToStage saves the new stage and fades in a black cover and loader, and when the
 * cover is opaque, CompleteStage2 or CompleteStage3 switches the objects and fades the cover out.
 */
using UnityEngine;
using DG.Tweening;

public class StagesController : MonoBehaviour
{
	/// <summary>
	/// Gold-per-second thresholds for moving to stage 2 and stage 3.
	/// </summary>
	public int EvolveValue1, EvolveValue2;
	public int CurrentStage;
	GameObject Stage1, Stage2, Stage3;
	GameObject DigStuff1, DigStuff2, DigStuff3;
	Swipe2 Swipe;
	GoldenNumbers CurrentStats;
	UpgradeBtn DigStation;
	DataCenter DataCenter;
	Storage Storage;
	GameObject Loader;
	GameObject StorageStage1, DataStage1;

	// Use this for initialization
	void Start()
	{
		Swipe = GameObject.Find("Swipe").GetComponent<Swipe2>();
		Stage1 = GameObject.Find("Stage1");
		Stage2 = GameObject.Find("Stage2");
		Stage3 = GameObject.Find("Stage3");
		Loader = GameObject.Find("AnimatedLoader");
		// The loader sprites start fully transparent, so the fade-ins in GoToStage begin from
		// invisible.
		Loader.transform.GetChild(0).GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0f);
		Loader.transform.GetChild(1).GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0f);
		Loader.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0f);
		Loader.transform.GetChild(3).GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0f);
		Loader.SetActive(false);
		DigStation = GameObject.Find("DigStation").GetComponent<UpgradeBtn>();
		DataCenter = GameObject.Find("DataCenter").GetComponent<DataCenter>();
		Storage = GameObject.Find("Storage").GetComponent<Storage>();
		DigStuff1 = GameObject.Find("DigStuff1");
		DigStuff2 = GameObject.Find("DigStuff2");
		DigStuff3 = GameObject.Find("DigStuff3");
		CurrentStats = GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>();
		// PlayerPrefs returns 0 when nothing is saved, so Max lifts a fresh game to stage 1. A
		// saved 2 stays 2.
		CurrentStage = Mathf.Max(PlayerPrefs.GetInt("CurrentStage"), 1);
		StorageStage1 = GameObject.Find("StorageStage1");
		DataStage1 = GameObject.Find("DataStage1");

		// A stored value above 3 matches no case and leaves every object as placed in the scene.
		switch (CurrentStage)
		{
			case 1:
				Stage1.SetActive(true);
				Stage2.SetActive(false);
				Stage3.SetActive(false);

				DigStuff1.SetActive(true);
				DigStuff2.SetActive(false);
				DigStuff3.SetActive(false);
				DigStation.Upgrades = DigStation.upgr1;

				StorageStage1.SetActive(false);
				DataStage1.SetActive(false);
				// Before stage 3, DataCenter and Storage are dimmed to 0.15 alpha and their
				// colliders are switched off.
				DataCenter.GetComponent<BoxCollider2D>().enabled = false;
				DataCenter.GetComponent<DataCenter>().Alpha = 0.15f;
				Storage.GetComponent<BoxCollider2D>().enabled = false;
				Storage.GetComponent<Storage>().Alpha = 0.15f;
				break;
			case 2:
				Stage1.SetActive(false);
				Stage2.SetActive(true);
				Stage3.SetActive(false);

				DigStuff1.SetActive(false);
				DigStuff2.SetActive(true);
				DigStuff3.SetActive(false);
				DigStation.Upgrades = DigStation.upgr2;

				StorageStage1.SetActive(false);
				DataStage1.SetActive(false);
				Swipe.ready = true;
				DataCenter.GetComponent<BoxCollider2D>().enabled = false;
				DataCenter.GetComponent<DataCenter>().Alpha = 0.15f;
				Storage.GetComponent<BoxCollider2D>().enabled = false;
				Storage.GetComponent<Storage>().Alpha = 0.15f;
				break;
			case 3:
				Stage1.SetActive(false);
				Stage2.SetActive(false);
				Stage3.SetActive(true);

				DigStuff1.SetActive(false);
				DigStuff2.SetActive(false);
				DigStuff3.SetActive(true);
				DigStation.Upgrades = DigStation.upgr3;
				Swipe.ready = true;
				// Stage 3 raises both to full alpha but leaves their colliders, StorageStage1 and
				// DataStage1 as placed in the scene.
				DataCenter.GetComponent<DataCenter>().Alpha = 1f;
				Storage.GetComponent<Storage>().Alpha = 1f;
				break;
		}
	}

	// Update is called once per frame
	void Update()
	{
		// GoToStage raises CurrentStage at once, so each check fires once. If both thresholds are
		// met in one frame on stage 1, both calls run in that frame, and the second sees
		// CurrentStage already at 2.
		if (CurrentStats.GoldPerSecondMultyplied >= EvolveValue1 && CurrentStage < 2)
		{
			GoToStage(2);
		}
		if (CurrentStats.GoldPerSecondMultyplied >= EvolveValue2 && CurrentStage < 3)
		{
			GoToStage(3);
		}
	}

	/// <summary>
	/// Runs once the cover is opaque, switching everything to stage 2 while the screen is hidden.
	/// It then schedules the loader fade-out (0.4s, starting at 2.5s) and the cover fade-out (3s,
	/// starting at 3s).
	/// </summary>
	void CompleteStage2()
	{
		GetComponent<AudioSource>().Play();
		Stage1.SetActive(false);
		Stage2.SetActive(true);
		Stage3.SetActive(false);
		Swipe.ready = true;

		DigStuff1.SetActive(false);
		DigStuff2.SetActive(true);
		DigStuff3.SetActive(false);
		DigStation.Upgrades = DigStation.upgr2;
		DigStation.GetComponent<UpgradeBtn>().State = "Regular";
		DigStation.GetComponent<SpriteRenderer>().sprite = DigStation.GetComponent<UpgradeBtn>().upgrSprite;
		GameObject.Find("DigDetail").transform.localPosition = new Vector3(2, -0.08f, -20);
		Color c = new Color(0.1f, 0.1f, 0.15f, 1f);

		// PopupBg takes the cover color's RGB with zero alpha, so it vanishes in 0.1s.
		GameObject.Find("PopupBg").GetComponent<SpriteRenderer>().DOColor(new Color(c.r, c.g, c.b, 0f), 0.1f);

		Loader.transform.GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0f), 0.4f).SetDelay(2.5f);
		Loader.transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0f), 0.4f).SetDelay(2.5f);
		Loader.transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0f), 0.4f).SetDelay(2.5f);
		Loader.transform.GetChild(3).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0f), 0.4f).SetDelay(2.5f);
		GameObject.Find("Black").GetComponent<SpriteRenderer>().material.DOColor(new Color(0, 0, 0, 0f), 3f).SetDelay(3f).OnComplete(CompleteStage2).OnComplete(CompleteStage);
		GameObject.Find("Black").GetComponent<BoxCollider2D>().enabled = false;
		Camera.main.GetComponent<AudioSource>().DOFade(0.6f, 3);
	}

	/// <summary>
	/// Runs when the cover's fade-out ends. It hides the loader and turns off the cover's renderer,
	/// which GoToStage turns back on.
	/// </summary>
	void CompleteStage()
	{
		Loader.SetActive(false);
		GameObject.Find("Black").GetComponent<SpriteRenderer>().enabled = false;
	}

	/// <summary>
	/// Stage 3 version of CompleteStage2. It also shows StorageStage1 and DataStage1 and gives
	/// DataCenter and Storage full alpha, and its loader fades out over 0.2s after a 3s delay.
	/// </summary>
	void CompleteStage3()
	{
		GetComponent<AudioSource>().Play();
		Camera.main.GetComponent<AudioSource>().DOFade(0.6f, 3);
		StorageStage1.SetActive(true);
		DataStage1.SetActive(true);
		Stage1.SetActive(false);
		Stage2.SetActive(false);
		Stage3.SetActive(true);
		Swipe.ready = true;

		DigStuff1.SetActive(false);
		DigStuff2.SetActive(false);
		DigStuff3.SetActive(true);
		DigStation.Upgrades = DigStation.upgr3;
		DigStation.GetComponent<UpgradeBtn>().State = "Regular";
		DigStation.GetComponent<SpriteRenderer>().sprite = DigStation.GetComponent<UpgradeBtn>().upgrSprite;
		GameObject.Find("DigDetail").transform.localPosition = new Vector3(2, -0.08f, -20);
		Color c = new Color(0.1f, 0.1f, 0.15f, 1f);

		GameObject.Find("PopupBg").GetComponent<SpriteRenderer>().DOColor(new Color(c.r, c.g, c.b, 0f), 0.1f);

		Loader.transform.GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0f), 0.2f).SetDelay(3f);
		Loader.transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0f), 0.2f).SetDelay(3f);
		Loader.transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0f), 0.2f).SetDelay(3f);
		Loader.transform.GetChild(3).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0f), 0.2f).SetDelay(3f);
		GameObject.Find("Black").GetComponent<SpriteRenderer>().material.DOColor(new Color(0, 0, 0, 0f), 3f).SetDelay(3f).OnComplete(CompleteStage2).OnComplete(CompleteStage);
		GameObject.Find("Black").GetComponent<BoxCollider2D>().enabled = false;
		DataCenter.GetComponent<DataCenter>().Alpha = 1f;
		Storage.GetComponent<Storage>().Alpha = 1f;
	}

	/// <summary>
	/// Lowers the music to 0.2 over 2s on every call, even for the current stage. The Complete
	/// methods raise it back to 0.6.
	/// </summary>
	public void GoToStage(int stage)
	{
		Camera.main.GetComponent<AudioSource>().DOFade(0.2f, 2f);
		if (stage != CurrentStage)
		{
			CurrentStage = stage;
			// The stage is saved before the transition plays, so a restart mid-fade comes back on
			// the new stage through Start.
			PlayerPrefs.SetInt("CurrentStage", CurrentStage);
			switch (stage)
			{
				// Going to stage 1 only saves the number; nothing in the scene changes.
				case 1:
					break;
				case 2:
					GameObject.Find("Black").GetComponent<SpriteRenderer>().enabled = true;
					// The cover turns opaque in 1.5s and then calls CompleteStage2. The loader
					// fades in from 1.3s to 2.1s, so it is fully shown just after the screen turns
					// black.
					GameObject.Find("Black").GetComponent<SpriteRenderer>().material.DOColor(new Color(0, 0, 0, 1f), 1.5f).OnComplete(CompleteStage2);
					Loader.SetActive(true);
					Loader.transform.GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.8f).SetDelay(1.3f);
					Loader.transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.8f).SetDelay(1.3f);
					Loader.transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.8f).SetDelay(1.3f);
					Loader.transform.GetChild(3).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.8f).SetDelay(1.3f);
					// The cover's collider is on for the transition, and the Complete methods
					// switch it off.
					GameObject.Find("Black").GetComponent<BoxCollider2D>().enabled = true;
					break;
				case 3:
					GameObject.Find("Black").GetComponent<SpriteRenderer>().enabled = true;
					// Same timing as stage 2, but the opaque cover hands off to CompleteStage3.
					GameObject.Find("Black").GetComponent<SpriteRenderer>().material.DOColor(new Color(0, 0, 0, 1f), 1.5f).OnComplete(CompleteStage3);
					Loader.SetActive(true);
					Loader.transform.GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.8f).SetDelay(1.3f);
					Loader.transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.8f).SetDelay(1.3f);
					Loader.transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.8f).SetDelay(1.3f);
					Loader.transform.GetChild(3).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.8f).SetDelay(1.3f);
					GameObject.Find("Black").GetComponent<BoxCollider2D>().enabled = true;
					break;
				default:
					break;
			}
		}
	}
}
