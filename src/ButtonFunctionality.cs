/*
 * Runs the player-side controls of a roulette round. Keyboard and button handlers place, repeat,
 * double, clear and collect bets, then push the resulting amounts to the server through
 * ServerConnection. Start reads the stored winnings, session ids and round clock to decide which
 * controls are live when the scene opens. Most state lives in static GameModel fields and
 * PlayerPrefs keys shared with FunRouletteGameScript and ServerConnection, and the handlers mostly
 * edit those and the three text labels. Bet and rebet share one recorded session id, so only one
 * of them is accepted per session id, and collecting winnings records the id too. Collecting also
 * starts two coroutines that animate a coin and count the winnings into the credits label before
 * raising OnTakeButtonHideData.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Sfs2X.Entities.Data;

/// <summary>
///  Script deals with all Gameplay button functionality            
/// </summary>
public class ButtonFunctionality : MonoBehaviour
{
    #region Properties

    /// <summary>
    /// Panel that SpinIEnum slides between OuterPoint and InnerPoint.
    /// </summary>
    public Transform GamePanel;
    /// <summary>
    /// Spin toggle state: 0 means the next Spin moves the panel to OuterPoint, 1 means it moves it
    /// back to InnerPoint; any other value makes Spin do nothing.
    /// </summary>
    public int count;
    public GameObject OuterPoint;
    public GameObject InnerPoint;
    public GameObject TakeCoinMoveparent;                   // Parent for instantiated Coin
    public GameObject TakeCoinMove;                         // Take Coin Animation Object
    public Transform TakeCoinMovedest;                      // Take Coin Animation Position
    public bool clearBtn;                               // For Clear Button Click or Not
    public GameObject takeButton;                           // for TakeButton GameObject
    public GameObject betButton;                            // for Bet Button GameObject
    public GameObject clearButton;
    public GameObject rebetButton;                          // for Rebet Button GameObject
    public GameObject quitButton;                        // for Quit Button GameObject
    public GameObject LeavePopup;                           // for Leave Popup GameObject
    public GameObject doubleButton;                         // for Double Button GameObject
    public GameObject tableCollider;                        // for TableCollider GamObject
    public GameObject Loadingbar;
    public Text BetAmount;                                  // for Total Bet text
    public Text winAmount;                                  // for Total win amount text
    public Text totalCredits;                               // for User credit amount 
    public bool stopTime;                                   // Bool to check whether to stop timer or not
    public bool IsRebetEnable;                              // Bool to check rebet enable or not
    /// <summary>
    /// Set to the most recently enabled instance in OnEnable; OnClickDoubleButton calls its limit
    /// check through this reference rather than through this.
    /// </summary>
    public static ButtonFunctionality button;
    /// <summary>
    /// Gate for OnclickBetButton: a bet is locked only while this is true, and a successful lock
    /// sets it back to false, so it must be set true again before another bet can be locked.
    /// </summary>
    public bool CanLockBet;
    /// <summary>
    /// Winning and credit amounts captured from the labels when winnings are collected;
    /// IncrementTotalScore counts from these and winAmountPoints is zeroed when it finishes.
    /// </summary>
    private decimal winAmountPoints;
    private decimal creditsPoints;
    public GameObject SoundHandler;                         // SoundHandler Object
    /// <summary>
    /// Table objects the player has bet on; OnClickDoubleButton uses each object's parent name to
    /// pick the bet category and its own name, parsed as an integer, as the index into that
    /// category's amount array.
    /// </summary>
    public List<GameObject> SelectedBetCoin = new List<GameObject>();
    /// <summary>
    /// Cleared by resetData when winnings are collected; nothing in this class sets it back to
    /// true.
    /// </summary>
    public bool IsTakeSessionUpdated = true;
    public bool StopTimerAnnimation;
    /// <summary>
    /// True from the start of the collect sequence until IncrementTotalScore finishes; while it is
    /// true OnclickQuitButton shows the loading bar but does nothing else.
    /// </summary>
    public bool IsPlayingTakeAnnim;
    private int TakeAnnimSpeed = 100;
    /// <summary>
    /// Press counters that feed only the debug log in Update.
    /// </summary>
    private int bet;
    private int rebet;
    /// <summary>
    /// Session id under which the last bet, rebet or collect was accepted; OnclickBetButton and
    /// OnClickRebetButton ignore presses while it equals the stored current session id.
    /// </summary>
    private string sessionIdOfLastBet = string.Empty;
    /// <summary>
    /// Callback shape for listeners that hide their data once the winnings have been counted into
    /// the credits.
    /// </summary>
    public delegate void HideDataOnTakeButton();                                    
    /// <summary>
    /// Raised at the end of IncrementTotalScore, and only when it has at least one subscriber.
    /// </summary>
    public static event HideDataOnTakeButton OnTakeButtonHideData;

    #endregion

    #region Unity Methods

    /// <summary>
    /// Initialization
    /// </summary>
    void OnEnable()
    {
        Debug.Log("in game play ButtonFunctionality");
        // Publishes this instance through the static field before anything else can reach it
        // through ButtonFunctionality.button.
        button = this;
        // If any one of the three labels is unassigned, all three are looked up again by tag; a
        // missing tagged object makes GetComponent fail with a null reference here.
        if (BetAmount == null || winAmount == null || totalCredits == null)                         // Assign UI Text Gameobjct item
        {
            BetAmount = GameObject.FindGameObjectWithTag("BetText").GetComponent<Text>();
            winAmount = GameObject.FindGameObjectWithTag("WinningAmtText").GetComponent<Text>();
            totalCredits = GameObject.FindGameObjectWithTag("ScoreText").GetComponent<Text>();
        }
    }

    /// <summary>
    /// Handle all UI property depending on commands recevied Frome Server
    /// </summary>
    void Start()
    {
        // Clears the table before the branches below decide which controls to enable, so they
        // start from an empty board.
        FunRouletteGameScript.fun.ClearGamePlay();                                                   // Clear All Data Before Bet Starts

        if (PlayerPrefs.GetString("vibrate") == "true")
            SoundManager.mSoundManager.PlayVibrate();
        // A positive stored winning amount means the last round paid out, so the ball is shown on
        // the saved winning number and collecting begins.
        if (GameModel.mWinnigAmount > 0)
        {
            int WinNumber = PlayerPrefs.GetInt("WinningNo");
            FunRouletteGameScript.fun.BallComes(WinNumber);                                              // Show ball on particualr position
            // EnableTakeButton schedules OnClickTakeButton after three seconds, so the winnings
            // are collected even if the player never presses take.
            EnableTakeButton();
            // The timer animation is allowed only when the current session id already matches the
            // server session id; otherwise it is stopped for this round.
            if (PlayerPrefs.GetString("CurrentSesssionId") == PlayerPrefs.GetString("SessionId"))
                StopTimerAnnimation = false;
            else
                StopTimerAnnimation = true;
            FunRouletteGameScript.fun.Gameplaymessage("Win");
            // Records the server session as current so a later Start in the same session takes the
            // matching branch above.
            PlayerPrefs.SetString("CurrentSesssionId", PlayerPrefs.GetString("SessionId"));
        }
        else     // if No winning
        {
            // Only a player with no coins on the table reaches this setup; a player who already
            // has coins keeps the controls as they are and only gets the status message below.
            if (GameModel.mTotalBetCoin < 1)
            {
                // This branch runs when the stored current session differs from the server session
                // id.
                if (PlayerPrefs.GetString("CurrentSesssionId") != PlayerPrefs.GetString("SessionId"))
                {
                    Debug.Log("Same Session Id!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                    // The flag ends true only when every per-number winning entry is zero; the
                    // first non-zero entry sets it false and stops the scan, and an empty array
                    // leaves it false.
                    bool IsNohighlightNumber = false;
                    for (int i = 0; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
                    {
                        if (GameModel.TotalSingleNumberWinnigAmt[i] != 0)
                        {
                            IsNohighlightNumber = false;
                            break;
                        }
                        IsNohighlightNumber = true;
                    }
                    // With no winning amounts at all the table collider is also turned off; both
                    // paths disable the bet button and hide rebet.
                    if (IsNohighlightNumber)
                    {
                        tableCollider.GetComponent<BoxCollider>().enabled = false;
                        EnableBetButton(false);
                        rebetButton.SetActive(false);
                    }
                    else
                    {
                        EnableBetButton(false);
                        rebetButton.SetActive(false);
                    }
                }
                else
                {
                    Debug.Log("Diffrent Session Id!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                    IsRebetEnable = false;
                    // The collider stays on when the round clock is at or past 50 seconds (except
                    // exactly 60) or between 0 and 10 seconds, for example 55 or 5; at 30 it is
                    // turned off at once.
                    if ((FunRouletteGameScript.fun.gameTime >= 50f && FunRouletteGameScript.fun.gameTime < 60f) || (FunRouletteGameScript.fun.gameTime > 60f || (FunRouletteGameScript.fun.gameTime >= 0f && FunRouletteGameScript.fun.gameTime <= 10f)))
                    {
                        tableCollider.GetComponent<BoxCollider>().enabled = true;
                        // The coroutine keeps the collider on until the clock moves into the open
                        // range 10 to 50 seconds, then turns it off.
                        StartCoroutine(ToggleCollider(false));
                    }
                    else
                        tableCollider.GetComponent<BoxCollider>().enabled = false;
                    FunRouletteGameScript.fun.ClearGamePlay();                                                 // Clear Game data 
                    EnableBetButton(false);
                    rebetButton.SetActive(false);
                }
            }

            // Picks the status message from whether any coins are currently bet.
            if (GameModel.mTotalBetCoin > 0)
                FunRouletteGameScript.fun.Gameplaymessage("Bet");
            else
                FunRouletteGameScript.fun.Gameplaymessage("Demo");
        }
    }

    /// <summary>
    /// //Check key press events
    /// </summary>
    void Update()
    {
        // T or Space calls the collect handler with no check on the take button; that handler
        // itself does nothing visible unless the win label holds a positive amount.
        if (Input.GetKeyDown(KeyCode.T) || Input.GetKeyDown(KeyCode.Space))                      //  take Button
            OnClickTakeButton();

        // Releasing Enter or Return also satisfies the rebet check below, so one release reaches
        // both handlers when both buttons are active and interactable.
        if (Input.GetKeyDown(KeyCode.B) || Input.GetKeyUp("enter") || Input.GetKeyUp("return")) // Bet Button
        {
            if (betButton.GetComponent<Button>().interactable && betButton.activeSelf == true)
            {
                // The count is only written to the log.
                bet = bet + 1;
                Debug.Log("onclick bet button" + bet);
                OnclickBetButton();
            }
        }

        if (Input.GetKeyDown(KeyCode.R) || Input.GetKeyUp("enter") || Input.GetKeyUp("return"))  // Rebet Button
        {
            if (rebetButton.GetComponent<Button>().interactable && rebetButton.activeSelf == true)
            {
                rebet = rebet + 1;
                Debug.Log("onclick REbet button" + rebet);
                OnClickRebetButton();
            }
        }

        // Quit runs on Q, Escape, Menu or Home with no check on the quit button's own state.
        if (Input.GetKeyDown(KeyCode.Q) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Home))  //Quit Button
            OnclickQuitButton();
    }

    #endregion
    /// <summary>
    /// Wraps the private field below; the shown code only ever writes it.
    /// </summary>
    public bool IsBetButtonIntractable
    {
        get
        {
            return ButtonIntractable;
        }
        set
        {
            ButtonIntractable = value;
        }
    }
    private bool ButtonIntractable;

    /// <summary>
    /// Puts the controls into collect mode: timer running, take allowed, table collider on, rebet
    /// and bet not interactable, then schedules an automatic collect.
    /// </summary>
    public void EnableTakeButton()
    {
        stopTime = false;
        GameModel.IsTakeButtonEnable = true;
        tableCollider.GetComponent<BoxCollider>().enabled = true;                                         // Make bet collider Enable
        // The interactable flag is written only when it is not already false.
        if (rebetButton.GetComponent<Button>().interactable != false)
            rebetButton.GetComponent<Button>().interactable = false;
        IsBetButtonIntractable = false;
        StartCoroutine(WaitOnClickTakeButton());                                                        // wait 3 second to initialize take button coroutine
    }

    /// <summary>
    /// Waits three seconds and then collects; if the player collected in the meantime,
    /// OnClickTakeButton runs a second time with whatever the win label holds then.
    /// </summary>
    public IEnumerator WaitOnClickTakeButton()
    {
        yield return new WaitForSeconds(3f);
        OnClickTakeButton();                                                                        // Call Take Button
    }

    /// <summary>
    /// Enable Rebet Button, Disable intractable property of Bet button
    /// </summary>
    public void EnableRebetButton()
    {
        // Turns on the rebet control and clears the take flag so the take state and the rebet
        // state are not both active.
        IsRebetEnable = true;
        GameModel.IsTakeButtonEnable = false;
        rebetButton.SetActive(true);
        rebetButton.GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Enable Bet Button, Disable Rebet button
    /// </summary>
    /// <param name="Intractable"></param>
    public void EnableBetButton(bool Intractable)
    {
        // Sets the bet button's interactable property from the argument and hides rebet, so bet
        // and rebet are never offered together from here.
        IsRebetEnable = false;
        IsBetButtonIntractable = Intractable;
        rebetButton.SetActive(false);
    }

    /// <summary>
    /// Send Bet request to server
    /// </summary>
    public void OnclickBetButton()
    {
        Debug.Log("!!!!!!!!! BetButtonClick !!!!!!!!!");
        if (PlayerPrefs.GetString("vibrate") == "true")
            SoundManager.mSoundManager.PlayVibrate();
        // With no connection the handler leaves the game through InternetNotAwailable instead of
        // betting.
        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
        {
            Debug.Log("Last Bet Session Id!!!!!!!!!!!!!!!!!!!!!!!" + sessionIdOfLastBet);
            Debug.Log("Current Session Id!!!!!!!!!!!!!!!!!!!!!!!" + PlayerPrefs.GetString("CurrentSesssionId"));
            // An empty branch on purpose: a second bet press under the session id already recorded
            // is ignored.
            if (sessionIdOfLastBet.Equals(PlayerPrefs.GetString("CurrentSesssionId")))
            { }
            else
            {
                Debug.Log("internet " + InternetAvailability.mInternetAvailability.IsInternetAvailable);                                                // If Internet is Available 
                Debug.Log("bet button clicked  times");
                // Both the lock flag and the button's interactable state must be true; otherwise
                // only a log line is written and the session id is not recorded.
                if (CanLockBet && betButton.GetComponent<Button>().interactable)            // CheckBet Buttton Lock or not
                {
                    // Recording the session id before the other steps means any later bet or rebet
                    // press in the same session hits the guard above.
                    sessionIdOfLastBet = PlayerPrefs.GetString("CurrentSesssionId");
                    SoundHandler.GetComponent<SoundManager>().PlaySound("BetSound");                    // Play Bet Button click sound
                    Debug.Log(" lock bet");
                    // Locking the bet disables quitting and the leave popup so the player cannot
                    // leave once the stake is committed.
                    CanLockBet = false;                                                                 // Lock bet Button
                    tableCollider.GetComponent<BoxCollider>().enabled = true;                                      // Make bet collider Enable
                    quitButton.GetComponent<Button>().interactable = false;                              // Make Quit Button intractable False
                    LeavePopup.SetActive(false);                                                        // Disable Leave Popup
                    GameModel.IsTakeButtonEnable = true;
                    IsBetButtonIntractable = false;
                    // Pushes the locked bet to the server; both arguments are empty strings.
                    ServerConnection.server.UpdateUserDetailsOnServer(string.Empty, string.Empty);                    // Update User Details On Server Real times
                }
                else
                    Debug.Log("not lock bet");                                                      // Else
            }
        }
        else
        {
            Debug.Log("Internet was not vailable Please for network");                              // Internet was not available
            InternetNotAwailable();

        }
    }

    /// <summary>
    /// Sends the player back to the game selection scene after a lost connection; only roulette
    /// clears its game values first, CrownAndAnchor keeps them.
    /// </summary>
    void InternetNotAwailable()
    {
        switch (GameModel.mSelectedGame)
        {
            case SelectedGame.roulette:
                GameModel.ResetAllValue();
                break;
            case SelectedGame.CrownAndAnchor:
                break;
        }
        // The connection reference is cleared and the scene callbacks are unregistered before the
        // scene load so no server events reach the scene being unloaded.
        SmartFoxConnection.Connection = null;
        ServerConnection.server.UnregisterSFSSceneCallbacks();
        Application.LoadLevel("GameSelection");
    }

    /// <summary>
    /// Doubles every selected bet in two passes: the first computes the new total and counts limit
    /// breaches without changing anything, and the second applies the doubling only if all checks
    /// pass.
    /// </summary>
    public void OnClickDoubleButton()
    {
        // With no coins left the double is refused at once with the low-balance popup.
        if (GameModel.mTotalCoin > 0)
        {
            // TempScore sums the doubled amount of every selected bet; TotalMax counts the
            // selections whose doubled amount breaks the per-spot limit.
            int TempScore = 0;                                                                          // Temporay Bet Coin Value
            int TotalMax = 0;
            for (int i = 0; i < SelectedBetCoin.Count; i++)
            {
                // The parent object's name picks the bet category; a selection whose parent name
                // matches none of the cases adds nothing to either total.
                switch (SelectedBetCoin[i].transform.parent.name)
                {
                    case "Column3Group":
                        string TempColumnName = SelectedBetCoin[i].name;
                        // The selected object's name must be a plain integer that indexes the
                        // category array, or int.Parse throws a FormatException.
                        int ColumnNumber = int.Parse(TempColumnName);                                   // Select Column Number
                        // Example: a column bet of 20 adds 40 to TempScore, since 40 is what that
                        // spot will hold after doubling.
                        TempScore = TempScore + GameModel.mBetAmountColumn[ColumnNumber] + GameModel.mBetAmountColumn[ColumnNumber];
                        // CheckMaxAmountInSide shows its own popup on failure, so each spot over
                        // the limit starts a separate popup.
                        if (!button.CheckMaxAmountInSide(GameModel.mBetAmountColumn[ColumnNumber] * 2))
                            TotalMax++;
                        break;
                    case "4Group":                  // Select Quard Group Number 
                        string TempQuardName = SelectedBetCoin[i].name;
                        int QuardNumber = int.Parse(TempQuardName);
                        TempScore = TempScore + GameModel.mBetAmountQuard[QuardNumber] + GameModel.mBetAmountQuard[QuardNumber];
                        if (!button.CheckMaxAmountInSide(GameModel.mBetAmountQuard[QuardNumber] * 2))
                            TotalMax++;
                        break;

                    case "2Group":                 // Select Pair Group Number
                        string PairGroup = SelectedBetCoin[i].name;
                        int PairNumber = int.Parse(PairGroup);
                        TempScore = TempScore + GameModel.mBetAmountPair[PairNumber] + GameModel.mBetAmountPair[PairNumber];
                        if (!button.CheckMaxAmountInSide(GameModel.mBetAmountPair[PairNumber] * 2))
                            TotalMax++;
                        break;

                    case "3Group":                 // Select Three Bunch Number
                        string ThreeBunchName = SelectedBetCoin[i].name;
                        int ThreeBunchNum = int.Parse(ThreeBunchName);
                        TempScore = TempScore + GameModel.mBetAmountThreeBunch[ThreeBunchNum] + GameModel.mBetAmountThreeBunch[ThreeBunchNum];
                        if (!button.CheckMaxAmountInSide(GameModel.mBetAmountThreeBunch[ThreeBunchNum] * 2))
                            TotalMax++;
                        break;

                    case "6Group":                 // Select Six Bunch Number
                        string SixBunchGroup = SelectedBetCoin[i].name;
                        int SixBunchNum = int.Parse(SixBunchGroup);
                        TempScore = TempScore + GameModel.mBetAmountSix[SixBunchNum] + GameModel.mBetAmountSix[SixBunchNum];
                        if (!button.CheckMaxAmountInSide(GameModel.mBetAmountSix[SixBunchNum] * 2))
                            TotalMax++;
                        break;

                    // Even/odd, dozen, red/black, 18 and row bets only add to TempScore; their
                    // doubled amounts are not checked against the per-spot limit.
                    case "Even_&_Odd":                 // Select Column Even Odd
                        string EvenOddGroup = SelectedBetCoin[i].name;
                        int EvenOddBunchNum = int.Parse(EvenOddGroup);
                        TempScore = TempScore + GameModel.mBetAmountEvenOdd[EvenOddBunchNum] + GameModel.mBetAmountEvenOdd[EvenOddBunchNum];
                        break;

                    case "12Bunch":                 // Select Twelve Bunch
                        string TWelveBunch = SelectedBetCoin[i].name;
                        int TWelveBunchNum = int.Parse(TWelveBunch);
                        TempScore = TempScore + GameModel.mBetAmount12Bunch[TWelveBunchNum] + GameModel.mBetAmount12Bunch[TWelveBunchNum];
                        break;

                    case "Red_&_Black":                 // Select Red Black Bunch
                        string RedBlackBunch = SelectedBetCoin[i].name;
                        int RedBlackBunchNum = int.Parse(RedBlackBunch);
                        TempScore = TempScore + GameModel.mBetAmountRed_Black[RedBlackBunchNum] + GameModel.mBetAmountRed_Black[RedBlackBunchNum];
                        break;

                    case "18Group":                 // Select Eighteen Group
                        string EighteenBunch = SelectedBetCoin[i].name;
                        int EighteenBunchNum = int.Parse(EighteenBunch);
                        TempScore = TempScore + GameModel.mBetAmount18Group[EighteenBunchNum] + GameModel.mBetAmount18Group[EighteenBunchNum];
                        break;

                    case "RowBunch":                 // Select Row Bunch
                        string rowBunch = SelectedBetCoin[i].name;
                        int rowBunchNum = int.Parse(rowBunch);
                        TempScore = TempScore + GameModel.mBetAmountRowBunch[rowBunchNum] + GameModel.mBetAmountRowBunch[rowBunchNum];
                        break;

                    case "SingleNumber":
                        string SingleNum = SelectedBetCoin[i].name;
                        int Number = int.Parse(SingleNum);
                        TempScore = TempScore + GameModel.mBetAmountSingleNum[Number] + GameModel.mBetAmountSingleNum[Number];
                        Debug.Log("TempScore!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + TempScore);
                        if (!button.CheckMaxAmountInSide(GameModel.mBetAmountSingleNum[Number] * 2))
                            TotalMax++;
                        break;
                }

            }
            Debug.Log("Total!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + TempScore);
            // Any single spot over its limit cancels the whole double, and no amounts change.
            if (TotalMax < 1)
            {

                // The doubled total is compared with the coins currently available; if it is
                // larger the low-balance popup is shown and nothing changes.
                if (TempScore <= GameModel.mTotalCoin)                                                // Check Temp Score is less then or equal to Total Avaliable Bet
                {
                    // The doubled total must also fit the table maximum for the current play mode,
                    // which shows its own popup when it does not.
                    if (CheckOnDoubleTotalAmount(TempScore))                                          // check Bet in between Min and Max range Set
                    {
                        // Every per-number winning entry is doubled to match the doubled stakes,
                        // before any stake array is changed.
                        for (int i = 0; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
                        {
                            GameModel.TotalSingleNumberWinnigAmt[i] = GameModel.TotalSingleNumberWinnigAmt[i] * 2;
                        }
                        // Refreshes the sound handler reference by tag.
                        SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
                        for (int i = 0; i < SelectedBetCoin.Count; i++)
                        {

                            switch (SelectedBetCoin[i].transform.parent.name)
                            {
                                // Each case does the same steps: add the old amount to the total
                                // bet, take it from the coins, store the doubled amount, refresh
                                // the coin label and score, then send the added amount to the
                                // server.
                                case "Column3Group":
                                    string TempColumnName = SelectedBetCoin[i].name;
                                    int ColumnNumber = int.Parse(TempColumnName);
                                    int TempSum = GameModel.mBetAmountColumn[ColumnNumber] + GameModel.mBetAmountColumn[ColumnNumber];
                                    // Example: a column spot holding 20 adds 20 to the total bet
                                    // and removes 20 from the coins, then stores 40, so the spot's
                                    // growth equals what was charged.
                                    GameModel.mTotalBetCoin = GameModel.mTotalBetCoin + GameModel.mBetAmountColumn[ColumnNumber];
                                    GameModel.mTotalCoin = GameModel.mTotalCoin - GameModel.mBetAmountColumn[ColumnNumber];
                                    GameModel.mBetAmountColumn[ColumnNumber] = TempSum;
                                    // The chip label under the selection's GroupRefrence shows the
                                    // new doubled amount.
                                    SelectedBetCoin[i].GetComponent<GroupRefrence>().Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountColumn[ColumnNumber].ToString();
                                    Score.instance.UpdatePlayerData();
                                    // The array size must be at least the number of entries in the
                                    // group's Number list, or the fill loop runs past its end;
                                    // each entry's object name must parse as an integer.
                                    int[] Position3 = new int[3];
                                    for (int j = 0; j < SelectedBetCoin[i].GetComponent<GroupRefrence>().Number.Length; j++)
                                    {
                                        Position3[j] = int.Parse(SelectedBetCoin[i].GetComponent<GroupRefrence>().Number[j].gameObject.name);
                                    }
                                    // Half of the doubled sum is the amount just added, so the
                                    // server receives only the increase, 20 in the example above,
                                    // not the new total.
                                    ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_GROUP_3, Position3, TempSum / 2);
                                    break;
                                case "4Group":                  // Select Quard Group Number 
                                    string TempQuardName = SelectedBetCoin[i].name;
                                    int QuardNumber = int.Parse(TempQuardName);
                                    int TempSum2 = GameModel.mBetAmountQuard[QuardNumber] + GameModel.mBetAmountQuard[QuardNumber];
                                    GameModel.mTotalBetCoin = GameModel.mTotalBetCoin + GameModel.mBetAmountQuard[QuardNumber];
                                    GameModel.mTotalCoin = GameModel.mTotalCoin - GameModel.mBetAmountQuard[QuardNumber];
                                    GameModel.mBetAmountQuard[QuardNumber] = TempSum2;
                                    SelectedBetCoin[i].GetComponent<GroupRefrence>().Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountQuard[QuardNumber].ToString();
                                    Score.instance.UpdatePlayerData();
                                    int[] Position4 = new int[4];
                                    for (int j = 0; j < SelectedBetCoin[i].GetComponent<GroupRefrence>().Number.Length; j++)
                                    {
                                        Position4[j] = int.Parse(SelectedBetCoin[i].GetComponent<GroupRefrence>().Number[j].gameObject.name);
                                    }
                                    ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_GROUP_4, Position4, TempSum2 / 2);
                                    break;
                                case "2Group":                 // Select Pair Bet group
                                    string TempPairGroupName = SelectedBetCoin[i].name;
                                    int PairGroupNUmber = int.Parse(TempPairGroupName);
                                    int TempSum3 = GameModel.mBetAmountPair[PairGroupNUmber] + GameModel.mBetAmountPair[PairGroupNUmber];
                                    GameModel.mTotalBetCoin = GameModel.mTotalBetCoin + GameModel.mBetAmountPair[PairGroupNUmber];
                                    GameModel.mTotalCoin = GameModel.mTotalCoin - GameModel.mBetAmountPair[PairGroupNUmber];
                                    GameModel.mBetAmountPair[PairGroupNUmber] = TempSum3;
                                    SelectedBetCoin[i].GetComponent<GroupRefrence>().Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountPair[PairGroupNUmber].ToString();
                                    Score.instance.UpdatePlayerData();
                                    int[] Position5 = new int[2];
                                    for (int j = 0; j < SelectedBetCoin[i].GetComponent<GroupRefrence>().Number.Length; j++)
                                    {
                                        Position5[j] = int.Parse(SelectedBetCoin[i].GetComponent<GroupRefrence>().Number[j].gameObject.name);
                                    }
                                    ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_GROUP_2, Position5, TempSum3 / 2);
                                    break;
                                case "3Group":                 // Select Three Bunch Number
                                    string TempThreeBunchName = SelectedBetCoin[i].name;
                                    int ThreeBunchNUmber = int.Parse(TempThreeBunchName);
                                    int TempSum4 = GameModel.mBetAmountThreeBunch[ThreeBunchNUmber] + GameModel.mBetAmountThreeBunch[ThreeBunchNUmber];
                                    GameModel.mTotalBetCoin = GameModel.mTotalBetCoin + GameModel.mBetAmountThreeBunch[ThreeBunchNUmber];
                                    GameModel.mTotalCoin = GameModel.mTotalCoin - GameModel.mBetAmountThreeBunch[ThreeBunchNUmber];
                                    GameModel.mBetAmountThreeBunch[ThreeBunchNUmber] = TempSum4;
                                    SelectedBetCoin[i].GetComponent<GroupRefrence>().Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountThreeBunch[ThreeBunchNUmber].ToString();
                                    Score.instance.UpdatePlayerData();
                                    GameModel.mBetAmountThreeBunch[ThreeBunchNUmber] = TempSum4;
                                    int[] Position3Bunch = new int[3];
                                    for (int j = 0; j < SelectedBetCoin[i].GetComponent<GroupRefrence>().Number.Length; j++)
                                    {
                                        Position3Bunch[j] = int.Parse(SelectedBetCoin[i].GetComponent<GroupRefrence>().Number[j].gameObject.name);
                                    }
                                    ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_GROUP_3, Position3Bunch, TempSum4 / 2);
                                    break;
                                case "6Group":                 // Select Six Bunch Number
                                    string TempSixBunchName = SelectedBetCoin[i].name;
                                    int SixBunchUmber = int.Parse(TempSixBunchName);
                                    int TempSum5 = GameModel.mBetAmountSix[SixBunchUmber] + GameModel.mBetAmountSix[SixBunchUmber];
                                    GameModel.mTotalBetCoin = GameModel.mTotalBetCoin + GameModel.mBetAmountSix[SixBunchUmber];
                                    GameModel.mTotalCoin = GameModel.mTotalCoin - GameModel.mBetAmountSix[SixBunchUmber];
                                    GameModel.mBetAmountSix[SixBunchUmber] = TempSum5;
                                    SelectedBetCoin[i].GetComponent<GroupRefrence>().Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountSix[SixBunchUmber].ToString();
                                    Score.instance.UpdatePlayerData();
                                    int[] Position6Bunch = new int[6];
                                    for (int j = 0; j < SelectedBetCoin[i].GetComponent<GroupRefrence>().Number.Length; j++)
                                    {
                                        Position6Bunch[j] = int.Parse(SelectedBetCoin[i].GetComponent<GroupRefrence>().Number[j].gameObject.name);
                                    }
                                    ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_GROUP_6, Position6Bunch, TempSum5 / 2);
                                    break;
                                case "Even_&_Odd":                 // Select Column Even Odd
                                    string TempEvenOddBunchName = SelectedBetCoin[i].name;
                                    int EvenOddBunchNumber = int.Parse(TempEvenOddBunchName);
                                    int TempSum6 = GameModel.mBetAmountEvenOdd[EvenOddBunchNumber] + GameModel.mBetAmountEvenOdd[EvenOddBunchNumber];
                                    GameModel.mTotalBetCoin = GameModel.mTotalBetCoin + GameModel.mBetAmountEvenOdd[EvenOddBunchNumber];
                                    GameModel.mTotalCoin = GameModel.mTotalCoin - GameModel.mBetAmountEvenOdd[EvenOddBunchNumber];
                                    GameModel.mBetAmountEvenOdd[EvenOddBunchNumber] = TempSum6;
                                    SelectedBetCoin[i].GetComponent<GroupRefrence>().Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountEvenOdd[EvenOddBunchNumber].ToString();
                                    Score.instance.UpdatePlayerData();
                                    // Index 0 of the even/odd array is sent as the even command
                                    // and any other index as odd, matching the even=0, odd=1
                                    // layout used in CalculateWinningAmount.
                                    if (EvenOddBunchNumber == 0)
                                        ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_EVEN_NUMBER, 0, TempSum6 / 2);
                                    else
                                        ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_ODD_NUMBER, 0, TempSum6 / 2);

                                    break;
                                case "12Bunch":                 // Select Twelve Bunch
                                    string TempTwelveBunch = SelectedBetCoin[i].name;
                                    int TwelveBunchNumber = int.Parse(TempTwelveBunch);
                                    int TempSum7 = GameModel.mBetAmount12Bunch[TwelveBunchNumber] + GameModel.mBetAmount12Bunch[TwelveBunchNumber];
                                    GameModel.mTotalBetCoin = GameModel.mTotalBetCoin + GameModel.mBetAmount12Bunch[TwelveBunchNumber];
                                    GameModel.mTotalCoin = GameModel.mTotalCoin - GameModel.mBetAmount12Bunch[TwelveBunchNumber];
                                    GameModel.mBetAmount12Bunch[TwelveBunchNumber] = TempSum7;
                                    SelectedBetCoin[i].GetComponent<GroupRefrence>().Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmount12Bunch[TwelveBunchNumber].ToString();
                                    Score.instance.UpdatePlayerData();
                                    // Dozen indices 0 and 1 send the first and second dozen
                                    // commands; every other index is sent as the third.
                                    if (TwelveBunchNumber == 0)
                                        ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_FIRST_12, 0, TempSum7 / 2);
                                    else if (TwelveBunchNumber == 1)
                                        ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_SECOND_12, 0, TempSum7 / 2);
                                    else
                                        ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_THIRD_12, 0, TempSum7 / 2);
                                    break;
                                case "Red_&_Black":                 // Select Red Black Bunch
                                    string TempRedBlackBunch = SelectedBetCoin[i].name;
                                    int RedBlackBunchNumber = int.Parse(TempRedBlackBunch);
                                    int TempSum8 = GameModel.mBetAmountRed_Black[RedBlackBunchNumber] + GameModel.mBetAmountRed_Black[RedBlackBunchNumber];
                                    GameModel.mTotalBetCoin = GameModel.mTotalBetCoin + GameModel.mBetAmountRed_Black[RedBlackBunchNumber];
                                    GameModel.mTotalCoin = GameModel.mTotalCoin - GameModel.mBetAmountRed_Black[RedBlackBunchNumber];
                                    GameModel.mBetAmountRed_Black[RedBlackBunchNumber] = TempSum8;
                                    SelectedBetCoin[i].GetComponent<GroupRefrence>().Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountRed_Black[RedBlackBunchNumber].ToString();
                                    Score.instance.UpdatePlayerData();
                                    // Index 0 is sent as black and any other index as red, the
                                    // same layout CalculateWinningAmount uses for colours.
                                    if (RedBlackBunchNumber == 0)
                                        ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_BLACK_NUMBER, 0, TempSum8 / 2);
                                    else
                                        ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_RED_NUMBER, 0, TempSum8 / 2);
                                    break;
                                case "18Group":                 // Select Eighteen Group
                                    string TempEighteenBunch = SelectedBetCoin[i].name;
                                    int EighteenBunchNumber = int.Parse(TempEighteenBunch);
                                    int TempSum9 = GameModel.mBetAmount18Group[EighteenBunchNumber] + GameModel.mBetAmount18Group[EighteenBunchNumber];
                                    GameModel.mTotalBetCoin = GameModel.mTotalBetCoin + GameModel.mBetAmount18Group[EighteenBunchNumber];
                                    GameModel.mTotalCoin = GameModel.mTotalCoin - GameModel.mBetAmount18Group[EighteenBunchNumber];
                                    GameModel.mBetAmount18Group[EighteenBunchNumber] = TempSum9;
                                    SelectedBetCoin[i].GetComponent<GroupRefrence>().Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmount18Group[EighteenBunchNumber].ToString();
                                    Score.instance.UpdatePlayerData();
                                    // Index 0 is sent as the first half and any other index as the
                                    // second half.
                                    if (EighteenBunchNumber == 0)
                                        ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_FIRST_18, 0, TempSum9 / 2);
                                    else
                                        ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_SECOND_18, 0, TempSum9 / 2);
                                    break;
                                case "RowBunch":                 // Select Row Bunch
                                    string rowName = SelectedBetCoin[i].name;
                                    int tempRowBunchNumber = int.Parse(rowName);
                                    int tempSum10 = GameModel.mBetAmountRowBunch[tempRowBunchNumber] + GameModel.mBetAmountRowBunch[tempRowBunchNumber];
                                    GameModel.mTotalBetCoin = GameModel.mTotalBetCoin + GameModel.mBetAmountRowBunch[tempRowBunchNumber];
                                    GameModel.mTotalCoin = GameModel.mTotalCoin - GameModel.mBetAmountRowBunch[tempRowBunchNumber];
                                    GameModel.mBetAmountRowBunch[tempRowBunchNumber] = tempSum10;
                                    SelectedBetCoin[i].GetComponent<GroupRefrence>().Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountRowBunch[tempRowBunchNumber].ToString();
                                    Score.instance.UpdatePlayerData();
                                    // Row indices 0 and 1 send the first and second row commands;
                                    // every other index is sent as the third.
                                    if (tempRowBunchNumber == 0)
                                        ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_FIRST_ROW, 0, tempSum10 / 2);
                                    else if (tempRowBunchNumber == 1)
                                        ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_SECOND_ROW, 0, tempSum10 / 2);
                                    else
                                        ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_THIRD_ROW, 0, tempSum10 / 2);
                                    break;
                                case "SingleNumber":
                                    string TempSingleNumber = SelectedBetCoin[i].name;
                                    int SingleNumber = int.Parse(TempSingleNumber);
                                    int TempSum10 = GameModel.mBetAmountSingleNum[SingleNumber] + GameModel.mBetAmountSingleNum[SingleNumber];
                                    GameModel.mTotalBetCoin = GameModel.mTotalBetCoin + GameModel.mBetAmountSingleNum[SingleNumber];
                                    GameModel.mTotalCoin = GameModel.mTotalCoin - GameModel.mBetAmountSingleNum[SingleNumber];
                                    GameModel.mBetAmountSingleNum[SingleNumber] = TempSum10;
                                    // Single numbers keep their chip through a NumberSelection
                                    // component, not GroupRefrence like the group bets.
                                    SelectedBetCoin[i].GetComponent<NumberSelection>().Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountSingleNum[SingleNumber].ToString();
                                    Score.instance.UpdatePlayerData();
                                    // The number itself is sent as the position, with the added
                                    // half of the doubled stake.
                                    ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_SINGLE_NUMBER, SingleNumber, TempSum10 / 2);
                                    break;
                            }
                        }
                    }
                }
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
            }
        }
        else
        {
            // Zero or negative coins gets the same low-balance popup as a double that costs too
            // much.
            StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
        }
    }

    /// <summary>
    /// Rebet Repeat Bet
    /// </summary>
    public void OnClickRebetButton()
    {
        if (PlayerPrefs.GetString("vibrate") == "true")
            SoundManager.mSoundManager.PlayVibrate();
        // Like the bet handler, a lost connection sends the player to game selection instead of
        // repeating the bet.
        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
        {
            Debug.Log("Last Bet Session Id!!!!!!!!!!!!!!!!!!!!!!!" + sessionIdOfLastBet);
            Debug.Log("Current Session Id!!!!!!!!!!!!!!!!!!!!!!!" + PlayerPrefs.GetString("CurrentSesssionId"));
            // Ignored when a bet, rebet or collect has already been recorded under the current
            // session id.
            if (sessionIdOfLastBet.Equals(PlayerPrefs.GetString("CurrentSesssionId")))
            { }
            else
            {
                // The session is recorded before the balance check, so a rebet refused for low
                // balance also blocks further bet and rebet presses in this session.
                sessionIdOfLastBet = PlayerPrefs.GetString("CurrentSesssionId");
                Debug.Log("REbet button clicked  times");
                IsRebetEnable = false;
                // Any running number highlight from the last result is stopped before the old
                // stake is placed again.
                if (FunRouletteGameScript.fun.IsNumberHeighlighting)
                {
                    FunRouletteGameScript.fun.StopHeighlight();
                }
                // The saved total of the previous bet must fit the current coins and the rebet
                // button must be interactable; for example coins 1000 and saved total 300 pass.
                if (GameModel.mTotalCoin >= PlayerPrefs.GetInt("TotalBet") && rebetButton.GetComponent<Button>().interactable)
                {
                    SoundHandler.GetComponent<SoundManager>().PlaySound("BetSound");                    // Play Bet Button click sound

                    // Charges the saved stake and rebuilds the per-number winnings before
                    // GamePlay.UpdateRebetData runs, so the winnings come from the stake arrays as
                    // they are at that moment.
                    UpdateBet_AmountOnRebet();
                    GamePlay.UpdateRebetData();
                    FunRouletteGameScript.fun.ClearOldData = false;
                    FunRouletteGameScript.fun.ClearDoubleData = false;
                    // After a successful rebet the stake can be doubled.
                    doubleButton.SetActive(true);
                }
                else
                {
                    EnableBetButton(false);
                    FunRouletteGameScript.fun.ClearGamePlay();
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
                }
                // Runs on both outcomes, so the rebet button accepts one press until something
                // enables it again.
                rebetButton.GetComponent<Button>().interactable = false;
            }
        }
        else
        {
            Debug.Log("Internet was not vailable plz go for network");                                
            InternetNotAwailable();
        }
    }

    /// <summary>
    /// Update Bet Amount Area if Rebet Button Is Clicked Instead of First Bet
    /// </summary>
    private void UpdateBet_AmountOnRebet()
    {
        // Recomputes the per-number winnings and clears the last win, then takes the saved total
        // from the coins: coins 1000 with saved total 300 leave 700 credits and a bet label of
        // 300.
        CalculateWinningAmount();
        GameModel.mWinnigAmount = 0;
        GameModel.mTotalBetCoin = PlayerPrefs.GetInt("TotalBet");
        BetAmount.text = GameModel.mTotalBetCoin.ToString();
        GameModel.mTotalCoin = GameModel.mTotalCoin - GameModel.mTotalBetCoin;
        totalCredits.text = GameModel.mTotalCoin.ToString();
    }

    /// <summary>
    /// Function Used to calculate from bet history in backup then win from it in case of winning and if server not send win update request
    /// </summary>
    private void CalculateWinningAmount()
    {
        // Builds, for each number 0 to 36, what it would pay if it won, from the current stake
        // arrays; each bet type gets its own array so overlapping bets add up in the final sum
        // instead of overwriting each other.
        int[] single = new int[37];
        int[] column = new int[37];
        int[] rowBunch = new int[37];
        int[] twelveBunch = new int[37];
		int[] redBlackBunch = new int[37];
		int[] eighteenBunch = new int[37];
		int[] evenOddBunch = new int[37];
		int[] pairGroup = new int[37];
		int[] pairGroupR = new int[37];
		int[] pairGroupVT = new int[37];
		int[] pairGroupUHt = new int[37];
		int[] pairGroupUVT = new int[37];
		int[] pairGroupUU = new int[37];
        //        single number winning 

        for (int i = 0; i < GameModel.mBetAmountSingleNum.Length; i++)
        {
            // A single-number bet pays 36 times its stake on that number; the local arrays hold 37
            // entries, so the single-number stake array must not be longer.
            single[i] = GameModel.mBetAmountSingleNum[i] * 36;
        }                   // Iterate In Loop


        //Column
        int r = 0;                                              // Local parameter
        // Every loop below starts at 1, so number 0 is paid only through the single-number bet.
        for (int i = 1; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
        {
            if (i == 1 || i == 2 || i == 3)
            {
                r = 0;                                          // column 0
            }
            else if (i == 4 || i == 5 || i == 6)
            {
                r = 1;                                          // column 1
            }
            else if (i == 7 || i == 8 || i == 9)
            {
                r = 2;                                          // column 2
            }
            else if (i == 10 || i == 11 || i == 12)
            {
                r = 3;                                          // column 3
            }
            else if (i == 13 || i == 14 || i == 15)
            {
                r = 4;                                          // column 4
            }
            else if (i == 16 || i == 17 || i == 18)
            {
                r = 5;                                          // column 5
            }
            else if (i == 19 || i == 20 || i == 21)
            {
                r = 6;                                          // column 6
            }
            else if (i == 22 || i == 23 || i == 24)
            {
                r = 7;                                          // column 7
            }
            else if (i == 25 || i == 26 || i == 27)
            {
                r = 8;                                          // column 8
            }
            else if (i == 28 || i == 29 || i == 30)
            {
                r = 9;                                         // column 9
            }
            else if (i == 31 || i == 32 || i == 33)
            {
                r = 10;                                         // column 10
            }
            else if (i == 34 || i == 35 || i == 36)
            {
                r = 11;                                         // column 11
            }
            // Each stake in mBetAmountColumn covers three numbers in a run: index r = (number − 1)
            // / 3, so number 7 reads index 2, and a stake of 10 there pays 120 for each of 7, 8
            // and 9.
            column[i] = GameModel.mBetAmountColumn[r] * 12;                                 // Data stored as single in number
        }

        //Row
        r = 0;                                                                              // Local Variable
        for (int i = 1; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)                                                      // Iterate loop
        {
            // Numbers divisible by 3 use row 0, numbers leaving remainder 2 use row 1, and those
            // leaving remainder 1 use row 2; each row stake pays 3 times on its twelve numbers.
            if (i == 3 || i == 6 || i == 9 || i == 12 || i == 15 || i == 18 || i == 21 || i == 24 || i == 27 || i == 30 || i == 33 || i == 36)
            {
                r = 0;                                                      // Row 0  
            }
            else if (i == 2 || i == 5 || i == 8 || i == 11 || i == 14 || i == 17 || i == 20 || i == 23 || i == 26 || i == 29 || i == 32 || i == 35)
            {
                r = 1;                                                      // Row 1
            }
            else if (i == 1 || i == 4 || i == 7 || i == 10 || i == 13 || i == 16 || i == 19 || i == 22 || i == 25 || i == 28 || i == 31 || i == 34)
            {
                r = 2;                                                      // Row 2
            }
            // The stake array for rows must have at least three entries.
            rowBunch[i] = GameModel.mBetAmountRowBunch[r] * 3;                                                                // And Store Data As singleNum
        }

        //12Bunch
        r = 0;                                  // Local Variable 
        for (int i = 1; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
        {
            // 1–12 read dozen index 0, 13–24 index 1 and 25–36 index 2, each paying 3 times its
            // stake.
            if (i <= 12)
            {
                r = 0;                                                          // 12 ge 0
            }
            else if (i >= 13 && i <= 24)
            {
                r = 1;                                                          // 12 ge 1
            }
            else if (i >= 25 && i <= 36)
            {
                r = 2;                                                          // 12 ge 2
            }
            twelveBunch[i] = GameModel.mBetAmount12Bunch[r] * 3;
        }

        //Red Black
        r = 0;                          // Local Variable
        for (int i = 1; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
        {
            // Numbers in this list read colour index 1 and all others from 1 to 36 read index 0,
            // each paying twice its stake.
            if (i == 1 || i == 3 || i == 5 || i == 7 || i == 9 || i == 12 || i == 14 || i == 16 || i == 18 || i == 19 || i == 21 || i == 23 || i == 25 || i == 27 || i == 30 || i == 32 || i == 34 || i == 36)
            {
                r = 1;                                                                             // if Red
            }
            else
            {
                r = 0;                                                                             // lese Black
            }
            redBlackBunch[i] = GameModel.mBetAmountRed_Black[r] * 2;                                                                           // store Double Amount For Corresponding Number
        }

        //18Group
        r = 0;                                      // Local Variable
        for (int i = 1; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
        {
            if (i <= 18)
            {
                r = 0;                                  // if 18 Group Lower
            }
            else
            {
                r = 1;                                  // lese 
            }
            // 1–18 read index 0 and 19–36 index 1, each paying twice its stake.
            eighteenBunch[i] = GameModel.mBetAmount18Group[r] * 2;                                  // Store Double Amount
        }

        //Even_Odd
        r = 0;                          // Local Variable
        for (int i = 1; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
        {
            // Even numbers read index 0 and odd numbers index 1, each paying twice its stake.
            if (i % 2 == 0)
            {
                r = 0;                  // EVen
            }
            else
            {
                r = 1;                  // Odd
            }
            evenOddBunch[i] = GameModel.mBetAmountEvenOdd[r] * 2;               // Store Data As Double
        }

        //for Horiz 
        r = 0;                          // Local Variable
        // Pair stakes at indices 3 to 35 each cover two numbers three apart: index k pays 18 times
        // on number k − 2 here and on number k + 1 in the next loop, so index 3 pays on 1 and 4.
        for (int i = 1; i < 34; i++)
        {
            r = i + 2;
            pairGroup[i] = GameModel.mBetAmountPair[r] * 18;
        }

        //For Vrt
        r = 0;
        for (int i = 1; i < 34; i++)
        {
            r = i + 2;
            // Same pair indices as the loop above, shifted three numbers up to give the second
            // number of each pair.
            pairGroupR[i + 3] = GameModel.mBetAmountPair[r] * 18;
        }

        //For HT
        r = 0;
        // Odd pair indices 37 to 59 cover side-by-side numbers: index 2i + 35 pays on 3i here and
        // on 3i − 1 in the loop after next, so index 37 pays on 3 and 2; the pair array must reach
        // index 59.
        for (int i = 1; i < 13; i++)
        {
            r = i * 2 + 35;
            // Targets 3, 6, … 36.
            pairGroupVT[(i * 3)] = GameModel.mBetAmountPair[r] * 18;
        }

        //For UHT
        r = 0;
        // Even pair indices 36 to 58 cover the other side-by-side pairs: index 2i + 34 pays on 3i
        // − 1 here and on 3i − 2 in the last pair loop, so index 36 pays on 2 and 1.
        for (int i = 1; i < 13; i++)
        {
            r = i * 2 + 34;
            // The target index 2i + (i − 1) is 3i − 1, giving 2, 5, … 35.
            pairGroupUHt[(i * 2 + (i - 1))] = GameModel.mBetAmountPair[r] * 18;
        }

        //For UVT
        r = 0;
        // The second half of the odd pair indices, writing their stake onto numbers 2, 5, … 35.
        for (int i = 1; i < 13; i++)
        {
            r = i * 2 + 35;
            pairGroupUVT[(i * 2 + (i - 1))] = GameModel.mBetAmountPair[r] * 18;
        }

        //For UUU
        r = 0;
        // The second half of the even pair indices, writing their stake onto numbers 1, 4, … 34.
        for (int i = 1; i < 13; i++)
        {
            r = i * 2 + 34;
            pairGroupUU[(i * 3 - 2)] = GameModel.mBetAmountPair[r] * 18;
        }

        // singleA1 to singleA11 hold one six-number bet each and singleA12 holds all four-number
        // bets; six-number ranges overlap, so each gets its own array.
        int[] singleA1 = new int[37];
        int[] singleA2 = new int[37];
        int[] singleA3 = new int[37];
        int[] singleA4 = new int[37];
        int[] singleA5 = new int[37];
        int[] singleA6 = new int[37];
        int[] singleA7 = new int[37];
        int[] singleA8 = new int[37];
        int[] singleA9 = new int[37];
        int[] singleA10 = new int[37];
        int[] singleA11 = new int[37];
        int[] singleA12 = new int[37];

        //Six bunch group book
        r = 0;
        // Six-number stake index i covers numbers 3i + 1 to 3i + 6 and pays 6 times; for example
        // index 1 covers 4 to 9. Only indices 0 to 10 are read.
        for (int i = 0; i < GameModel.mBetAmountSix.Length; i++)
        {
            // Zero stakes are skipped, which leaves those entries at zero.
            if (GameModel.mBetAmountSix[i] > 0)                // No zero in the Six Bunch Array
            {
                if (i == 0)                                         // If I Is Zero 
                {
                    for (int g = 1; g <= 6; g++)                    // Run The loop Of Six 
                    {
                        singleA1[g] = GameModel.mBetAmountSix[i] * 6;
                    }
                }
                else if (i == 1)
                {
                    for (int g = 4; g <= 9; g++)
                    {
                        singleA2[g] = GameModel.mBetAmountSix[i] * 6;
                    }
                }
                else if (i == 2)
                {
                    for (int g = 7; g <= 12; g++)
                    {
                        singleA3[g] = GameModel.mBetAmountSix[i] * 6;
                    }
                }
                else if (i == 3)
                {
                    for (int g = 10; g <= 15; g++)
                    {
                        singleA4[g] = GameModel.mBetAmountSix[i] * 6;
                    }
                }
                else if (i == 4)
                {
                    for (int g = 13; g <= 18; g++)
                    {
                        singleA5[g] = GameModel.mBetAmountSix[i] * 6;
                    }
                }
                else if (i == 5)
                {
                    for (int g = 16; g <= 21; g++)
                    {
                        singleA6[g] = GameModel.mBetAmountSix[i] * 6;
                    }
                }
                else if (i == 6)
                {
                    for (int g = 19; g <= 24; g++)
                    {
                        singleA7[g] = GameModel.mBetAmountSix[i] * 6;
                    }
                }
                else if (i == 7)
                {
                    for (int g = 22; g <= 27; g++)
                    {
                        singleA8[g] = GameModel.mBetAmountSix[i] * 6;
                    }
                }
                else if (i == 8)
                {
                    for (int g = 25; g <= 30; g++)
                    {
                        singleA9[g] = GameModel.mBetAmountSix[i] * 6;
                    }
                }
                else if (i == 9)
                {
                    for (int g = 28; g <= 33; g++)
                    {
                        singleA10[g] = GameModel.mBetAmountSix[i] * 6;
                    }
                }
                else if (i == 10)
                {
                    for (int g = 31; g <= 36; g++)
                    {
                        singleA11[g] = GameModel.mBetAmountSix[i] * 6;
                    }
                }
            }
        }

        //4Group
        for (int i = 0; i < GameModel.mBetAmountQuard.Length; i++)
        {
            // Four-number stake index i covers 3b + 1 + c, 3b + 2 + c, 3b + 4 + c and 3b + 5 + c
            // with b = i / 2 and c = i % 2, so index 0 covers 1, 2, 4, 5 and index 21 covers 32,
            // 33, 35, 36; indices above 21 add nothing.
            if (GameModel.mBetAmountQuard[i] > 0)
            {
                // Each four-number stake pays 9 times its amount on every number it covers.
                int AmountQuard = GameModel.mBetAmountQuard[i] * 9;
                if (i == 0)
                {
                    // Four-number groups overlap, so each write adds to what earlier groups left
                    // in the shared array instead of replacing it.
                    singleA12[1] = AmountQuard + singleA12[1];
                    singleA12[2] = AmountQuard + singleA12[2];
                    singleA12[4] = AmountQuard + singleA12[4];
                    singleA12[5] = AmountQuard + singleA12[5];
                }
                else if (i == 1)
                {
                    singleA12[2] = AmountQuard + singleA12[2];
                    singleA12[3] = AmountQuard + singleA12[3];
                    singleA12[5] = AmountQuard + singleA12[5];
                    singleA12[6] = AmountQuard + singleA12[6];
                }
                else if (i == 2)
                {
                    singleA12[4] = AmountQuard + singleA12[4];
                    singleA12[5] = AmountQuard + singleA12[5];
                    singleA12[7] = AmountQuard + singleA12[7];
                    singleA12[8] = AmountQuard + singleA12[8];
                }
                else if (i == 3)
                {
                    singleA12[5] = AmountQuard + singleA12[5];
                    singleA12[6] = AmountQuard + singleA12[6];
                    singleA12[8] = AmountQuard + singleA12[8];
                    singleA12[9] = AmountQuard + singleA12[9];
                }

                else if (i == 4)
                {
                    singleA12[7] = AmountQuard + singleA12[7];
                    singleA12[8] = AmountQuard + singleA12[8];
                    singleA12[10] = AmountQuard + singleA12[10];
                    singleA12[11] = AmountQuard + singleA12[11];
                }
                else if (i == 5)
                {
                    singleA12[8] = AmountQuard + singleA12[8];
                    singleA12[9] = AmountQuard + singleA12[9];
                    singleA12[11] = AmountQuard + singleA12[11];
                    singleA12[12] = AmountQuard + singleA12[12];
                }

                else if (i == 6)
                {
                    singleA12[10] = AmountQuard + singleA12[10];
                    singleA12[11] = AmountQuard + singleA12[11];
                    singleA12[13] = AmountQuard + singleA12[13];
                    singleA12[14] = AmountQuard + singleA12[14];
                }
                else if (i == 7)
                {
                    singleA12[11] = AmountQuard + singleA12[11];
                    singleA12[12] = AmountQuard + singleA12[12];
                    singleA12[14] = AmountQuard + singleA12[14];
                    singleA12[15] = AmountQuard + singleA12[15];
                }
                else if (i == 8)
                {
                    singleA12[13] = AmountQuard + singleA12[13];
                    singleA12[14] = AmountQuard + singleA12[14];
                    singleA12[16] = AmountQuard + singleA12[16];
                    singleA12[17] = AmountQuard + singleA12[17];
                }
                else if (i == 9)
                {
                    singleA12[14] = AmountQuard + singleA12[14];
                    singleA12[15] = AmountQuard + singleA12[15];
                    singleA12[17] = AmountQuard + singleA12[17];
                    singleA12[18] = AmountQuard + singleA12[18];
                }
                else if (i == 10)
                {
                    singleA12[16] = AmountQuard + singleA12[16];
                    singleA12[17] = AmountQuard + singleA12[17];
                    singleA12[19] = AmountQuard + singleA12[19];
                    singleA12[20] = AmountQuard + singleA12[20];
                }
                else if (i == 11)
                {
                    singleA12[17] = AmountQuard + singleA12[17];
                    singleA12[18] = AmountQuard + singleA12[18];
                    singleA12[20] = AmountQuard + singleA12[20];
                    singleA12[21] = AmountQuard + singleA12[21];
                }
                else if (i == 12)
                {
                    singleA12[19] = AmountQuard + singleA12[19];
                    singleA12[20] = AmountQuard + singleA12[20];
                    singleA12[22] = AmountQuard + singleA12[22];
                    singleA12[23] = AmountQuard + singleA12[23];
                }
                else if (i == 13)
                {
                    singleA12[20] = AmountQuard + singleA12[20];
                    singleA12[21] = AmountQuard + singleA12[21];
                    singleA12[23] = AmountQuard + singleA12[23];
                    singleA12[24] = AmountQuard + singleA12[24];
                }
                else if (i == 14)
                {
                    singleA12[22] = AmountQuard + singleA12[22];
                    singleA12[23] = AmountQuard + singleA12[23];
                    singleA12[25] = AmountQuard + singleA12[25];
                    singleA12[26] = AmountQuard + singleA12[26];
                }
                else if (i == 15)
                {
                    singleA12[23] = AmountQuard + singleA12[23];
                    singleA12[24] = AmountQuard + singleA12[24];
                    singleA12[26] = AmountQuard + singleA12[26];
                    singleA12[27] = AmountQuard + singleA12[27];
                }

                else if (i == 16)
                {
                    singleA12[25] = AmountQuard + singleA12[25];
                    singleA12[26] = AmountQuard + singleA12[26];
                    singleA12[28] = AmountQuard + singleA12[28];
                    singleA12[29] = AmountQuard + singleA12[29];
                }
                else if (i == 17)
                {
                    singleA12[26] = AmountQuard + singleA12[26];
                    singleA12[27] = AmountQuard + singleA12[27];
                    singleA12[29] = AmountQuard + singleA12[29];
                    singleA12[30] = AmountQuard + singleA12[30];
                }
                else if (i == 18)
                {
                    singleA12[28] = AmountQuard + singleA12[28];
                    singleA12[29] = AmountQuard + singleA12[29];
                    singleA12[31] = AmountQuard + singleA12[31];
                    singleA12[32] = AmountQuard + singleA12[32];
                }
                else if (i == 19)
                {
                    singleA12[29] = AmountQuard + singleA12[29];
                    singleA12[30] = AmountQuard + singleA12[30];
                    singleA12[32] = AmountQuard + singleA12[32];
                    singleA12[33] = AmountQuard + singleA12[33];
                }
                else if (i == 20)
                {
                    singleA12[31] = AmountQuard + singleA12[31];
                    singleA12[32] = AmountQuard + singleA12[32];
                    singleA12[34] = AmountQuard + singleA12[34];
                    singleA12[35] = AmountQuard + singleA12[35];
                }
                else if (i == 21)
                {
                    singleA12[32] = AmountQuard + singleA12[32];
                    singleA12[33] = AmountQuard + singleA12[33];
                    singleA12[35] = AmountQuard + singleA12[35];
                    singleA12[36] = AmountQuard + singleA12[36];
                }
            }
        }

        // The winning table must not have more than 37 entries, since every local array is read at
        // the same index.
        for (int i = 0; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
        {
            // A number's total is the sum of every bet type that covers it; for example a stake of
            // 10 on number 7 alone and 10 on even gives 360 for 7 and 20 for every even number.
            GameModel.TotalSingleNumberWinnigAmt[i] = single[i] + column[i] + rowBunch[i] + twelveBunch[i] + redBlackBunch[i]
			+
			eighteenBunch[i] + evenOddBunch[i] + pairGroup[i] + pairGroupR[i] + pairGroupVT[i] + pairGroupUHt[i] + pairGroupUVT[i] + pairGroupUU[i] + singleA12[i] + singleA1[i] + singleA2[i] + singleA3[i]
                                                      + singleA4[i] + singleA5[i] + singleA6[i] + singleA7[i] + singleA8[i] + singleA9[i] + singleA10[i] + singleA11[i];
        }
    }

    /// <summary>
    /// Client Send Request to server On Take Button...Server send response to start TakeButton Animation
    /// </summary>
    public void OnClickTakeButton()
    {
        // Collecting requires a connection; without one the player goes to game selection with the
        // winnings still uncollected.
        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
        {
            // Recording the session here means bet and rebet presses later in this same session
            // are ignored.
            sessionIdOfLastBet = PlayerPrefs.GetString("CurrentSesssionId");
            SoundHandler.GetComponent<SoundManager>().PlayTakeSound();                          // Play Take Button Click Sound
            FunRouletteGameScript.fun.Gameplaymessage("Demo");                                  //  Play Demo text show in message
            if (FunRouletteGameScript.fun.IsNumberHeighlighting)
            {
                FunRouletteGameScript.fun.StopHeighlight();
            }
            // Both clear flags are set true here and set false by a successful rebet.
            FunRouletteGameScript.fun.ClearOldData = true;                                      // Clear All Data till recently bet
            FunRouletteGameScript.fun.ClearDoubleData = true;
            FunRouletteGameScript.fun.ShowTimer = true;                                        // Show Timer 
            StopTimerAnnimation = false;              // Stop Timer Annimation PArameter
            GameModel.IsTakeButtonEnable = false;   // Disable intractable parameter of take button
            stopTime = false;                       // Enable Timer
            // The labels must hold whole numbers, or int.Parse throws a FormatException.
            winAmountPoints = int.Parse(winAmount.text);                // Take WInning amount on Take button click
            Debug.Log("OnClickTakeButton!!!!!!!!!!!!!!!!!!!!!!!!!!!" + winAmountPoints);
            creditsPoints = int.Parse(totalCredits.text);               // Take User Generated Points on take button click
            // With no winnings the timer and flags above are still reset, but no balance or server
            // update happens.
            if (winAmountPoints > 0)                                // If WInning amount is greater then zero
            {
                // Zeroes the bet total and label before the balance changes.
                InitializeBet();                                    // initalize bet
                if (winAmountPoints < 5000)                       // Make TakeButton Animation speed in controlled ammount with respected to winning amount
                {
                    TakeAnnimSpeed = 4000;
                }

                else if (winAmountPoints < 10000)
                {
                    TakeAnnimSpeed = 2;
                }

                else if (winAmountPoints < 20000)
                {
                    TakeAnnimSpeed = 2;
                }
                else if (winAmountPoints < 30000)
                {
                    TakeAnnimSpeed = 2;
                }
                else if (winAmountPoints < 40000)
                {
                    TakeAnnimSpeed = 2;
                }
                else if (winAmountPoints < 50000)
                {
                    TakeAnnimSpeed = 2;
                }
                else if (winAmountPoints > 50000)
                {
                    TakeAnnimSpeed = 2;
                }
                // Set before the coroutines start so a quit press during the count is refused.
                IsPlayingTakeAnnim = true;                                                      // To enable Move to  logbywith respected to take button animation true before star taekanimation
                // Credits the winning amount to the model, notifies the server and brings back the
                // rebet button before the animations run.
                resetData();                                                                       // Reset Button Functionallity data
                // Both coroutines run side by side: one flies a coin for one second, the other
                // counts the label values.
                StartCoroutine(_TakeMoveCoin());                                                // To Start Take Button Annimation after getting sucessfull response from server
                StartCoroutine(IncrementTotalScore());                                          // Show Take Points With Rasped to time
            }
        }
        else
        {
            Debug.Log("Internet was not vailable plzgo for network");
            InternetNotAwailable();

        }
    }

    /// <summary>
    /// Flies a copy of the take-coin object to its destination over one second and then destroys
    /// it.
    /// </summary>
    public IEnumerator _TakeMoveCoin()
    {
        // The short wait means the label text is read slightly after the count coroutine has
        // started changing it.
        yield return new WaitForSeconds(0.01f);
        GameObject TakeCoinMovestart = Instantiate(TakeCoinMove);
        // Passing false keeps the prefab's local position under the new parent instead of its
        // world position.
        TakeCoinMovestart.transform.SetParent(TakeCoinMoveparent.transform, false);                 // Set Parent To Coin Object 
        TakeCoinMovestart.transform.GetChild(0).gameObject.GetComponent<Text>().text = winAmount.text;      // Send winning amount after getting response from server form server
        Vector3 startpos = TakeCoinMovestart.transform.position;                                // Cache Object start postion
        Vector3 destpos = TakeCoinMovedest.transform.position;                                 // Cache Object Dest posyion
        float time = 1f;                                                                        // animation time
        float i = 0f;
        float rate = 1f / time;
        // i rises by the frame's deltaTime each step, so the move takes about one second at any
        // frame rate; Lerp clamps i at 1, so the last frame lands exactly on the destination.
        while (i < 1f)                                                                          // Move Object From one place to another
        {
            i += Time.deltaTime * rate;
            TakeCoinMovestart.transform.position = Vector3.Lerp(startpos, destpos, i);
            yield return null;
        }
        // The copy is destroyed once the move finishes, so each collect leaves nothing behind.
        Destroy(TakeCoinMovestart);                                                             // To Destoy Instaitiate take Annimation Object
    }

    /// <summary>
    /// Initialize Bets Amount with respected to credits 
    /// </summary>
    public void InitializeBet()
    {
        // Only the total bet and its label are reset; the per-spot stake arrays are left as they
        // are.
        GameModel.mTotalBetCoin = 0;
        BetAmount.text = 0.ToString();
    }

    /// <summary>
    /// Update Credits From one palce to another 
    /// </summary>
    /// <returns></returns>
    IEnumerator IncrementTotalScore()
    {
        // Counts the winnings into the credits in ten equal steps: with 500 won and 1000 credits,
        // each step moves 50, so the credits read 1050, 1100 … 1500 while the win label falls 450,
        // 400 … 0.
        decimal incrementValue = winAmountPoints / 10;
        decimal TempWinAmount = winAmountPoints;
        decimal TempcreditsPoints = creditsPoints;
        decimal Time = 0;
        Debug.Log("::::::::::::::::::::::::::::::::::::::::::::::creditsPoints::::::::" + creditsPoints);
        Debug.Log("::::::::::::::::::::::::::::::::::::::::::::::winAmountPoints::::::::" + winAmountPoints);
        // The loop starts at 1 and steps by a tenth of the win, so it runs ten times for whole
        // amounts; it relies on the win being positive, since a zero step would never end.
        for (decimal i = 1; i <= winAmountPoints; i += incrementValue)
        {
            TempcreditsPoints += incrementValue;
            totalCredits.text = TempcreditsPoints.ToString();
            winAmount.text = (TempWinAmount -= incrementValue).ToString();
            // The wait is always zero seconds, which yields one frame per step, so the count takes
            // ten frames.
            yield return new WaitForSeconds((float)Time);
        }
        // The final values are set from the captured totals, not the stepped ones, so rounding in
        // the steps never leaves the labels off.
        creditsPoints = creditsPoints + winAmountPoints;
        totalCredits.text = creditsPoints.ToString();
        // The new credit total is also stored as the game balance, truncated to a whole number.
        GameModel.GameBalance = (long)creditsPoints;
        winAmountPoints = 0;
        winAmount.text = winAmountPoints.ToString();
        Debug.Log("::::::::::::::::::::::::::::::::::::::::::::::creditsPoints::After Done::::::" + creditsPoints);
        IsPlayingTakeAnnim = false;                                                                     // set is playing take annimation to false
        StopCoroutine(IncrementTotalScore());
        // For CrownAndAnchor
        if (OnTakeButtonHideData != null)
        {
            // Listeners hide their data only after the count has finished.
            OnTakeButtonHideData();
        }
    }

    /// <summary>
    /// Reset ButtonFunctionality
    /// </summary>
    private void resetData()
    {
        // The local coin total gains the win at once; the server request below carries the same
        // amount.
        GameModel.mTotalCoin = GameModel.mTotalCoin + GameModel.mWinnigAmount;                          // Temporay update coin with respect to winig amount (again updates after got response from server)
        // Marks that the server has not yet confirmed the collect for this session.
        IsTakeSessionUpdated = false;
        // The server callback is empty, so no response is handled here; the 1 marks the request
        // type.
        ServerConnection.server.UpdateUserCreditsrequest(GameModel.mWinnigAmount, PlayerPrefs.GetString("CurrentSesssionId"), 1, (SFSObject data) => { });
        // Moves the server session forward after the collect.
        ServerConnection.server.UpdateSessionId(1);
        IsRebetEnable = true;                                                                           // Enable Rebet is true
        rebetButton.SetActive(true);                                                                    // Enable Rebet Button
        rebetButton.GetComponent<Button>().interactable = true;                                         // Make is intractable true of Rebet Button object
        Debug.Log("Update Credits on server intake button!!!!!!!!!!!!!!!!");
        // The table collider is turned off so no new chips are placed until a bet or rebet turns
        // it on again.
        tableCollider.GetComponent<BoxCollider>().enabled = false;                                         // Make Table Collider False
    }
    /// <summary>
    /// Backing field for CanQuitFromGamePlay, set true by OnclickQuitButton when the quit leaves
    /// with bet or rebet still offered.
    /// </summary>
    private bool PressQuitButton;               // Check Are pressing quit button
    public bool CanQuitFromGamePlay             // Can Quit From GamePlay
    {
        get
        {
            return PressQuitButton;
        }
        set
        {
            PressQuitButton = value;
        }
    }

    /// <summary>
    /// when get false network popup Quit Button
    /// </summary>
    public void NetWorkErrorPopup()
    {
        // Past 49 seconds of the round clock the status key is set to 1 before leaving.
        if (FunRouletteGameScript.fun.gameTime > 49.0f)              // at time 50 second
        {
            PlayerPrefs.SetInt("AmountStatus", 1);
        }
        // A pending network popup or a late round clock sends the player to the login scene;
        // otherwise the normal quit runs.
        if (ServerConnection.server.NetPopup || FunRouletteGameScript.fun.gameTime > 49.0f)
        {
            ServerConnection.server.NetPopup = false;                           // Make Net Popup False
            GameModel.LogOutReason = "Ideal";                                   // Give reason of LogOut as Ideal
            SmartFoxConnection.Connection = null;                               // SMART FOX connection null
            GameModel.mSelectedGame = SelectedGame.None;                        // SelectedGame none
            // Before the login scene loads, the connection reference is cleared and no game is
            // selected.
            Application.LoadLevel("Login");                                     // LOad Login screen
        }
        else
            OnclickQuitButton();                    // Call Quit Button
    }

    public void OnclickQuitButton()
    {
        // The loading bar is shown on every quit press, including one refused during the take
        // animation.
        Loadingbar.SetActive(true);                                             // Enable Loading bar
        SoundManager.mSoundManager.StopSound();                                 // STop loopung sound
        Debug.Log("Click Quit Button");
        // A quit pressed while winnings are still being counted is refused so the balance update
        // is not cut short.
        if (!IsPlayingTakeAnnim)                                                // If Is playing take annimation is false
        {
            SoundHandler.GetComponent<SoundManager>().PlaySound("ExitSound");   // PLay Exit Sound
            // A non-interactable take button means there are no winnings waiting, so the quit
            // returns any bet on the table to the coins first.
            if (!takeButton.GetComponent<Button>().interactable)                // If take button not intractable
            {
                // With rebet still offered the bet is returned and the quit is marked as allowed.
                if (rebetButton.activeSelf && rebetButton.GetComponent<Button>().interactable)  // IF Rebet Button enable 
                {
                    CanQuitFromGamePlay = true;                             // Quit
                    Debug.Log("enable rebet button");                       // Message
                    FunRouletteGameScript.fun.ClearGamePlay();              // Clear Game Play
                    // Adds the staked total back to the player's coins.
                    GameModel.mTotalCoin += GameModel.mTotalBetCoin;        // To increase credits 
                    Debug.Log("QuitNormally!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                }
                else if (betButton.activeSelf && betButton.GetComponent<Button>().interactable)     // If Bet Button Enable
                {
                    CanQuitFromGamePlay = true;
                    Debug.Log("enable bet button");                     
                    GameModel.mTotalCoin = GameModel.mTotalCoin + GameModel.mTotalBetCoin;          // Update Creadits from one palce to another
                    FunRouletteGameScript.fun.ClearGamePlay();                  // Clear GamePLay DATA
                    Debug.Log("QuitNormally!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                }
                else // if Taking award
                {
                    // Any other state also returns the staked total and then resets every game
                    // value.
                    GameModel.mTotalCoin = GameModel.mTotalCoin + GameModel.mTotalBetCoin;          // Update Creadits from one palce to another
                    Debug.Log("Quit button normally");
                    FunRouletteGameScript.fun.ClearGamePlay();          // Clear Game DATA
                    GameModel.ResetAllValue();                          // Reset All Value
                    Debug.Log("QuitNormally!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                }
                float TempTime = FunRouletteGameScript.fun.gameTime;
                // The server is told about the quit only while the round clock is strictly between
                // 10 and 50 seconds.
                if (TempTime < 50 && TempTime > 10)
                    ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_QUIT, 0, 0);
            }
            else       // If Take not pressed
            {
                // With winnings waiting the table and game values are reset without returning any
                // stake.
                FunRouletteGameScript.fun.ClearGamePlay();                  // Clear GamePlay DAta
                GameModel.ResetAllValue();                                  // Reset All Game Parameters
                float TempTime = FunRouletteGameScript.fun.gameTime;
                if (TempTime < 50 && TempTime > 10)
                    ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_QUIT, 0, 0);
            }
            // Runs whenever the quit is not refused, moving the player out of the game zone.
            ServerConnection.server.ChangeZone();           // Call to change zone for the purpose of leave the current game zone in lobbyScene                                 
                                                            // Change zone to move to lobby
        }
    }

    /// <summary>
    /// Removes all chips from the table and tells the server, then hides rebet and double; offline
    /// it does nothing except the vibration.
    /// </summary>
    public void Clear()
    {
        if (PlayerPrefs.GetString("vibrate") == "true")
            SoundManager.mSoundManager.PlayVibrate();
        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
        {
            // Marks that the board was emptied by the clear button.
            clearBtn = true;                                                    // If Click clear button
            FunRouletteGameScript.fun.ClearGamePlay();                          // Clear Game play data
            ServerConnection.server.clearAll();                                 // Repeat Clear Data 
                                                                                // Disable Rebet and Double 
            rebetButton.SetActive(false);
            doubleButton.SetActive(false);
        }
    }

    void OnGUI()
    {
    }

    /// <summary>
    /// Starts SpinIEnum, which slides the game panel out or back depending on count.
    /// </summary>
    public void Spin()
    {
        StartCoroutine(SpinIEnum());
    }

    public IEnumerator SpinIEnum()
    {
        // count flips before the move starts, so a second Spin during the 0.3-second slide starts
        // the opposite move while the first is still running.
        if (count == 0)
        {
            count = 1;
            Vector3 startpos = GamePanel.transform.position;
            Vector3 destpos = OuterPoint.transform.position;
            float time = 0.3f;
            float i = 0f;
            float rate = 1f / time;
            // i rises by deltaTime / 0.3 each frame, so the slide takes about 0.3 seconds.
            while (i < 1f)
            {
                i += Time.deltaTime * rate;
                GamePanel.transform.position = Vector3.Lerp(startpos, destpos, i);
                yield return null;
            }
        }
        else if (count == 1)
        {
            count = 0;
            Vector3 startpos = GamePanel.transform.position;
            Vector3 destpos = InnerPoint.transform.position;
            float time = 0.3f;
            float i = 0f;
            float rate = 1f / time;
            while (i < 1f)
            {
                i += Time.deltaTime * rate;
                GamePanel.transform.position = Vector3.Lerp(startpos, destpos, i);
                yield return null;
            }
        }
    }
    /// <summary>
    /// Check Total Bet Amount As Per GamePlay Mode
    /// </summary>
    /// <returns></returns>
    public bool CheckTotalAmount()
    {
        // Both the current total and the total after adding the selected coin must fit the mode's
        // table maximum: 50000, 100000, 200000 or 300000. For example 49900 plus a 200 coin is
        // 50100, which fails in the play-now mode.
        bool CanPlaceBet = false;
        switch (Constants.GamePLay)
        {
            case Constants.GamePlay_PlayNow:
                // The first check is implied by the second whenever the selected coin is not
                // negative.
                if (GameModel.mTotalBetCoin <= 50000 && GameModel.mTotalBetCoin + GameModel.mSelectedCoin <= 50000)
                    CanPlaceBet = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Maximum 50000 Bet Is Allowed"));
                break;
            case Constants.GamePlay_500:
                if (GameModel.mTotalBetCoin <= 100000 && GameModel.mTotalBetCoin + GameModel.mSelectedCoin <= 100000)
                    CanPlaceBet = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Maximum 100000 Bet Is Allowed"));
                break;
            case Constants.GamePlay_2000:
                if (GameModel.mTotalBetCoin <= 200000 && GameModel.mTotalBetCoin + GameModel.mSelectedCoin <= 200000)
                    CanPlaceBet = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Maximum 200000 Bet Is Allowed"));
                break;
            case Constants.GamePlay_5000:
                if (GameModel.mTotalBetCoin <= 300000 && GameModel.mTotalBetCoin + GameModel.mSelectedCoin <= 300000)
                    CanPlaceBet = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Maximum 300000 Bet Is Allowed"));
                break;
        }
        // A mode not listed leaves the result false with no popup.
        return CanPlaceBet;
    }

    /// <summary>
    /// Check Total Bet Amount When Double Button Is Pressed
    /// </summary>
    /// <returns></returns>
    public bool CheckOnDoubleTotalAmount(int Total)
    {
        // Checks a total already computed by the caller, as OnClickDoubleButton does with the
        // doubled stake, against the same mode maximums; an unknown mode returns false with no
        // popup.
        bool CanPlaceBet = false;
        switch (Constants.GamePLay)
        {
            case Constants.GamePlay_PlayNow:
                if (Total <= 50000)
                    CanPlaceBet = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Maximum 50000 Bet Is Allowed"));
                break;
            case Constants.GamePlay_500:
                if (Total <= 100000)
                    CanPlaceBet = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Maximum 100000 Bet Is Allowed"));
                break;
            case Constants.GamePlay_2000:
                if (Total <= 200000)
                    CanPlaceBet = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Maximum 200000 Bet Is Allowed"));
                break;
            case Constants.GamePlay_5000:
                if (Total <= 300000)
                    CanPlaceBet = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Maximum 300000 Bet Is Allowed"));
                break;
        }
        return CanPlaceBet;
    }

    /// <summary>
    /// To Check Max Amount for a partical side
    /// </summary>
    /// <param name="Total"></param>
    /// <returns></returns>
    public bool CheckMaxAmountInSide(int Total)
    {
        // Per-spot maximums by mode are 5000, 10000, 50000 and 100000; the popup is shown on every
        // failed call, and an unknown mode returns false with no popup.
        bool CanPlaceBet = false;
        switch (Constants.GamePLay)
        {
            case Constants.GamePlay_PlayNow:
                if (Total <= 5000)
                    CanPlaceBet = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Maximum 5000 Bet Is Allowed"));
                break;
            case Constants.GamePlay_500:
                if (Total <= 10000)
                    CanPlaceBet = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Maximum 10000 Bet Is Allowed"));
                break;
            case Constants.GamePlay_2000:
                if (Total <= 50000)
                    CanPlaceBet = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Maximum 50000 Bet Is Allowed"));
                break;
            case Constants.GamePlay_5000:
                if (Total <= 100000)
                    CanPlaceBet = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Maximum 100000 Bet Is Allowed"));
                break;
        }
        return CanPlaceBet;
    }

    /// <summary>
    /// To Check Coin Amount for Given side With respected to Total amount
    /// </summary>
    /// <param name="Total"></param>
    /// <returns></returns>
    public bool CheckMinAmountOutSide(int Total)
    {
        // Outside-bet minimums by mode are 10, 1000, 4000 and 10000; a smaller total shows the
        // popup and returns false, and an unknown mode returns false with no popup.
        bool CanPlace = false;
        switch (Constants.GamePLay)
        {
            case Constants.GamePlay_PlayNow:
                if (Total >= 10)
                    CanPlace = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Minimum 10 Bet Is Allowed"));
                break;
            case Constants.GamePlay_500:
                if (Total >= 1000)
                    CanPlace = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Minimum 1000 Bet Is Allowed"));
                break;
            case Constants.GamePlay_2000:
                if (Total >= 4000)
                    CanPlace = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Minimum 4000 Bet Is Allowed"));
                break;
            case Constants.GamePlay_5000:
                if (Total >= 10000)
                    CanPlace = true;
                else
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Minimum 10000 Bet Is Allowed"));
                break;
        }
        return CanPlace;
    }

    /// <summary>
    /// Passing true does nothing; passing false polls once per frame until the round clock is
    /// strictly between 10 and 50 seconds, then turns the table collider off.
    /// </summary>
    IEnumerator ToggleCollider(bool IsEnable)
    {
        bool IsDone = false;
        if (!IsEnable)
        {
            while (!IsDone)
            {
                // The clock is read again on every frame, so the collider stays on for however
                // long the clock stays outside that range.
                if (FunRouletteGameScript.fun.gameTime < 50.0f && FunRouletteGameScript.fun.gameTime > 10.0f)
                {
                    IsDone = true;
                    tableCollider.GetComponent<BoxCollider>().enabled = false;
                }
                yield return null;
            }
        }
    }

}
