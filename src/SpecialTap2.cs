/*
 * Press-and-release tap: the press plays a sound and particles and half-dims the sprite, and the
 * release restores it and adds 0.02 to SpecialScreen2's TempFloat.
 */
using UnityEngine;

public class SpecialTap2 : MonoBehaviour
{
	public int Type;
	SpecialScreen2 Special2;
		
	// Use this for initialization
	void Start ()
	{
		Special2 = GameObject.Find("SpecialScreen2").GetComponent<SpecialScreen2>();

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnMouseDown()
	{
		GetComponent<AudioSource>().Play();
		GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0.5f);
		GetComponent<ParticleSystem>().Play();
	
	}

	void OnMouseUp()
	{
		GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 1);
		Special2.TempFloat += 0.02f;
	}
}
