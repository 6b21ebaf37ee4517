/*
 * Shows a roulette result strip each time the object is enabled. The wait coroutine reads the win
 * number from FunRouletteGameScript.fun and locks its GameRules button. For a non-zero number it
 * picks one of four display slots from the colour label of the object tagged with that number,
 * writes the number and its neighbours from the number array into the slot texts, then shows the
 * third wheel object; zero shows the fourth instead. Both paths set the win text and unlock
 * GameRules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
public class wheel : MonoBehaviour
{
    /// <summary>
    /// A sequence read cyclically around the winner to fill the neighbouring slots.
    /// </summary>
    public int[] number;
    public Text[] numbertext;
    public GameObject[] ball;
    private void OnEnable()
    {
        StartCoroutine(wait());
    }
    public IEnumerator wait()
    {
        Debug.Log("number!!!!!!!!!!!!!!!" + FunRouletteGameScript.fun.winnumber);
        FunRouletteGameScript.fun.GameRules.interactable = false;
        if (FunRouletteGameScript.fun.winnumber != 0)
        {
            // Needs an object tagged with the number's text whose first child holds a Text;
            // "Black" marks black, and any other text counts as red.
            GameObject obj = GameObject.FindGameObjectWithTag(FunRouletteGameScript.fun.winnumber.ToString());
            int slot;
            if (obj.transform.GetChild(0).gameObject.GetComponent<Text>().text == "Black")
            {
                // Black lands on slot 0 or 2 and red on 1 or 3 with equal odds, so black always
                // sits on an even slot and red on an odd one.
                int randBlack = Random.Range(0, 2);
                if (randBlack == 0)
                {
                    slot = 0;
                }
                else
                {
                    slot = 2;
                }
            }
            else
            {
                int randRed = Random.Range(0, 2);
                if (randRed == 0)
                {
                    slot = 1;
                }
                else
                {
                    slot = 3;
                }
            }
            int startindex = 0;
            int endIndex = 3;
            int increment = 0;
            int decrement = 0;
            // The fill runs for each matching entry; with duplicates the last match wins.
            for (int i = 0; i < number.Length; i++)
            {
                if (FunRouletteGameScript.fun.winnumber == number[i])
                {
                    for (int j = 0; j < ball.Length; j++)
                    {
                        ball[j].SetActive(false);
                    }
                    Debug.Log("number!!!!!!!!!!!!!!!" + FunRouletteGameScript.fun.winnumber);
                    numbertext[slot].text = string.Empty + FunRouletteGameScript.fun.winnumber;
                    ball[slot].SetActive(true);
                    // Slots after the winner count up to index 3 and slots before it count down to
                    // 0; with slot 1, one slot is filled before and two after.
                    increment = endIndex - slot;
                    decrement = slot - startindex;
                    int a = i;
                    int b = i;
                    // Example: slot 2 with the winner at index 0 of N numbers writes number[1] to
                    // text 3, then number[N-1] to text 1 and number[N-2] to text 0, wrapping past
                    // both ends.
                    for (int k = slot + 1; k < slot + increment + 1; k++)
                    {
                        a++;
                        if (a > number.Length - 1)
                        {
                            a = 0;
                        }
                        numbertext[k].text = string.Empty + number[a];
                    }
                    for (int k = slot - 1; k >= 0; k--)
                    {
                        b--;
                        if (b < 0)
                        {
                            b = number.Length - 1;
                        }
                        numbertext[k].text = string.Empty + number[b];
                    }
                }
            }
            // A zero-length wait still defers the wheel object swap to a later frame.
            yield return new WaitForSeconds(0f);

            FunRouletteGameScript.fun.wheelobjectone.SetActive(false);
            FunRouletteGameScript.fun.wheelobjecttwo.SetActive(false);
            FunRouletteGameScript.fun.wheelobjectthree.SetActive(true);
            FunRouletteGameScript.fun.wheelobjectfour.SetActive(false);
            FunRouletteGameScript.fun.wintext.text = string.Empty + FunRouletteGameScript.fun.winnumber;
            FunRouletteGameScript.fun.GameRules.interactable = true;
        }
        else
        {
            yield return new WaitForSeconds(0f);

            FunRouletteGameScript.fun.wheelobjectone.SetActive(false);
            FunRouletteGameScript.fun.wheelobjecttwo.SetActive(false);
            FunRouletteGameScript.fun.wheelobjectthree.SetActive(false);
            FunRouletteGameScript.fun.wheelobjectfour.SetActive(true);
            FunRouletteGameScript.fun.wintext.text = string.Empty + FunRouletteGameScript.fun.winnumber;
            FunRouletteGameScript.fun.GameRules.interactable = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
