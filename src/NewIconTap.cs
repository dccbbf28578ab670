/*
 * Upgrade icon in a list: once a second it dims itself when the upgrade at Index in CurrentStats
 * is zero, and a tap while the DigStation is in its list state opens that upgrade's detail screen
 * and slides the list away.
 */
using UnityEngine;
using DG.Tweening;

public class NewIconTap : MonoBehaviour
{
    public int Index;
    GameObject Details;
    GameObject Upgrades;
    GoldenNumbers CurrentStats;
    float Alpha1;
    float DeltaTimer;
	// Use this for initialization
	void Start ()
    {
        Details = GameObject.Find("DigDetail");
        Upgrades = transform.parent.gameObject;
        CurrentStats = GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Time accumulates until a full second has passed, so owned status is polled each second
        // rather than every frame.
        DeltaTimer += Time.deltaTime;
        if (DeltaTimer >= 1)
        {
            Refresh();
            DeltaTimer = 0;
        }        
	}
    public void Refresh()
    {
        if (CurrentStats.ArrayOfUpgrades[Index] == 0)
        {
            Alpha1 = 0.4f;
            GetComponent<SpriteRenderer>().material.color = new Color(1f, 0.8f, 0.3f, Alpha1);
        }
        else
        {
            Alpha1 = 1;
            GetComponent<SpriteRenderer>().material.color = new Color(1f, 0.8f, 0.3f, Alpha1);
        }
    }
    void OnMouseDown()
    {
        GetComponent<AudioSource>().Play();
        // Halves the alpha as press feedback; Alpha1 is 0 until the first Refresh.
        GetComponent<SpriteRenderer>().material.color = new Color(GetComponent<SpriteRenderer>().material.color.r, GetComponent<SpriteRenderer>().material.color.g, GetComponent<SpriteRenderer>().material.color.b, Alpha1*0.5f);
    }    
    void OnMouseUp()
    {
        // Taps in any other state leave the halved alpha until the next Refresh restores it.
        if (GameObject.Find("DigStation").GetComponent<UpgradeBtn>().State == "UpgradesList")
        {
            GetComponent<SpriteRenderer>().material.color = new Color(GetComponent<SpriteRenderer>().material.color.r, GetComponent<SpriteRenderer>().material.color.g, GetComponent<SpriteRenderer>().material.color.b, Alpha1);
            // State changes before the panels move, so icon taps are ignored while the details are
            // open.
            GameObject.Find("DigStation").GetComponent<UpgradeBtn>().State = "Details";
            Details.GetComponent<DetailedUpgradeScript>().FormScreen(Index);
            Upgrades.GetComponent<UIpositions>().goLeft();
            Details.GetComponent<UIpositions>().goMid();            
        }
    }
}
