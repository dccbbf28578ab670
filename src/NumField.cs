/*
 * Floating number of up to seven digit sprites on children 0 to 6: ShowNumber picks the sprites
 * and nudges the object sideways by the digit count, and Update fades all seven in and out once.
 */
using UnityEngine;

public class NumField : MonoBehaviour
{
    public Sprite Num0;
    public Sprite Num1;
    public Sprite Num2;
    public Sprite Num3;
    public Sprite Num4;
    public Sprite Num5;
    public Sprite Num6;
    public Sprite Num7;
    public Sprite Num8;
    public Sprite Num9;
    public Sprite NumNull;
    int totalRazryads;
    float prograess;
    // Use this for initialization
    void Start()
    {
        // Pitch lands between 0.8 and 1.0.
        GetComponent<AudioSource>().pitch = 0.9f + Random.Range(-0.1f, 0.1f);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Progress grows per frame, not per second: alpha climbs to 0.9 over about 34 frames,
        // falls back over the next 34, and stays 0 once progress passes 2.
        prograess += 0.03f;
        float Alpha1 = 0;
        if (prograess <= 1)
        {
            Alpha1 = prograess * 0.9f;
        }
        if (prograess > 1 && prograess <= 2)
        {
            Alpha1 = (2 - prograess) * 0.9f;
        }
        Color tempcolor = transform.GetChild(0).GetComponent<SpriteRenderer>().material.color;
        // Only alpha changes; the colour channels come from child 0 and are copied to all seven
        // children.
        Color Alpha = new Color(tempcolor.r, transform.GetChild(0).GetComponent<SpriteRenderer>().material.color.g, transform.GetChild(0).GetComponent<SpriteRenderer>().material.color.b, Alpha1);
        transform.GetChild(0).GetComponent<SpriteRenderer>().material.color = Alpha;
        transform.GetChild(1).GetComponent<SpriteRenderer>().material.color = Alpha;
        transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = Alpha;
        transform.GetChild(3).GetComponent<SpriteRenderer>().material.color = Alpha;
        transform.GetChild(4).GetComponent<SpriteRenderer>().material.color = Alpha;
        transform.GetChild(5).GetComponent<SpriteRenderer>().material.color = Alpha;
        transform.GetChild(6).GetComponent<SpriteRenderer>().material.color = Alpha;
    }
    /// <summary>
    /// Works for 0 to 9,999,999; slot i holds the 10^i digit and NumNull (code 10) fills leading
    /// zeros.
    /// </summary>
    public void ShowNumber(int NumberToShow)
    {
        int[] ArrayOfSprites = new int[7];
        Sprite[] Nums = new Sprite[11] { Num0, Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9, NumNull };
        totalRazryads = 7;
        for (int i = 6; i >= 0; i--)
        {
            ArrayOfSprites[i] = NumberToShow / Mathf.FloorToInt(Mathf.Pow(10, i));
            NumberToShow -= ArrayOfSprites[i] * Mathf.FloorToInt(Mathf.Pow(10, i));
            if (ArrayOfSprites[i] == 0)
            {
                ArrayOfSprites[i] = 10;
                for (int j = i + 1; j <= 6; j++)
                {
                    if (ArrayOfSprites[j] != 0 && ArrayOfSprites[j] != 10)
                    {
                        ArrayOfSprites[i] = 0;
                    }
                }
                // Example: 350 blanks slots 6 to 3 and keeps 3, 5, 0, leaving totalRazryads 3. An
                // input of 0 blanks every slot, giving 0.
                if (ArrayOfSprites[i] == 10) totalRazryads--;
            }
        }
        // The shift is relative to the current position, so each call moves the object again; for
        // 350 it moves left by 0.4 - 3/70, about 0.357.
        transform.position = new Vector3(transform.position.x - (0.4f - (float)totalRazryads /70), transform.position.y, transform.position.z);
        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Nums[ArrayOfSprites[0]];
        transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = Nums[ArrayOfSprites[1]];
        transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = Nums[ArrayOfSprites[2]];
        transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = Nums[ArrayOfSprites[3]];
        transform.GetChild(4).GetComponent<SpriteRenderer>().sprite = Nums[ArrayOfSprites[4]];
        transform.GetChild(5).GetComponent<SpriteRenderer>().sprite = Nums[ArrayOfSprites[5]];
        transform.GetChild(6).GetComponent<SpriteRenderer>().sprite = Nums[ArrayOfSprites[6]];
    }
}
