/*
 * Plays the first stage's entrance, either as a timed intro or as an instant switch to its
 * finished state. FirstStart starts a chain of DOTween completion callbacks that turns on numbered
 * children step by step and ends by starting the animators and music. NotFirstStart sets that end
 * state at once. Children are addressed by index, so their order under this transform must not
 * change.
 */
using UnityEngine;
using DG.Tweening;

public class Stage1Script : MonoBehaviour {

	public Transform BurMusic;

	// Use this for initialization
	void Start () {
		// Both entry methods begin from a still stage with child 4 hidden.
		GetComponent<Animator>().enabled = false;
		transform.GetChild(4).GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 0.1f);
	}

	/// <summary>
	/// Skips the intro: it turns on children 1–3, 8 and 9, turns off 5–7 (which the intro never
	/// touches), and brings child 4 to full alpha in 0.1s.
	/// </summary>
	public void NotFirstStart()
	{
		transform.GetChild(1).gameObject.SetActive(true);
		transform.GetChild(2).gameObject.SetActive(true);
		transform.GetChild(3).gameObject.SetActive(true);
		transform.GetChild(4).GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 0.1f);
		transform.GetChild(5).gameObject.SetActive(false);
		transform.GetChild(6).gameObject.SetActive(false);
		transform.GetChild(7).gameObject.SetActive(false);
		transform.GetChild(8).gameObject.SetActive(true);
		transform.GetChild(9).gameObject.SetActive(true);
		transform.GetChild(9).GetChild(0).gameObject.SetActive(true);
		transform.GetChild(9).GetComponent<Animator>().enabled = true;
		GetComponent<Animator>().enabled = true;

		GameObject.Find("YellowNumsBig").GetComponent<TopBarMove>().Show();
		GameObject.Find("YellowNumsSmall").GetComponent<TopBarMove>().Show();
		GameObject.Find("Main Camera").gameObject.GetComponent<AudioSource>().DOFade(0.6f, 5f).SetDelay(1f).SetEase(Ease.InCubic);


		GameObject.Find("DigStation").GetComponent<UpgradeBtn>().TurnOn();
	}
	
	public void FirstStart () {
		transform.localPosition = new Vector3(0, 3.5f, 0);
		transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -50));
		GetComponent<AudioSource>().Play();
		// Both tweens wait 1s. The drop ends at 3s, and the tilt to 5 degrees ends at 2.3s, after
		// which rotateBack returns it to 0 by 3s.
		transform.DOMove(new Vector3(0, -0.678f, 0), 2f).SetDelay(1f);
		transform.DOLocalRotate(new Vector3(0, 0, 05), 1.3f).SetDelay(1f).OnComplete(rotateBack);
		GameObject.Find("Main Camera").gameObject.GetComponent<AudioSource>().DOFade(0.6f, 7f).SetDelay(3.5f).SetEase(Ease.InCubic);
	}

	void rotateBack()
	{
		transform.DOLocalRotate(new Vector3(0, 0, 00), 0.7f).OnComplete(DelayedActivateLights);
	}

	public void DelayedActivateLights()
	{
		// Rotating to the angle already held only waits 1s before Fase1. Fase1–3 reuse this as
		// 0.5s gaps, so children 1, 2 and 3 appear at about 4.0, 4.5 and 5.0s.
		transform.DOLocalRotate(new Vector3(0, 0, 00), 1f).OnComplete(Fase1);
		transform.GetChild(0).GetComponent<AudioSource>().Play();
		transform.GetChild(0).GetComponent<AudioSource>().DOFade(0, 6f).SetDelay(1f);

	}

	void Fase1()
	{
		transform.GetChild(4).GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 2f);
		transform.GetChild(1).gameObject.SetActive(true);
		transform.DOLocalRotate(new Vector3(0, 0, 0), 0.5f).OnComplete(Fase2);
	}

	void Fase2()
	{
		transform.GetChild(2).gameObject.SetActive(true);
		transform.DOLocalRotate(new Vector3(0, 0, 0), 0.5f).OnComplete(Fase3);
	}

	void Fase3()
	{
		transform.GetChild(3).gameObject.SetActive(true);
		transform.DOLocalRotate(new Vector3(0, 0, 0), 0.5f).OnComplete(Fase4);
	}

	void Fase4()
	{
		transform.GetChild(8).gameObject.SetActive(true);
		transform.GetChild(9).gameObject.SetActive(true);
		// Child 9 shows with its animator off until StartPlaying, which runs 2s later when the Y
		// move ends.
		transform.GetChild(9).GetComponent<Animator>().enabled = false;
		transform.DOLocalMoveY(-0.64f, 2f).OnComplete(StartPlaying);
		GameObject.Find("YellowNumsBig").GetComponent<TopBarMove>().ShowFirstTime();
		GameObject.Find("YellowNumsSmall").GetComponent<TopBarMove>().ShowFirstTime();
		GameObject.Find("DigStation").GetComponent<UpgradeBtn>().TurnOnFirstTime();
	}

	void StartPlaying()
	{
		transform.GetChild(9).GetComponent<Animator>().enabled = true;
		transform.GetChild(9).GetChild(0).gameObject.SetActive(true);
		GetComponent<Animator>().enabled = true;
		BurMusic.GetComponent<AudioSource>().Play();
		BurMusic.GetComponent<AudioSource>().DOFade(0, 3f).SetDelay(2f);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
