/*
 * Shows the last results as colored labels and keeps a 0/1 flag, ColorTag, that flips every half
 * second. Start publishes the instance through the static field and starts the endless flag
 * coroutine. DisplayTenNumbers is called from outside and reads GameModel.LastTenNumbers each time
 * it runs, so the labels change only when it is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManageAndShow10Digits : MonoBehaviour
{
    //final 10 numbers
    public Text[] LastTenNumbers;
    public Image[] NumberBG;
    /// <summary>
    /// Set in Start, so callers can reach the active display through this static only after Start
    /// has run.
    /// </summary>
    public static ManageAndShow10Digits digits;
    private float ElapsedTime;
    private Color StartColor;
    private int ColorTag;

    // Use this for initialization
    void Start()
    {
        digits = this;
        StartCoroutine(StartLastNumberBlink());
    }
    IEnumerator StartLastNumberBlink()
    {
        // The first background's color is read once, before the loop begins.
        StartColor = NumberBG[0].color;
        // The loop runs as long as the object stays active. ElapsedTime grows by the fixed step
        // each frame, and once past 0.5 it resets and ColorTag flips. With a 0.02 step the flag
        // flips about every 26 frames.
        while (true)
        {
            if (ElapsedTime > 0.5f)
            {
                ElapsedTime = 0;

                if (ColorTag == 0)
                {
                    ColorTag = 1;
                }
                else
                {
                    ColorTag = 0;
                }
            }
            ElapsedTime += Time.fixedDeltaTime;
            yield return null;
        }
    }
    void OnEnable()
    {
        Debug.Log("display last 10 data");
        for (int i = 0; i < NumberBG.Length; i++)
        {
            // Each entry is replaced with the Image found on that entry's own GameObject, so every
            // slot must point at an object that carries an Image.
            NumberBG[i] = NumberBG[i].GetComponent<Image>();
        }
    }
    void OnDisable() { }
    public void DisplayTenNumbers()
    {
        Debug.Log("in methode DisplayTenNumbers ");
        int[] numbers = GameModel.LastTenNumbers;
        // An empty array leaves the labels as they were. Otherwise LastTenNumbers needs at least
        // as many labels as there are numbers, since both arrays share index x.
        if (numbers.Length != 0)
        {
            for (int x = numbers.Length - 1; x >= 0; x--)
            {
                LastTenNumbers[x].text = numbers[x].ToString();
                // Zero gets green text, values in the listed set get red, and any other value gets
                // yellow. Green and red labels move to x 0.32 and yellow ones to -0.083, keeping
                // their y and z.
                if (numbers[x] == 0)
                {
                    LastTenNumbers[x].color = Color.green;
                    LastTenNumbers[x].gameObject.transform.localPosition = new Vector3(0.32f, LastTenNumbers[x].gameObject.transform.localPosition.y, LastTenNumbers[x].gameObject.transform.localPosition.z);
                }
                else if (numbers[x] == 1 || numbers[x] == 3 || numbers[x] == 5 || numbers[x] == 7 || numbers[x] == 9 || numbers[x] == 12 || numbers[x] == 14 || numbers[x] == 16 || numbers[x] == 18 || numbers[x] == 19 || numbers[x] == 21 || numbers[x] == 23 || numbers[x] == 25 || numbers[x] == 27 || numbers[x] == 30 || numbers[x] == 32 || numbers[x] == 34 || numbers[x] == 36)
                {
                    LastTenNumbers[x].color = Color.red;
                    LastTenNumbers[x].gameObject.transform.localPosition = new Vector3(0.32f, LastTenNumbers[x].gameObject.transform.localPosition.y, LastTenNumbers[x].gameObject.transform.localPosition.z);
                }
                else
                {
                    LastTenNumbers[x].color = Color.yellow;
                    LastTenNumbers[x].gameObject.transform.localPosition = new Vector3(-0.083f, LastTenNumbers[x].gameObject.transform.localPosition.y, LastTenNumbers[x].gameObject.transform.localPosition.z);
                }
            }
        }
    }

}
