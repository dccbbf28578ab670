/*
 * Draws the float Value with twelve digit sprites under the first child, splitting it into a
 * millions part for slots 6 to 11 and a remainder below a million for slots 0 to 5, blanking
 * leading zeros and optionally shifting the row to centre what is shown. Start caches the children
 * and allocates the digit array, so RenderNums works only after it; with Render set, Update
 * redraws every frame.
 */
using UnityEngine;

public class NumContainerController : MonoBehaviour {

    public float Value;
    int DigRazryad0, DigRazryad1, DigRazryad2, DigRazryad3, DigRazryad4, DigRazryad5, DigRazryad6, DigRazryad7, DigRazryad8, DigRazryad9;
    GameObject Digit0, Digit1, Digit2, Digit3, Digit4, Digit5, Digit6, Digit7, Digit8, Digit9, Digit10, Digit11;
    Transform numsContainer;
    public bool NotSort;
    // Use this for initialization
    void Start () {
        numsContainer = transform.GetChild(0);
        Digit0 = numsContainer.GetChild(0).gameObject;
        Digit1 = numsContainer.GetChild(1).gameObject;
        Digit2 = numsContainer.GetChild(2).gameObject;
        Digit3 = numsContainer.GetChild(3).gameObject;
        Digit4 = numsContainer.GetChild(4).gameObject;
        Digit5 = numsContainer.GetChild(5).gameObject;
        Digit6 = numsContainer.GetChild(6).gameObject;
        Digit7 = numsContainer.GetChild(7).gameObject;
        Digit8 = numsContainer.GetChild(8).gameObject;
        Digit9 = numsContainer.GetChild(9).gameObject;
        Digit10 = numsContainer.GetChild(10).gameObject;
        Digit11 = numsContainer.GetChild(11).gameObject;
        ArrayOfDigRazryadz = new int[12];
        RenderNums();
    }
    /// <summary>
    /// Indexed by digit code: 0 to 9 are digits and 10 is the blank used for leading zeros, so at
    /// least eleven sprites are needed.
    /// </summary>
    public Sprite[] ArrayOfDigNumSprites;
    int[] ArrayOfDigRazryadz;

    public bool Render;
    /// <summary>
    /// Each slot holds the digit for 10 to the power of its position within its half; Razr and
    /// Razr2 end as the highest shown position in each half, dropping by one per blanked slot.
    /// </summary>
    public void RenderNums()
    {
        int Razr = 5;
        int Razr2 = 5;

        // Example: 1234567 gives 1 for the millions and 234567 below. A slot holds one digit only
        // while Value is under 10^12.
        int FirstHalf = Mathf.FloorToInt(Value / 1000000);
        int FirstHalfFull = Mathf.FloorToInt(Value - FirstHalf * 1000000f);
        int SecondHalf = FirstHalfFull;
        if (SecondHalf <= 0)
        {
            SecondHalf = 0;
        }
        for (int A = Razr; A >= 0; A--)
        {
            ArrayOfDigRazryadz[A + 6] = Mathf.FloorToInt(FirstHalf / Mathf.FloorToInt(Mathf.Pow(10, A)));
            if (FirstHalf >= ArrayOfDigRazryadz[A + 6] * Mathf.FloorToInt(Mathf.Pow(10, A)))
            {
                FirstHalf -= ArrayOfDigRazryadz[A + 6] * Mathf.FloorToInt(Mathf.Pow(10, A));
            }
            // A zero becomes blank unless a higher slot in this half already holds a real digit.
            if (ArrayOfDigRazryadz[A + 6] == 0)
            {
                ArrayOfDigRazryadz[A + 6] = 10;
                for (int B = A + 1; B <= Razr; B++)
                {
                    if (ArrayOfDigRazryadz[B + 6] != 0 && ArrayOfDigRazryadz[B + 6] != 10)
                    {
                        ArrayOfDigRazryadz[A + 6] = 0;
                    }
                }
                if (ArrayOfDigRazryadz[A + 6] == 10)
                {
                    Razr--;
                }
            }
        }

        for (int A = Razr2; A >= 0; A--)
        {
            ArrayOfDigRazryadz[A] = Mathf.FloorToInt(SecondHalf / Mathf.FloorToInt(Mathf.Pow(10, A)));
            if (SecondHalf >= ArrayOfDigRazryadz[A] * Mathf.FloorToInt(Mathf.Pow(10, A)))
            {
                SecondHalf -= ArrayOfDigRazryadz[A] * Mathf.FloorToInt(Mathf.Pow(10, A));
            }
            // Lower-half zeros are blanked only when the whole upper half was blank (Razr is -1);
            // slot 0 is never blanked, so 0 shows as a single 0.
            if (ArrayOfDigRazryadz[A] == 0 && Razr == -1)
            {
                ArrayOfDigRazryadz[A] = 10;
                if (A == 0)
                {
                    ArrayOfDigRazryadz[A] = 0;
                }
                for (int B = A + 1; B <= Razr2; B++)
                {
                    if (ArrayOfDigRazryadz[B] != 0 && ArrayOfDigRazryadz[B] != 10)
                    {
                        ArrayOfDigRazryadz[A] = 0;
                    }
                }
                if (ArrayOfDigRazryadz[A] == 10)
                {
                    Razr2--;
                }
            }
        }

        if (!NotSort)
        {
            // Razr plus Razr2 equals the shown digit count minus two: 4500 gives Razr -1 and Razr2
            // 3, so a 0.06 offset; 1234567 gives 0 and 5, so 0.15.
            numsContainer.localPosition = new Vector3(0.03f * (Razr + Razr2), 0f, 0f);
        }
        Digit0.GetComponent<SpriteRenderer>().sprite = ArrayOfDigNumSprites[ArrayOfDigRazryadz[0]];
        Digit1.GetComponent<SpriteRenderer>().sprite = ArrayOfDigNumSprites[ArrayOfDigRazryadz[1]];
        Digit2.GetComponent<SpriteRenderer>().sprite = ArrayOfDigNumSprites[ArrayOfDigRazryadz[2]];
        Digit3.GetComponent<SpriteRenderer>().sprite = ArrayOfDigNumSprites[ArrayOfDigRazryadz[3]];
        Digit4.GetComponent<SpriteRenderer>().sprite = ArrayOfDigNumSprites[ArrayOfDigRazryadz[4]];
        Digit5.GetComponent<SpriteRenderer>().sprite = ArrayOfDigNumSprites[ArrayOfDigRazryadz[5]];
        Digit6.GetComponent<SpriteRenderer>().sprite = ArrayOfDigNumSprites[ArrayOfDigRazryadz[6]];
        Digit7.GetComponent<SpriteRenderer>().sprite = ArrayOfDigNumSprites[ArrayOfDigRazryadz[7]];
        Digit8.GetComponent<SpriteRenderer>().sprite = ArrayOfDigNumSprites[ArrayOfDigRazryadz[8]];
        Digit9.GetComponent<SpriteRenderer>().sprite = ArrayOfDigNumSprites[ArrayOfDigRazryadz[9]];
        Digit10.GetComponent<SpriteRenderer>().sprite = ArrayOfDigNumSprites[ArrayOfDigRazryadz[10]];
        Digit11.GetComponent<SpriteRenderer>().sprite = ArrayOfDigNumSprites[ArrayOfDigRazryadz[11]];
    }
    // Update is called once per frame
    void Update () {
        if (Render)
        {
            RenderNums();
        }
	}
}
