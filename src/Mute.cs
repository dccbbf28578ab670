/*
 * Toggles game sound from a tappable sprite and keeps the choice in PlayerPrefs under Sound, where
 * 1 means muted and 0 means on, restoring it at Start.
 */
using UnityEngine;
using DG.Tweening;

public class Mute : MonoBehaviour
{
    public Sprite SndOff;
    public Sprite SndOn;
    bool Sound = true;
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            Sound = false;
            TurnOffSound();
        }
        else PlayerPrefs.SetInt("Sound", 0);
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    /// <summary>
    /// Muting fades the Main Camera source out over two seconds before zeroing the listener;
    /// unmuting restores listener volume at once and fades the source back in over four.
    /// </summary>
    void OnMouseUp()
    {
        if (Sound)
        {            
            Sound = false;
            GameObject.Find("Main Camera").gameObject.GetComponent<AudioSource>().DOFade(0, 2).OnComplete(()=> { TurnOffSound(); });             
            GetComponent<SpriteRenderer>().sprite = SndOff;

            PlayerPrefs.SetInt("Sound", 1);
        }
        else
        {
            Sound = true;
            GameObject.Find("Main Camera").gameObject.GetComponent<AudioSource>().DOFade(1, 4);
            GetComponent<SpriteRenderer>().sprite = SndOn;
            AudioListener.volume = 1;

            PlayerPrefs.SetInt("Sound", 0);
        }
        GetComponent<SpriteRenderer>().material.color = new Color(1f,1f,1f,1f);
    }
    void TurnOffSound()
    {
        // Skips muting if the player turned sound back on while the fade-out was still running.
        if (!Sound)
        {
            AudioListener.volume = 0;
            GetComponent<SpriteRenderer>().sprite = SndOff;
        }
    }
    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
        GetComponent<AudioSource>().Play();
    }
}
