/*
 * Drives one Crown and Anchor table scene. Start restores the bet, winnings and highlight state
 * kept in GameModel. Update then watches Timer.mTimer.StartingTime and runs each round in order as
 * the value passes fixed thresholds: it requests the winning number from the server (between 0 and
 * 3), spins the three slots (below 1), plays the stop sound (above 9.5), settles the bet and
 * starts blinking the winning digits (above 10), and submits or drops bets at time over (above
 * 49). Keyboard shortcuts and button handlers share GameModel and the singleton helpers, and a
 * failed connectivity check sends the player back to the game selection scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CrownAndAnchorGamePlay : MonoBehaviour
{
    /// <summary>
    /// Slot reels started by StartSlot; indexes 0 to 2 are used, so at least three entries are
    /// needed.
    /// </summary>
    public GameObject[] mSlot;
    public GameObject CoinPlacement,NumberHeighlight,SoundHandler;
    /// <summary>
    /// Per-round guards: winnumbrqst limits the server requests to once per countdown window,
    /// stopstoundplayed limits the stop sound to one play per spin, and IsGameTimeOver limits the
    /// time-over handling to one run until the next slot start resets it.
    /// </summary>
    bool IsGameTimeOver, stopstoundplayed, winnumbrqst;
    float TimeCounter;
    /// <summary>
    /// Set by the highlight coroutine and cleared by StopWinningNumHeighLight; while it is true,
    /// Update skips settlement.
    /// </summary>
    public bool IsHeighlightStart;
    /// <summary>
    /// Singleton reference, assigned in OnEnable so other components reach the active instance.
    /// </summary>
    public static CrownAndAnchorGamePlay mCrownAndAnchorGamePlay;

    private void OnEnable()
    {
        mCrownAndAnchorGamePlay = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Seeds the take button with winnings left from a previous visit before the bet and rebet
        // buttons are initialised.
        TakeFunctionality.mTakeFunctionality.InitiazeTakeBtn(GameModel.mWinnigAmount, (int)GameModel.mTotalCoin);
        Debug.Log("Change bet rebet from start in class CrownAndAnchorGamePlay");
        BetRebetFunctionality.mBetRebetFunctionality.InitializeBetAndRebet(GameModel.mTotalBetCoin, GameModel.mWinnigAmount);

        // Color.white * 0f is transparent black, the off state that StartHeighlight toggles
        // against, so every highlight starts off.
        for (int a=0; a<NumberHeighlight.transform.childCount;a++) {
            NumberHeighlight.transform.GetChild(a).GetComponent<Renderer>().material.color = Color.white * 0f;
        }

        // With unpaid winnings from another session, the timer calculation is turned off. With no
        // winnings, a changed session discards the stored coins and bet. The same session with a
        // bet still placed shows the Bet message, sets both button states and recomputes the
        // winning amounts for the stored bet.
        if (GameModel.mWinnigAmount > 0)
        {
            if (PlayerPrefs.GetString("CurrentSesssionId") != PlayerPrefs.GetString("SessionId"))
            {
                Timer.mTimer.CanTimeCalculate = false;
            }
        }
        else
        {
            if (PlayerPrefs.GetString("CurrentSesssionId") != PlayerPrefs.GetString("SessionId"))
            {
                HidePlacedCoin();
                ClearOldBet();
            }
            else
            {
                Debug.Log("CurrentSesssionId " + PlayerPrefs.GetString("CurrentSesssionId") + " SessionId " + PlayerPrefs.GetString("SessionId"));

                if(GameModel.mTotalBetCoin > 0)
                {
                    RewardMessage.MessageInGamePlay.CrownAndAnchorMessage("Bet","GamePlay");
                    BetRebetFunctionality.mBetRebetFunctionality.BetAndReButtonState(BetRebetFunctionality.mBetRebetFunctionality.ReBetButton, false, false);
                    BetRebetFunctionality.mBetRebetFunctionality.BetAndReButtonState(BetRebetFunctionality.mBetRebetFunctionality.BetButton, false, true);

                    BetRebetFunctionality.mBetRebetFunctionality.CalculateWinningAmount(GameModel.CrownAndAnchorBet);
                }
            }
        }
        // Resumes blinking when a three-character winning number is already known on entry.
        if (GameModel.WinningNumber.Length == 3)
        {
            StartCoroutine("WinningNumberHeighlight");
        }
    }
    void OnApplicationPause(bool pauseStatus)
    {
    }
    /// <summary>
    /// Throttles the connectivity check; cleared when a check fires and set again by
    /// ResetInternetVar one second later.
    /// </summary>
    bool checkinternet = true;
    void ResetInternetVar() {
        checkinternet = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (ServerConnection.server.connectionproblem) return;
        // Checks connectivity only while the floored timer value is even, and at most once per
        // second. At 4.2 the check runs and the flag comes back at about 5.2, where the floor is
        // 5, so the next check waits for 6.
        if (Mathf.FloorToInt(Timer.mTimer.StartingTime)%2==0 && checkinternet)
        {
            checkinternet = false;
            InternetAvailability.mInternetAvailability.InternetCheck();
            Invoke("ResetInternetVar", 1f);
        }
        // Keyboard shortcuts mirror the on-screen buttons and only act when the matching button is
        // enabled. Enter and Return are tested by both the bet and the rebet block in the same
        // frame, bet first.
        if (Input.GetKeyDown(KeyCode.T)||Input.GetKeyDown(KeyCode.Space))
        {
            if (TakeFunctionality.mTakeFunctionality.TakeButtonIntractable)
            {
                OnClickTakeButton();
            }
        }
        if (Input.GetKeyDown(KeyCode.B) || Input.GetKeyUp("enter") || Input.GetKeyUp("return"))
        {
            if (BetRebetFunctionality.mBetRebetFunctionality.BetButton.interactable && BetRebetFunctionality.mBetRebetFunctionality.BetButton.gameObject.activeSelf)
            {
                Debug.Log("click on bet " + BetRebetFunctionality.mBetRebetFunctionality.BetButton.interactable + " 222 " + BetRebetFunctionality.mBetRebetFunctionality.BetButton.gameObject.activeSelf);
                OnClicBetButton();
            }
        }
        if (Input.GetKeyDown(KeyCode.R) || Input.GetKeyUp("enter") || Input.GetKeyUp("return"))
        {
            if (BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.interactable && BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.gameObject.activeSelf)
            {
                Debug.Log("click on Rebet " + BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.interactable + " 2222 " + BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.gameObject.activeSelf);
                OnClickRebetButton();
            }
        }
        if (Input.GetKeyDown(KeyCode.Q)||Input.GetKeyDown(KeyCode.Escape))
        {
            OnclickQuitButton();
        }
        // Sends the time, winning number, last-results and session requests once while the timer
        // is between 0 and 3 and no winnings are waiting to be taken; the flag is cleared again
        // after the slot starts.
        if (Timer.mTimer.StartingTime > 0f && Timer.mTimer.StartingTime < 3f && !winnumbrqst && GameModel.mWinnigAmount < 1)
        {
            winnumbrqst = true;
            Debug.Log("ServerTimer!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            ServerConnection.server.GetTime();
            ServerConnection.server.WinningNoOfGame(GameModel.GameList[GameModel.mSelectedGame.ToString()]);
            ServerConnection.server.FetchLastFiveDataForCrownAnchor();
            ServerConnection.server.UpdateSessionId(GameModel.GameList[GameModel.mSelectedGame.ToString()]);
        }
        // Starts the spin when the timer drops below 1, no slot is running and no winnings are
        // waiting; without internet the player leaves the table instead.
        if (Timer.mTimer.StartingTime < 1f && !GameModel.SlotRunning && GameModel.mWinnigAmount < 1)
        {
            if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
            {
                if (GameModel.mWinnigAmount < 1)
                {
                    StopWinningNumHeighLight();
                    // Reset before the spin so the time-over step can run again in the new round.
                    IsGameTimeOver = false;
                    StartSlot();

                    winnumbrqst = false;
                }
            }
            else
            {
                Debug.Log("Internet was not vailable plzgo for network");
                InternetNotAwailable();
            }
        }
        // Settlement only runs while CanClearLastBet is set; HidePlacedCoin clears it.
        if (GameModel.CanClearLastBet)
        {
            if (Timer.mTimer.StartingTime > 9.5f && !stopstoundplayed)
            {
                stopstoundplayed = true;
                SoundHandler.GetComponent<SoundManager>().PlaySound("WheelStopSound");
                // Also triggers a connectivity check just before settlement reads
                // IsInternetAvailable.
                InternetAvailability.mInternetAvailability.InternetCheck();
            }
            if (Timer.mTimer.StartingTime > 10f && !IsHeighlightStart)
            {
                if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
                {
                    try
                    {
                        if (GameModel.mTotalBetCoin > 0)
                        {
                            // The three-character winning number is parsed as a single index into
                            // WinningAmt, so "313" reads WinningAmt[313]. A parse failure or an
                            // out-of-range index falls into the catch and leaves the table.
                            GameModel.mWinnigAmount = BetRebetFunctionality.mBetRebetFunctionality.WinningAmt[int.Parse(GameModel.WinningNumber)];
                            if (GameModel.mWinnigAmount > 0)
                            {
                                Debug.Log("mWinnigAmount>0");
                                SoundHandler.GetComponent<SoundManager>().PlaySound("WinSound");
                                TakeFunctionality.mTakeFunctionality.InitiazeTakeBtn(GameModel.mWinnigAmount, (int)GameModel.mTotalCoin);
                            }
                            else
                            {
                                HidePlacedCoin();
                            }
                        }
                        // Keeps the same bet for the next round only if coins still exceed it, for
                        // example 100 coins and a 30 bet. Otherwise the stored bet is cleared when
                        // coins plus winnings cannot cover it (20 + 0 < 30), and both buttons are
                        // reset with zero amounts.
                        if (GameModel.mTotalCoin - GameModel.mTotalBetCoin > 0 && GameModel.mTotalBetCoin > 0)
                        {
                            Debug.Log("Change bet rebet from Update in class CrownAndAnchorGamePlay");
                            BetRebetFunctionality.mBetRebetFunctionality.InitializeBetAndRebet(GameModel.mTotalBetCoin, GameModel.mWinnigAmount);
                        }
                        else
                        {
                            Debug.Log("Clear old Bet");
                            if (GameModel.mTotalCoin + GameModel.mWinnigAmount < GameModel.mTotalBetCoin)
                            {
                                ClearOldBet();
                            }
                            BetRebetFunctionality.mBetRebetFunctionality.InitializeBetAndRebet(0, 0);
                        }
                        // Refreshes the last-results strip from LastWinningNumbrs as it stands
                        // after the server requests.
                        LastWinningNumber.mLastWinningNumber.AssignLastFiveData(GameModel.LastWinningNumbrs);
                        if (GameModel.WinningNumber.Length == 3)
                        {
                            StartCoroutine("WinningNumberHeighlight");
                        }
                        GameModel.SlotRunning = false;
                    }
                    catch(System.Exception e)
                    {
                        Debug.Log("Exception in update");
                        LeaveTableOnException();
                    }
                }
                else
                {
                    Debug.Log("Internet was not vailable plzgo for network");
                    InternetNotAwailable();
                }
            }
        }
        // At time over, a bet still pending on the enabled bet button is submitted. If a rebet was
        // still on offer, both button states are set and the stored bet is cleared.
        if (!IsGameTimeOver && Timer.mTimer.StartingTime > 49f && GameModel.mWinnigAmount < 1)
        {
            if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
            {
                IsGameTimeOver = true;
                RewardMessage.MessageInGamePlay.CrownAndAnchorMessage("TimeOver", "GamePlay");
                if (BetRebetFunctionality.mBetRebetFunctionality.BetButton.gameObject.activeSelf && BetRebetFunctionality.mBetRebetFunctionality.BetButton.interactable)
                {
                    OnClicBetButton();
                }
                else
                {
                }
                if (BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.gameObject.activeSelf && BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.interactable)
                {
                    BetRebetFunctionality.mBetRebetFunctionality.BetAndReButtonState(BetRebetFunctionality.mBetRebetFunctionality.BetButton, false, true);
                    BetRebetFunctionality.mBetRebetFunctionality.BetAndReButtonState(BetRebetFunctionality.mBetRebetFunctionality.ReBetButton, false, false);
                    ClearOldBet();
                }
                else
                {
                }
            }
            else
            {
                Debug.Log("Internet was not vailable plzgo for network");
                InternetNotAwailable();
            }
        }
    }
    /// <summary>
    /// Same exit path as InternetNotAwailable: roulette state is cleared, the selection and
    /// connection are reset, scene callbacks are unregistered and the GameSelection scene is
    /// loaded.
    /// </summary>
    private void LeaveTableOnException()
    {
        switch (GameModel.mSelectedGame)
        {
            case SelectedGame.roulette:
                FunRouletteGameScript.fun.ClearGamePlay();
                GameModel.ResetAllValue();
                break;
            case SelectedGame.CrownAndAnchor:
                break;
        }
        GameModel.mSelectedGame = SelectedGame.None;
        SmartFoxConnection.Connection = null;
        ServerConnection.server.UnregisterSFSSceneCallbacks();
        Application.LoadLevel("GameSelection");
    }
    void OnGUI()
    {
    }
    public void StartSlot()
    {
        try
        {
            // Re-arms the stop sound for this spin; errors from the sound or slot components are
            // logged and not rethrown.
            stopstoundplayed = false;
            SoundHandler.GetComponent<SoundManager>().PlaySound("WheelStartSound");
            mSlot[0].GetComponent<slotannimation>().StartSlotAnnimation("StopInSequeance");
            mSlot[1].GetComponent<slotannimation>().StartSlotAnnimation("StopInSequeance");
            mSlot[2].GetComponent<slotannimation>().StartSlotAnnimation("StopInSequeance");
        }
        catch(System.Exception e)
        {
            Debug.Log("Exception in slot annimation");
        }
    }
    /// <summary>
    /// Zeros the stored per-position bets and the total without touching the coins on screen, which
    /// HidePlacedCoin handles.
    /// </summary>
    private void ClearOldBet()
    {
        Debug.Log("ClearOldBet function");
        for (int a = 0; a < GameModel.CrownAndAnchorBet.Length; a++)
        {
            GameModel.CrownAndAnchorBet[a] = 0;
        }
        GameModel.mTotalBetCoin = 0;
    }
    /// <summary>
    /// Redraws stored bets on the coin slots. Child a shows CrownAndAnchorBet[a], so the array
    /// needs at least as many entries as CoinPlacement has children; zero bets are not hidden here.
    /// </summary>
    private void AganinShowPlaceCoin()
    {
        for (int a = 0; a < CoinPlacement.transform.childCount; a++)
        {
            CoinPlacement.transform.GetChild(a).GetChild(0).GetChild(0).GetComponent<Text>().text = GameModel.CrownAndAnchorBet[a].ToString();
            if (GameModel.CrownAndAnchorBet[a] > 0)
            {
                CoinPlacement.transform.GetChild(a).GetChild(0).gameObject.SetActive(true);
            }
        }
    }
    public void HidePlacedCoin()
    {
        // Clearing this also stops Update from settling the round.
        GameModel.CanClearLastBet = false;
        for (int a = 0; a < CoinPlacement.transform.childCount; a++)
        {
            CoinPlacement.transform.GetChild(a).GetChild(0).GetChild(0).GetComponent<Text>().text ="0";
            if (CoinPlacement.transform.GetChild(a).GetChild(0).gameObject.activeSelf)
            {
                CoinPlacement.transform.GetChild(a).GetChild(0).gameObject.SetActive(false);
            }
        }
        // Looks up the bet total label by tag, so an object tagged BetText must exist.
        GameObject.FindGameObjectWithTag("BetText").GetComponent<Text>().text = "0";
    }
    public IEnumerator WinningNumberHeighlight()
    {
        IsHeighlightStart = true;
        // Collects each distinct digit once, in order of first appearance: "313" gives "31", so
        // each light toggles once per tick.
        string tempNumb = string.Empty;
        for (int a=0;a< GameModel.WinningNumber.Length;a++)
        {
            if (tempNumb.Length<0)
            {
                tempNumb = GameModel.WinningNumber[a] + string.Empty ;
            }
            else
            {
                bool finddigit = false;
                for (int b=0;b<tempNumb.Length;b++)
                {
                    if (tempNumb[b] == GameModel.WinningNumber[a])
                    {
                        finddigit = true;
                    }
                }
                if (!finddigit)
                {
                    tempNumb = tempNumb + GameModel.WinningNumber[a] + string.Empty ;
                }
            }
        }
        // Runs until StopWinningNumHeighLight stops it by name, which works only because it is
        // started with the string overload. Every half second each digit's light flips, so it
        // blinks.
        while (true)
        {
            for (int a=0;a<tempNumb.Length;a++)
            {
                StartHeighlight(int.Parse(tempNumb[a]+string.Empty));
            }
            yield return new WaitForSeconds(0.5f);
        }
    }
    public void StopWinningNumHeighLight()
    {
        StopCoroutine("WinningNumberHeighlight");
        for (int a = 0; a < NumberHeighlight.transform.childCount; a++)
        {
            NumberHeighlight.transform.GetChild(a).GetComponent<Renderer>().material.color = Color.white * 0f;
        }
        IsHeighlightStart = false;
    }
    private void StartHeighlight(int numb)
    {
        // Digit numb lights child numb - 1, so digits must run from 1 to the child count. The
        // light toggles between transparent black and Color.white * 0.7f, which scales alpha as
        // well.
        if (NumberHeighlight.transform.GetChild(numb - 1).GetComponent<Renderer>().material.color == Color.white * 0f)
        {
            NumberHeighlight.transform.GetChild(numb - 1).GetComponent<Renderer>().material.color = Color.white * 0.7f;
        }
        else
        {
            NumberHeighlight.transform.GetChild(numb - 1).GetComponent<Renderer>().material.color = Color.white * 0f;
        }
    }

    #region button Action
    /// <summary>
    /// Called whenever a connectivity check fails; performs the same steps as
    /// LeaveTableOnException.
    /// </summary>
    private void InternetNotAwailable()
    {
        switch (GameModel.mSelectedGame)
        {
            case SelectedGame.roulette:
                FunRouletteGameScript.fun.ClearGamePlay();
                GameModel.ResetAllValue();
                break;
            case SelectedGame.CrownAndAnchor:
                break;
         }
         GameModel.mSelectedGame = SelectedGame.None;
         SmartFoxConnection.Connection = null;
         ServerConnection.server.UnregisterSFSSceneCallbacks();
         Application.LoadLevel("GameSelection");
    }
    public void OnClickTakeButton()
    {
        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
        {
            Debug.Log("Network at OnClickTakeButton " + Application.internetReachability);
            Debug.Log("workinggggggggggggg!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            // The take call receives the winnings and coins before they are merged. With 50 won
            // and 200 held it gets 50 and 200, then the local total becomes 250 and the winnings
            // 0.
            TakeFunctionality.mTakeFunctionality.ClickTakeButton(GameModel.mWinnigAmount, (int)GameModel.mTotalCoin, PlayerPrefs.GetString("SessionId"), GameModel.GameList[GameModel.mSelectedGame.ToString()]);
            GameModel.mTotalCoin = GameModel.mWinnigAmount + GameModel.mTotalCoin;
            GameModel.mWinnigAmount = 0;
            HidePlacedCoin();
        }
        else
        {
            Debug.Log("Internet was not vailable plzgo for network");
            InternetNotAwailable();
        }
    }
    public void OnClicBetButton()
    {
        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
        {
            Debug.Log("Network at OnClicBetButton " + Application.internetReachability);
            BetRebetFunctionality.mBetRebetFunctionality.BetButtonAction(GameModel.CrownAndAnchorBet);
        }
        else
        {
            Debug.Log("Internet was not vailable plzgo for network");
            InternetNotAwailable();
        }
    }
    public void OnClickRebetButton()
    {
        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
        {
            Debug.Log("Network at OnClickRebetButton " + Application.internetReachability);
            // Shows the stored bet again and deducts it before passing on the remaining coins:
            // with 200 coins and a 30 bet, 170 is passed.
            AganinShowPlaceCoin();
            GameModel.mTotalCoin = GameModel.mTotalCoin - GameModel.mTotalBetCoin;
            BetRebetFunctionality.mBetRebetFunctionality.ReBetButtonAction(GameModel.CrownAndAnchorBet, (int)GameModel.mTotalCoin, GameModel.mTotalBetCoin);
        }
        else
        {
            Debug.Log("Internet was not vailable plzgo for network");
            InternetNotAwailable();
        }
    }
    public void OnclickQuitButton()
    {
        SoundHandler.GetComponent<SoundManager>().PlaySound("ExitSound");
        QuitFunctionality.mQuitFunctionality.QuitButtonAction();
    }
    #endregion
}
