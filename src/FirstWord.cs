/*
 * Plays a timed intro of text sprites under this object. Start binds each field to a child by its
 * fixed position, fades every sprite to transparent (including the four loader dots) and disables
 * the Okay collider. StartShow begins a chain in which each step fades and slides sprites, then
 * starts a tween of this object's X to 0 whose OnComplete calls the next step, so that tween's
 * duration sets when the next step runs. The chain runs loader, Hello, Where, What, Ishould, Well,
 * Anyways, then ShowOkay shows Okay and enables its collider. Start must have run before
 * StartShow, or the fields are null.
 */
using UnityEngine;
using DG.Tweening;
public class FirstWord : MonoBehaviour
{
    GameObject What;
    GameObject Where;
    GameObject Anyways;
    GameObject Evolve;
    GameObject Well;
    GameObject Hello;
    GameObject Loader;
    GameObject Ishould;
    GameObject Okay;
    GameObject Error;
    GameObject Instructions;
    GameObject SeemsDig;
    // Start is called before the first frame update
    void Start()
    {
        // Child order in the hierarchy must match these indices; reordering children in the scene
        // changes which sprite each step animates.
        Loader = transform.GetChild(0).gameObject;
        Hello = transform.GetChild(1).gameObject;
        Where = transform.GetChild(2).gameObject;
        What = transform.GetChild(3).gameObject;
        Ishould = transform.GetChild(4).gameObject;
        Well = transform.GetChild(5).gameObject;
        Anyways = transform.GetChild(6).gameObject;
        Evolve = transform.GetChild(7).gameObject;
        Okay = transform.GetChild(8).gameObject;
        Error = transform.GetChild(9).gameObject;
        Instructions = transform.GetChild(10).gameObject;
        SeemsDig = transform.GetChild(11).gameObject;
        // A 0.01 second tween to alpha 0 hides each sprite almost at once; the white RGB keeps the
        // tint neutral when the sprite later fades back to alpha 1.
        Loader.transform.GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        Loader.transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        Loader.transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        Loader.transform.GetChild(3).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        Hello.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        Where.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        What.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        Ishould.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        Well.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        Anyways.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        Evolve.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        Okay.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        Error.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        Instructions.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        SeemsDig.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 0.01f);
        // Okay stays unclickable until ShowOkay enables this again, the only place in this class
        // that does so.
        Okay.GetComponent<BoxCollider2D>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void StartShow()
    {
        ShowLoader();
    }
    public void HideLoader()
    {
        // Called from ShowWell, so the dots start vanishing 3.5 seconds into that step and are
        // gone at 3.6 seconds, the moment the Error sprite starts fading in.
        Loader.transform.GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1f, 1f, 0), 0.1f).SetDelay(3.5f);
        Loader.transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1f, 1f, 0), 0.1f).SetDelay(3.5f);
        Loader.transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1f, 1f, 0), 0.1f).SetDelay(3.5f);
        Loader.transform.GetChild(3).GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1f, 1f, 0), 0.1f).SetDelay(3.5f);
    }
    public void ShowLoader()
    {
        // Delays of 1, 1.5, 2 and 2.5 seconds with 0.8 second fades make the dots appear one by
        // one; the last is fully visible at 3.3 seconds, before ShowHello at 5.
        Loader.transform.GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1f, 1f, 1f), 0.8f).SetDelay(1f);
        Loader.transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1f, 1f, 1f), 0.8f).SetDelay(1.5f);
        Loader.transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1f, 1f, 1f), 0.8f).SetDelay(2f);
        Loader.transform.GetChild(3).GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1f, 1f, 1f), 0.8f).SetDelay(2.5f);
        // The X tween acts as a 5 second timer for ShowHello; if this object already sits at x 0
        // it does not visibly move.
        transform.DOMoveX(0f, 5f).OnComplete(ShowHello);
    }
    public void ShowHello()
    {
        Hello.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 0.4f);
        Hello.transform.DOLocalMoveY(0.2f, 0.4f);
        transform.DOMoveX(0f, 2f).OnComplete(ShowWhere);
    }
    void ShowWhere()
    {
        // Hello drifts from 0.2 to 0.4 while fading out over 1.5 seconds, overlapping Where fading
        // in over 1 second.
        Hello.transform.DOLocalMoveY(0.4f, 1.5f);
        Hello.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 1.5f);
        Where.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 1f);
        Where.transform.DOLocalMoveY(0.2f, 1f);
        transform.DOMoveX(0f, 2f).OnComplete(ShowWhat);
    }
    public void ShowWhat()
    {
        What.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 0.4f);
        // Hello is already transparent by now, since ShowWhere faded it over 1.5 of its 2 seconds;
        // Where is pushed up to make room for What.
        Hello.transform.DOLocalMoveY(0.6f, 1f);
        Where.transform.DOLocalMoveY(0.3f, 1f);
        What.transform.DOLocalMoveY(0.2f, 1f);
        transform.DOMoveX(0f, 4f).OnComplete(ShowIshould);
    }
    public void ShowIshould()
    {
        Where.transform.DOLocalMoveY(0.6f, 1.5f);
        What.transform.DOLocalMoveY(0.5f, 1.5f);
        Where.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 1.5f);
        What.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 1.5f);

        // The 1 second delay lets Where and What mostly finish their 1.5 second fade before
        // Ishould appears; Instructions follows at 3 seconds and ShowWell at 6.
        Ishould.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 0.4f).SetDelay(1f);
        Ishould.transform.DOLocalMoveY(0.3f, 1f).SetDelay(1f);
        Instructions.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 0.4f).SetDelay(3f);
        Instructions.transform.DOLocalMoveY(0f, 1f).SetDelay(3f);

        transform.DOMoveX(0f, 6f).OnComplete(ShowWell);

    }
    void ShowWell()
    {
        Ishould.transform.DOLocalMoveY(0.5f, 1.5f);
        Ishould.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 1.5f);
        Instructions.transform.DOLocalMoveY(0.2f, 1.5f);
        Instructions.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 1.5f);
        // Within this step's 6.3 second window, old lines fade by 1.5 s, the loader hides at 3.5
        // s, Error bounces in from 3.6 s, and Well pops in at 4.7 s.
        Well.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 0.2f).SetDelay(4.7f);
        Well.transform.DOLocalMoveY(0.4f, 0.2f).SetDelay(4.7f);

        HideLoader();

        Error.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 0.6f).SetEase(Ease.InBounce).SetDelay(3.6f);
        transform.DOMoveX(0f, 6.3f).OnComplete(ShowAnyways);
    }

    void ShowAnyways()
    {
        Well.transform.DOLocalMoveY(0.5f, 1f);
        Well.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 1f);
        Anyways.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 0.4f).SetDelay(2f);
        Anyways.transform.DOLocalMoveY(0.5f, 1f).SetDelay(2f);

        SeemsDig.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 0.3f).SetDelay(3f);
        SeemsDig.transform.DOLocalMoveY(0.3f, 1f).SetDelay(3f);

        Evolve.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 0.4f).SetDelay(6f);
        Evolve.transform.DOLocalMoveY(0f, 1f).SetDelay(6f);

        // Error, shown in ShowWell, fades out between 1 and 2 seconds, before Anyways appears at
        // 2, SeemsDig at 3 and Evolve at 6; ShowOkay follows at 9.
        Error.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0), 1f).SetDelay(1f);

        transform.DOMoveX(0f, 9f).OnComplete(ShowOkay);
    }
    public void ShowOkay()
    {
        Okay.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1), 0.4f);
        // Last step; nothing further is chained.
        Okay.GetComponent<BoxCollider2D>().enabled = true;
    }
}
