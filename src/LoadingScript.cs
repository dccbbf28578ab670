using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Advertisements;

public class LoadingScript : MonoBehaviour
{
    int FirstRun;
    // Use this for initialization
    void Start()
    {        
        // Scene 2 loads additively in the background. Activation stays held back, and this script
        // never releases it.
        AsyncOperation async = SceneManager.LoadSceneAsync(2, LoadSceneMode.Additive);
        async.allowSceneActivation = false;
        // A missing key reads as 0 and is lifted to 1, which means first run.
        FirstRun = Mathf.Max(PlayerPrefs.GetInt("FirstRun"), 1);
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
            SceneManager.LoadScene(2);
        }
        // The first run goes to scene 1 and stores 2, so later runs load scene 2 directly.
        if (FirstRun == 1)
        {
            PlayerPrefs.SetInt("FirstRun", 2);
            SceneManager.LoadScene(1);
        }
    }
}
