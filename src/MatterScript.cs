using UnityEngine;

public class MatterScript : MonoBehaviour
{
    public Sprite Matter;
    // Use this for initialization
    void Start()
    {
        // Stops the particles on start, so play-on-awake emission does not run.
        GetComponent<ParticleSystem>().Stop(); 
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
