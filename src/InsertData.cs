/*
 * Button that dims on press and, on release, restores its look, sets DataCenter's State to
 * "DataOptions", slides its parent panel left and moves the DataOptions panel to the middle.
 */
using UnityEngine;

public class InsertData : MonoBehaviour
{
    GameObject DataOptions;
    GameObject DataCenter;
    // Start is called before the first frame update
    void Start()
    {
        DataOptions = GameObject.Find("DataOptions");
        // This parent panel is the one slid away on release.
        DataCenter = transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
    }
    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1);
        GameObject.Find("DataCenter").GetComponent<DataCenter>().State = "DataOptions";
        DataCenter.GetComponent<UIpositions>().goLeft();
        DataOptions.GetComponent<UIpositions>().goMid();
    }
}
