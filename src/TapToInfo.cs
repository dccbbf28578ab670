/*
 * Counts releases down from TapsLeft and shows the count on the first child's number display. The
 * release that brings it to 0 gives DataScreen's Slot1 and tempSlot1 the value 10000, rebuilds
 * that screen and slides it into view.
 */
using UnityEngine;
using DG.Tweening;

public class TapToInfo : MonoBehaviour {

    DataCenter DataCenter;
    DataScreen DataScreen;

    public int TapsLeft = 300;

	void Start () {
        DataCenter = GameObject.Find("DataCenter").GetComponent<DataCenter>();
        DataScreen = GameObject.Find("DataScreen").GetComponent<DataScreen>();
	}


	void Update () {
	    
	}

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);

        TapsLeft--;

        // The counter is reset to 300 before the display update below, so the display shows 300
        // rather than 0.
        if (TapsLeft == 0)
        {
            DataScreen.tempSlot1 = 10000f;
            DataScreen.Slot1 = 10000f;
            DataScreen.FormScreen();

            DataCenter.State = "DataCenter";
            DataCenter.Details_list.GetComponent<UIpositions>().goRight();
            DataCenter.DataScreen.GetComponent<UIpositions>().goMid();
            DataCenter.DataOptions.GetComponent<UIpositions>().goRight();
            TapsLeft = 300;

        }
        transform.GetChild(0).GetComponent<NumContainerController>().Value = TapsLeft;

        transform.GetChild(0).GetComponent<NumContainerController>().RenderNums();
    }

}
