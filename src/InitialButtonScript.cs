/*
 * A button made of three child sprites that starts hidden and unclickable. ShowQuestions fades the
 * children in and enables the collider. Pressing dims them; releasing fades them out, darkens the
 * PopupBg sprite and starts the FirstWord show on the FirstWords object.
 */
using UnityEngine;
using DG.Tweening;

public class InitialButtonScript : MonoBehaviour
{
    /// <summary>
    /// Guards both mouse handlers; only ShowQuestions sets it true.
    /// </summary>
    bool Ready;
    GameObject popupBg;
    Color bg_color;
    // Start is called before the first frame update
    void Start()
    {
        transform.GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.001f);
        transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.001f);
        transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.001f);
        popupBg = GameObject.Find("PopupBg");
        // Only its RGB is used; alpha is replaced by 0.7 when the background darkens on release.
        bg_color = new Color(0.1f, 0.1f, 0.15f, 1f);

        Ready = false;
        // Without an enabled collider Unity sends no OnMouseDown or OnMouseUp, so the button
        // cannot be pressed before ShowQuestions.
        GetComponent<BoxCollider2D>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ShowQuestions()
    {
        // Fades are staggered 0.2 seconds apart after a 2 second delay, but the collider is
        // enabled at once, so a press can land mid fade.
        transform.GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 2f).SetDelay(2);
        transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 2f).SetDelay(2.2f);
        transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 2f).SetDelay(2.4f);
        Ready = true;
        GetComponent<BoxCollider2D>().enabled = true;
    }
    void OnMouseUp()
    {
        if (Ready)
        {
            // Alpha is reset to 1 first so the 0.5 second fade-out starts from full opacity rather
            // than the pressed 0.5.
            transform.GetChild(0).GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1);
            transform.GetChild(1).GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1);
            transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1);

            popupBg.GetComponent<SpriteRenderer>().DOColor(new Color(bg_color.r, bg_color.g, bg_color.b, 0.7f), 0.5f);

            // Kill removes any tweens still targeting each material so they cannot fight the
            // fade-out below.
            DOTween.Kill(transform.GetChild(0).GetComponent<SpriteRenderer>().material);
            DOTween.Kill(transform.GetChild(1).GetComponent<SpriteRenderer>().material);
            DOTween.Kill(transform.GetChild(2).GetComponent<SpriteRenderer>().material);
            transform.GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.5f);
            transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.5f);
            transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.5f);
            GameObject.Find("FirstWords").GetComponent<FirstWord>().StartShow();
            // Disabling the collider makes this a one-shot button; Ready stays true but no further
            // mouse events arrive.
            GetComponent<BoxCollider2D>().enabled = false;
        }

    }
    void OnMouseDown()
    {
        if (Ready)
        {
            // Stops a running fade-in so it does not overwrite the half-transparent pressed look
            // on later frames.
            DOTween.Kill(transform.GetChild(0).GetComponent<SpriteRenderer>().material);
            DOTween.Kill(transform.GetChild(1).GetComponent<SpriteRenderer>().material);
            DOTween.Kill(transform.GetChild(2).GetComponent<SpriteRenderer>().material);
            transform.GetChild(0).GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
            transform.GetChild(1).GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
            transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
        }
    }
}
