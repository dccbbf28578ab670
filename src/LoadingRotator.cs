using UnityEngine;
using DG.Tweening;
using UnityEngine.Advertisements;

public class LoadingRotator : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Starts after 4.9 s and turns to -60 degrees over 0.7 s.
        transform.DOLocalRotate(new Vector3(0, 0, -60), 0.7f).SetDelay(4.9f).SetEase(Ease.InOutCubic);        
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
