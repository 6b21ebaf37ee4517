/*
 * Runs one spin of the roulette wheel display. StartWheelRotation starts the wheel animation and a
 * fast cycle through the top wheel sprites, then stops the sprite cycle after 8 seconds. When the
 * FunRouletteGameScript view is named Web, the animation coroutine locks the rules button and
 * switches to the animator-driven wheel. After 4 seconds it turns both wheel parents to one shared
 * random angle and resets the ball holder. OnEnable publishes the instance as Wheel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Wheelrotate : MonoBehaviour {
    public Animation InnerWhhelAnim;
    public Animation OuterWheelAnim;

    public Animator Innerwheelanim;
    public Animator OuterWheelanim;

    public GameObject InnerWheelParent, OuterWheelParent;

    public static Wheelrotate Wheel = null;

    public Sprite[] TopWheelSprites;
    public Image TopWheelImage;

    public GameObject SetBallPos;

    private int TopWheelImageNumb;
    private void OnEnable()
    {
        Wheel = this;
    }
    // Use this for initialization
    void Start () {
	
	}
    public void StartWheelRotation()
    {
        // The coroutines are started by name so that stopwheel can stop RotateTopWheel with the
        // matching string.
        StartCoroutine("PlayWheelAnimation");

        TopWheelImageNumb = TopWheelSprites.Length-1;
        StartCoroutine("RotateTopWheel");
        // Invoke calls stopwheel by name after 8 seconds, which ends only the sprite cycle.
        Invoke("stopwheel", 8f);
    }

    void stopwheel()
    {
        StopCoroutine("RotateTopWheel");
    }
    public IEnumerator RotateTopWheel()
    {
        while (true)
        {
            // Counts down with wrap-around: with 10 sprites the first frame shows index 8, then 7
            // down to 0, then 9 again, at one step every 0.02 s.
            TopWheelImageNumb--;
            if (TopWheelImageNumb < 0)
            {
                TopWheelImageNumb = TopWheelSprites.Length-1;
            }
            TopWheelImage.sprite = TopWheelSprites[TopWheelImageNumb];
            yield return new WaitForSeconds(0.02f);
        }
    }

    public IEnumerator PlayWheelAnimation()
    {
        InnerWhhelAnim.Play();
        OuterWheelAnim.Play();
        if (FunRouletteGameScript.fun.View.name == "Web")
        {
            FunRouletteGameScript.fun.GameRules.interactable = false;
            FunRouletteGameScript.fun.wheelscript.enabled = false;


            FunRouletteGameScript.fun.wheelobjectone.SetActive(false);
            FunRouletteGameScript.fun.wheelobjecttwo.SetActive(true);
            FunRouletteGameScript.fun.wheelobjectthree.SetActive(false);
            FunRouletteGameScript.fun.wheelobjectfour.SetActive(false);

            Innerwheelanim.enabled = true;
            OuterWheelanim.enabled = true;
        }
        yield return new WaitForSeconds(4f);        
         ChangetheAngle();
        yield return null;
    }

    public void SetBallPoss()
    {
        SetBallPos.transform.localEulerAngles = new Vector3(0f, 0f, 5f);
    }
    public void ChangetheAngle()
    {
        // The int overload of Random.Range excludes its maximum, so the angle is a whole number
        // from 0 to 359.
        float y = UnityEngine.Random.Range(0, 360);

        InnerWheelParent.transform.localEulerAngles = new Vector3(
            InnerWheelParent.transform.localEulerAngles.x,
            InnerWheelParent.transform.localEulerAngles.y,
            y);

        OuterWheelParent.transform.localEulerAngles = new Vector3(
            OuterWheelParent.transform.localEulerAngles.x,
            OuterWheelParent.transform.localEulerAngles.y,
            y);

        SetBallPos.transform.localEulerAngles = new Vector3(0f, 0f, 5f);

    }
}
