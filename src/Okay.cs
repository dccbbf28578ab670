/*
 * Dismiss button of a popup: pressing dims it, and releasing fades the popup background, this
 * button and the Evolve, Anyways and SeemsDig sprites to transparent over half a second, then
 * calls Stage1's DelayedActivateLights.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
public class Okay : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
    }
    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
        Color OldColor = new Color(0.1f, 0.1f, 0.15f);
        GameObject.Find("PopupBg").GetComponent<SpriteRenderer>().DOColor(new Color(OldColor.r, OldColor.g, OldColor.b, 0), 0.5f);
        // The collider goes off at once so the button cannot be tapped again during or after the
        // fade.
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0), 0.5f);
        GameObject.Find("Evolve").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0), 0.5f);
        GameObject.Find("Anyways").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0), 0.5f);
        GameObject.Find("SeemsDig").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0), 0.5f);
        GameObject.Find("Stage1").GetComponent<Stage1Script>().DelayedActivateLights();
    }
}
