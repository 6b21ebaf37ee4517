/*
 * Runs a one-minute round countdown shown on a Text. Update calls ClculateTime each frame, which
 * advances StartingTime by the frame time from its PlayerPrefs start value. It then hands the
 * floored second to ShowTime, which draws 59 minus that second for the CrownAndAnchor and
 * MagicalCompass games.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour 
{
    public static Timer mTimer;
    public float StartingTime;
    Text TimerText;
    public Sprite[] TimerImage;
    public bool CanTimeCalculate = true;
    private void OnEnable()
    {
        // Each enable restarts the count from the stored ServerTime value, or from 0 if none is
        // stored.
        StartingTime = PlayerPrefs.GetInt("ServerTime");
          mTimer = this;
        TimerText = gameObject.GetComponent<Text>();
    }
    public void ClculateTime()
    {
        if (CanTimeCalculate)
        {
            StartingTime += Time.deltaTime;

            // At 60 seconds the count wraps to 0. If the winning amount is above zero, it instead
            // stops at 59 and turns counting off, staying stopped until CanTimeCalculate is set
            // true again.
            if (StartingTime >= 60)
            {
                if (GameModel.mWinnigAmount > 0)
                {
                    StartingTime = 59;
                    CanTimeCalculate = false;
                }
                else {
                    StartingTime = 0;
                }
            }
        }
        try
        {
            ShowTime(Mathf.FloorToInt(StartingTime), GameModel.mSelectedGame.ToString());
        }
        catch (System.Exception e)
        {
            Debug.Log("Exception In Timer");
        }
        
    }
    /// <summary>
    /// Example: a StartingTime of 52.7 floors to 52, leaving 7, which is drawn as 00:07 or 07. At
    /// 45.2 the remainder is 14, drawn as 00:14 or 14. Any other game type draws nothing.
    /// </summary>
    private void ShowTime(int gametime, string GameType)
    {
        switch (GameType)
        {
            case "CrownAndAnchor":
                {
                    if (CanTimeCalculate)
                    {
                            if (59 - gametime < 10)
                            {
                                if (TimerText == null)
                                {
                                    TimerText = gameObject.GetComponent<Text>();
                                }
                                TimerText.text = "00:0" + (59 - gametime).ToString();
                            }
                            else
                            {
                                if (TimerText == null)
                                {
                                    TimerText = gameObject.GetComponent<Text>();
                                }
                                TimerText.text = "00:" + (59 - gametime).ToString();
                            }
                    }
                    else {
                        TimerText.text = "00:00";
                    }
                    break;
                }
            case "MagicalCompass":
                {
                    if (CanTimeCalculate)
                    {
                            if (59 - gametime < 10)
                            {
                                if (TimerText == null)
                                {
                                    TimerText = gameObject.GetComponent<Text>();
                                }
                                TimerText.text = "0" + (59 - gametime).ToString();
                            }
                            else
                            {
                                if (TimerText == null)
                                {
                                    TimerText = gameObject.GetComponent<Text>();
                                }
                                TimerText.text = string.Empty+ (59 - gametime).ToString();
                            }
                    }
                    else {
                        TimerText.text = "00";
                    }
                    Image tempImg = GetComponentInParent<Image>();
                    // TimerImage is indexed by elapsed second, so it needs entries for seconds 0
                    // to 59.
                    if (TimerImage[gametime] != null)
                    {
                        tempImg.sprite = TimerImage[gametime];
                    }
                    break;
                }
        }
    }
    void Update()
    {
        ClculateTime();
    }
}
