using UnityEngine;

/// <summary>
/// The data centre's main panel: keeps the data slots and shows slot 1 on its number display,
/// child 0. InsertedBar draws the bar from Slot1 itself.
/// </summary>
public class DataScreen : MonoBehaviour
{
    public float Slot1, tempSlot1;

    public void FormScreen()
    {
        NumContainerController Nums = transform.GetChild(0).GetComponent<NumContainerController>();
        Nums.Value = Slot1;
        Nums.RenderNums();
    }
}
