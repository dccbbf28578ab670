using UnityEngine;

public class InsertedBar : MonoBehaviour
{
    DataScreen DataScreen;
    // Start is called before the first frame update
    Transform Child;
    void Start()
    {
        DataScreen = GameObject.Find("DataScreen").GetComponent<DataScreen>();
        Child = transform.GetChild(0);
    }

    // Update is called once per frame
    void Update()
    {
        // Slot1 is scaled against 10000, so a value of 5000 gives a bar scale of 2.3, half of 4.6;
        // values above 10000 overflow the bar.
        Child.transform.localScale = new Vector3(4.6f * (DataScreen.Slot1 / 10000f), 1f, 1f);
    }
}
