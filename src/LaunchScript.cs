/*
 * Chooses between a first-launch and a later-launch opening for Stage1, keeping a FirstStart flag
 * in PlayerPrefs and placing this object's parent to match.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Advertisements;

public class LaunchScript : MonoBehaviour
{
    public int FirstStart;
    GameObject Stage1, Stage2, Stage3;
    // Use this for initialization
    void Start()
    {
        Stage1 = GameObject.Find("Stage1");
        // A missing key reads as 0, which Max lifts to 1, so a fresh install takes the
        // first-launch branch, and that branch stores 2.
        FirstStart = Mathf.Max(PlayerPrefs.GetInt("FirstStart"), 1);
        if (FirstStart == 1)
        {            
            PlayerPrefs.SetInt("FirstStart", 2);
            transform.parent.localPosition = new Vector3(0f, 2f, 0f);
            transform.parent.DOMove(new Vector3(0f, 0f, 0f), 2f).SetDelay(1f);
            Stage1.GetComponent<Stage1Script>().FirstStart();
        }
        else
        {
            transform.parent.localPosition = new Vector3(0f, 0f, 0f);
            Stage1.GetComponent<Stage1Script>().NotFirstStart();
        }        
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
