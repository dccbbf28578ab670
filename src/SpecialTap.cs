/*
 * Tap target for the object named SpecialScreen1. A press plays a sound, bursts particles at the
 * pointer and dims the sprite, and the release restores the sprite and spends one tap, saving it.
 */
using UnityEngine;

public class SpecialTap : MonoBehaviour
{
	public int Type;
	SpecialScreen Special1;
	ParticleSystem Parts;
		
	// Use this for initialization
	void Start ()
	{
		Special1 = GameObject.Find("SpecialScreen1").GetComponent<SpecialScreen>();
		Parts = transform.GetChild(0).GetComponent<ParticleSystem>();

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnMouseDown()
	{
		// The pitch lands between 0.48 and 0.54, so repeated taps sound slightly different.
		GetComponent<AudioSource>().pitch = 0.5f + Random.Range(-0.02f, 0.04f);
		GetComponent<AudioSource>().Play();
		Parts.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Parts.transform.localPosition = new Vector3(Parts.transform.localPosition.x, Parts.transform.localPosition.y, -5);
		Parts.Play();
		GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0.5f);
	
	}

	void OnMouseUp()
	{
		GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 1);
		Special1.TapsLeft--;
		Special1.Save();
	}
}
