/*
 * An empty component; Start and Update do nothing.
 */
using UnityEngine;

public class ReadInstructions : MonoBehaviour {

void Start () {

}
	void Update () {
    }
}
