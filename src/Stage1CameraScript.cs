using UnityEngine;

/// <summary>
/// Holds no behaviour; only the component itself is present.
/// </summary>
public class Stage1CameraScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
