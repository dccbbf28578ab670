/*
 * Makes a group of sprites flash twice. Each renderer's material color fades to alpha 0.3 and back
 * to opaque with DOTween, taking 0.09 seconds per fade. blink and blinkBack call each other
 * through the OnComplete callback of one tween per pass. The shared counter field stops this loop
 * after the second dim. The type field picks which child renderers take part, so the object's
 * child layout must match the chosen type, and types outside 1 to 4 animate nothing.
 */
using DG.Tweening;
using UnityEngine;

public class bomjBlink : MonoBehaviour
{
  /// <summary>
  /// Counts finished dim passes within one flash. blinkBack raises it and resets it to 0 when the
  /// flash ends, so the next blink starts a fresh two-pass cycle.
  /// </summary>
  private int counter;
  /// <summary>
  /// Selects the renderer layout: 1 and 2 use the first twelve children of child 0, 3 uses direct
  /// children 0 to 3, and 4 uses direct children 1 and 2.
  /// </summary>
  public int type;

  private void Start()
  {
  }

  /// <summary>
  /// Starts one dim pass. Only one tween per layout carries the OnComplete hook, so blinkBack runs
  /// once per pass rather than once per renderer. All tweens share the 0.09 second duration, so
  /// they finish together.
  /// </summary>
  public void blink()
  {
    if (type == 3)
    {
      transform.GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f).OnComplete(blinkBack);
      transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
      transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
      transform.GetChild(3).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
    }
    if (type == 4)
    {
      transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f).OnComplete(blinkBack);
      transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
    }
    // Types 3 and 4 leave here after their own branches. Types 1 and 2 fall through to the
    // grandchild set below, which needs child 0 to have at least twelve children.
    if (type != 1 && type != 2)
      return;
    transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f).OnComplete(blinkBack);
    transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
    transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
    transform.GetChild(0).GetChild(3).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
    transform.GetChild(0).GetChild(4).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
    transform.GetChild(0).GetChild(5).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
    transform.GetChild(0).GetChild(6).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
    transform.GetChild(0).GetChild(7).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
    transform.GetChild(0).GetChild(8).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
    transform.GetChild(0).GetChild(9).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
    transform.GetChild(0).GetChild(10).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
    transform.GetChild(0).GetChild(11).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0.3f), 0.09f);
  }

  /// <summary>
  /// Ends a dim pass by fading back to opaque. Trace: blink dims, counter becomes 1, and the
  /// fade-up chains into blink again. That pass dims, counter becomes 2, and this time the fade-up
  /// has no callback. The object therefore dims twice and ends fully opaque.
  /// </summary>
  public void blinkBack()
  {
    ++counter;
    if (counter < 2)
    {
      if (type == 1 || type == 2)
      {
        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f).OnComplete(blink);
        transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(3).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(4).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(5).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(6).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(7).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(8).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(9).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(10).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(11).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
      }
      if (type == 3)
      {
        transform.GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f).OnComplete(blink);
        transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(3).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
      }
      // For type 4 the hook sits on child 2 rather than child 1, which works either way because
      // both tweens take the same time.
      if (type != 4)
        return;
      transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f).OnComplete(blink);
      transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
    }
    else
    {
      // Final pass: the same opaque fades as above but with no OnComplete, which breaks the blink
      // and blinkBack cycle.
      if (type == 1 || type == 2)
      {
        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(3).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(4).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(5).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(6).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(7).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(8).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(9).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(10).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(0).GetChild(11).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
      }
      if (type == 3)
      {
        transform.GetChild(0).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(3).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
      }
      if (type == 4)
      {
        transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
        transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.09f);
      }
      // Resets the count so a later blink gets two dims again. Without this reset, counter would
      // stay at 2 or more and every later flash would dim only once.
      counter = 0;
    }
  }
}
