/*
 * Plays an ending sequence as a chain of tweens. MakeSplash flashes this sprite to white, and its
 * completion runs makeBack, which shakes the camera and swaps in the final sprites and particles.
 * The ten-second audio fade in makeBack then runs ShowAd. Start hides this sprite and BlackScreen
 * so the chain starts from transparent.
 */
using UnityEngine;
using DG.Tweening;

public class WhiteSplash : MonoBehaviour {


    public GameObject adv;
	void Start () {
        adv = GameObject.Find("AD").gameObject;
        gameObject.GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0);
        GameObject.Find("BlackScreen").GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0);
    }

    void Update()
    {
    }

    public void MakeSplash()
    {
        gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.1f).OnComplete(makeBack);
    }

    void makeBack()
    {
        Camera.main.DOShakePosition(10f, 0.02f, 100, 80f);

        // GameObject.Find returns only active objects, so every name looked up here must be active
        // when the flash completes.
        GameObject.Find("Planet").gameObject.GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("Planet0").gameObject.GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("FinalWords0").gameObject.GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("DotsAnim").gameObject.SetActive(false);

        GameObject.Find("FinalWords").gameObject.GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("Glowing").gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("Glowing2").gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("FinalWords2").gameObject.GetComponent<SpriteRenderer>().enabled = true;

        gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 0.5f, 0.5f, 0f), 5f).SetDelay(1f);
        gameObject.GetComponent<AudioSource>().DOFade(0.05f, 10f).SetDelay(1f).OnComplete(ShowAd);
    }

    void ShowAd()
    {
        gameObject.GetComponent<SpriteRenderer>().material.color = new Color(0, 0, 0, 0);
        gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(0, 0, 0, 0.95f), 3);

        GameObject.Find("BlackScreen").GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 1), 1f).SetDelay(3f);

        // Runs straight away, without waiting for the two fades above, which finish three and four
        // seconds later.
        adv.GetComponent<OkayFinal>().OkayEnable();
    }

}
