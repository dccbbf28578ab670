using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Advertisements;

public class LoadingScript : MonoBehaviour
{
    int FirstRun;
    AsyncOperation async;
    // Use this for initialization
    void Start()
    {        
        // A missing key reads as 0 and is lifted to 1, which means first run.
        FirstRun = Mathf.Max(PlayerPrefs.GetInt("FirstRun"), 1);
        // The next scene loads in the background. Activation stays held back until FinishLoading
        // releases it.
        async = SceneManager.LoadSceneAsync(FirstRun > 1 ? 2 : 1, LoadSceneMode.Single);
        async.allowSceneActivation = false;
        // Timeline: a 4 s wait and a 1 s fade-out, then Delay adds a 1 s wait and a 1 s fade back
        // to black. FinishLoading runs at about 7 s.
        GameObject.Find("Black").gameObject.GetComponent<Renderer>().material.DOColor(new Color(0, 0, 0, 0), 1f).OnComplete(() => { Delay(); }).SetDelay(4f);        
    }

    // Update is called once per frame
    void Update()
    {

    }
    void Delay()
    {
        GameObject.Find("Black").gameObject.GetComponent<Renderer>().material.DOColor(new Color(0, 0, 0, 1), 1f).OnComplete(() => { FinishLoading();} ).SetDelay(1f);
    }
    void FinishLoading()
    {
        if (FirstRun > 1)
        {
            async.allowSceneActivation = true;
        }
        // The first run goes to scene 1 and stores 2, so later runs load scene 2 directly.
        if (FirstRun == 1)
        {
            PlayerPrefs.SetInt("FirstRun", 2);
            async.allowSceneActivation = true;
        }
    }
}
