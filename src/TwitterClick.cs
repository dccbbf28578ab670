/*
 * Acts as a link button: a press dims it to half opacity, and a release restores it and opens one
 * fixed web address when tw is 1, another otherwise.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class TwitterClick : MonoBehaviour {

    public int tw;

	void Start () {
	
	}
	

	void Update () {
	
	}

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);

        if (tw == 1)
        {
            Application.OpenURL("https://twitter.com/example_studio");
        }
        else
        {
            Application.OpenURL("https://soundcloud.com/example_composer");
        }
        
    }

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
    }
}
