/*
 * Final confirm button that loads build scene 2 on release; it starts hidden and untappable until
 * OkayEnable is called.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using UnityEngine.SceneManagement;

public class OkayFinal : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        GetComponent<BoxCollider2D>().enabled = false;
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void OkayEnable()
    {
        // Fades in over one second after a four-second delay, and only then enables the collider,
        // so it cannot be tapped while hidden or fading.
        GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1), 1f).SetDelay(4).OnComplete(() => { Enable(); });
    }
    void Enable()
    {
        GetComponent<BoxCollider2D>().enabled = true;
    }
    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
    }
    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
        SceneManager.LoadScene(2);
    }
}
