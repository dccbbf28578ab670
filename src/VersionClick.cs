/*
 * On release, slides VersionScreen to the middle and this button's parent to the left, sets
 * DigStation's UpgradeBtn State to Version, and undoes the half opacity applied on press.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class VersionClick : MonoBehaviour {


	void Start () {
	
	}
	

	void Update () {
	
	}

    void OnMouseUp()
    {
        GameObject.Find("VersionScreen").GetComponent<UIpositions>().goMid();
        transform.parent.GetComponent<UIpositions>().goLeft();
        GameObject.Find("DigStation").GetComponent<UpgradeBtn>().State = "Version";
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
    }

    void OnMouseDown()
    {

        GetComponent<SpriteRenderer>().material.color = new Color(1f,1f,1f,0.5f);
        GetComponent<AudioSource>().Play();
    }
}
