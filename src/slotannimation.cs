/*
 * Spins one slot reel by scrolling a ScrollRect's scrollbar in a coroutine, then stops it on the
 * sprite for this reel's digit of the winning number. Each reel is told apart by its GameObject
 * name, Slot1, Slot2 or Slot3, which picks both its digit and its slowdown speed.
 * StartSlotAnnimation resets the reel and starts the coroutine. The shared timer decides when the
 * reel switches from looping to its final slowdown, after which betting is reopened through
 * GameModel and the bet singleton.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class slotannimation : MonoBehaviour
{
    public ScrollRect myScrollRect;
    public Scrollbar newScrollBar;
    float RotationSpeed;

    /// <summary>
    /// Decremented on each full loop while spinning; AllRandomStart gives each named reel a random
    /// 5 to 7.
    /// </summary>
    int RotationTimeInSec = 5;
    /// <summary>
    /// Scrollbar advance per second: 10 while looping, then 0.8, 0.7 or 0.6 per reel during the
    /// slowdown. E.g. Slot1 needs 1 / 0.8 = 1.25 seconds to reach the end, against about 1.67 for
    /// Slot3.
    /// </summary>
    float SpeedMultiplier = 10f;
    public Sprite[] AllImages;
    public GameObject WinningNumberImg;
    bool AssignWinningImg;
    public InputField SlotNumber;

    /// <summary>
    /// Set when the slowdown begins, so the winning sprite is assigned and the scrollbar reset only
    /// once per spin.
    /// </summary>
    bool initialize;
    void OnEnable()
    {

        // Random sprites from the first six images fill every item under the scroll content, so
        // AllImages needs at least six entries.
        for (int i = 0; i < myScrollRect.transform.GetChild(0).childCount; i++)
        {
            int imegIndex = UnityEngine.Random.Range(0, 6);
            myScrollRect.transform.GetChild(0).GetChild(i).GetChild(0).GetComponent<Image>().sprite = AllImages[imegIndex];
        }

    }
    void Start()
    {
        // Shows a winning number already held in GameModel when the reel starts.
        if (GameModel.WinningNumber != null)
            GetWinningNumberOnSlot(GameModel.WinningNumber);
    }

    /// <summary>
    /// The reward message depends on whether coins are bet. The reel is reset before any rotation
    /// starts, and an unknown animation type leaves it reset but not spinning.
    /// </summary>
    public void StartSlotAnnimation(string AnnimationType)
    {
        if(GameModel.mTotalBetCoin > 0)
        {
            RewardMessage.MessageInGamePlay.CrownAndAnchorMessage("Real", "GamePlay");
        }
        else
        {
            RewardMessage.MessageInGamePlay.CrownAndAnchorMessage("Demo", "GamePlay");
        }

        ResetSlot();
        Debug.Log("Start slot");
        switch (AnnimationType)
        {
            case "AllRandomStart":
                if (this.gameObject.name == "Slot2")
                {
                    RotationTimeInSec = UnityEngine.Random.Range(5, 8);
                }

                if (this.gameObject.name == "Slot3")
                {
                    RotationTimeInSec = UnityEngine.Random.Range(5, 8);
                }
                if (this.gameObject.name == "Slot1")
                {
                    RotationTimeInSec = UnityEngine.Random.Range(5, 8);
                }
                startwheel();
                break;
            case "StopInSequeance":
                startwheel();
                break;
            case "StartAllSame":
                startwheel();
                break;
            default:
                break;
        }
    }

    void startwheel()
    {
        try
        {
            StartCoroutine("StartSlotRotation");
        }
        catch (System.Exception)
        {
            print("error in StartSlotRotation");
        }
    }
    public IEnumerator StartSlotRotation()
    {
        while (true)
        {
            // Scrollbar.value is clamped to 0..1, so the == 1 checks below match once the bar
            // reaches its end.
            newScrollBar.value += Time.deltaTime * SpeedMultiplier;
            // While the timer is under 8 the reel loops, wrapping to 0 each time the bar reaches
            // the end.
            if (Timer.mTimer.StartingTime < 8)
            {
                if (newScrollBar.value == 1)
                {
                    RotationTimeInSec--;
                    newScrollBar.value = 0;
                }

            }
            else
            {
                // From 8 on, the first pass assigns this reel's winning sprite and restarts the
                // bar at 0. The reel then slows down and stops when the bar reaches the end,
                // reopening betting.
                if (!initialize)
                {
                    GetWinningNumberOnSlot(ServerConnection.server.WinningNumber + "");
                    initializeSlot();
                }
                if (this.gameObject.name == "Slot1")
                {
                    SpeedMultiplier = 0.8f;
                }
                if (this.gameObject.name == "Slot2")
                {
                    SpeedMultiplier = 0.7f;
                }
                if (this.gameObject.name == "Slot3")
                {
                    SpeedMultiplier = 0.6f;
                }
                if (newScrollBar.value == 1)
                {
                    StopCoroutine("StartSlotRotation");
                    GameModel.CanClearLastBet = true;
                    BetRebetFunctionality.mBetRebetFunctionality.CanPlaceBet = true;
                }
            }

            // WaitForSeconds resumes no sooner than the next frame, so the bar moves by roughly
            // deltaTime times the multiplier each frame.
            yield return new WaitForSeconds(0.0001f);
        }

    }
    void initializeSlot()
    {
        initialize = true;
        newScrollBar.value = 0;
    }
    /// <summary>
    /// Stops any rotation still running, marks the slot as running, restores the fast speed and
    /// clears the per-spin flags and the stored winning number.
    /// </summary>
    void ResetSlot()
    {
        StopCoroutine("StartSlotRotation");
        GameModel.SlotRunning = true;
        SpeedMultiplier = 10;
        RotationSpeed = 0.025f;
        initialize = false;
        AssignWinningImg = false;
        GameModel.WinningNumber = string.Empty;
    }
    /// <summary>
    /// Each reel reads one character chosen by its name: Slot1 the first, Slot2 the second, Slot3
    /// the third. The digit minus 1 indexes AllImages, so for "352" Slot1 shows AllImages[2] and
    /// Slot3 shows AllImages[1]. A short string, a non-digit or an out-of-range index is caught and
    /// logged.
    /// </summary>
    void GetWinningNumberOnSlot(string winningnumber)
    {
        try
        {
            GameModel.WinningNumber = winningnumber;
            switch (this.gameObject.name)
            {
                case "Slot1":
                    WinningNumberImg.GetComponent<Image>().sprite = AllImages[int.Parse(GameModel.WinningNumber[0] + "") - 1];
                    break;
                case "Slot2":
                    WinningNumberImg.GetComponent<Image>().sprite = AllImages[int.Parse(GameModel.WinningNumber[1] + "") - 1];
                    break;
                case "Slot3":
                    WinningNumberImg.GetComponent<Image>().sprite = AllImages[int.Parse(GameModel.WinningNumber[2] + "") - 1];
                    break;
            }
        }
        catch (Exception)
        {
            Debug.Log("Exception in slot for winning number");
        }

    }
    void Update()
    {
    }
}
