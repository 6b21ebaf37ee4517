using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Blinks the attached Image between white and red for a given time, then leaves it white.
/// </summary>
public class MobileTimerAnnim : MonoBehaviour
{
    public static MobileTimerAnnim MobileTimerAnnimContoler;


    void OnEnable()
    {
        MobileTimerAnnimContoler = this;
    }

    public void PLayTimerAnnimation(float AnnimationTime)
    {
        Debug.Log("Play annimation for time " + AnnimationTime );

        // Started by name so StopCoroutine can stop it by name; calling this again while running
        // restarts the blinking for the new time.
        StopCoroutine("StartAnnim");
        CancelInvoke("StopAnnimation");
        StartCoroutine("StartAnnim");
        Invoke("StopAnnimation", AnnimationTime);
    }

    IEnumerator StartAnnim()
    {
        while (true)
        {
            // Toggles every 0.25 s; a color other than white first becomes white.
            if (GetComponent<Image>().color == Color.white)
            {
                GetComponent<Image>().color = Color.red;
            }
            else
            {
                GetComponent<Image>().color = Color.white;
            }
            yield return new WaitForSeconds(0.25f);
        }
    }

    void StopAnnimation()
    {
        StopCoroutine("StartAnnim");
        GetComponent<Image>().color = Color.white;
    }
}
