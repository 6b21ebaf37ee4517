/*
 * Runs one Magical Compass round from the shared timer in Update. Once per cycle it asks the
 * server for the time, the winning number and the last ten results. It starts the wheel when the
 * timer drops below 1 and plays the result six seconds later, then settles winnings and bet
 * buttons while the spin is marked running. Bets, coin totals, winnings and the running flag live
 * in the static GameModel, which the bet, rebet, take and quit singletons also read and write.
 * Keyboard shortcuts mirror the buttons, and the timer also triggers an automatic bet when betting
 * time runs out.
 */
using UnityEngine;
using UnityEngine.UI;
public class MagicalCompassGamePlay : MonoBehaviour {


    /// <summary>
    /// Parent whose children each hold a Text at child index 1 showing the coins on one compass
    /// position, in the same order as GameModel.MagicalCompassBet.
    /// </summary>
    public  GameObject mPlacedCoin;

    /// <summary>
    /// Set once the round data has been requested, so the server calls go out only once per cycle;
    /// it is cleared again while the timer is between 40 and 41.
    /// </summary>
    private bool IsRoundDataRequested;
    // Use this for initialization
    void Start ()
    {
        // Registers this game first so the shared bet, take and quit code take their
        // MagicalCompass branches.
        GameModel.mSelectedGame = SelectedGame.MagicalCompass;
        // Restores the bet and rebet button state from the bet and winnings carried over in
        // GameModel.
        BetRebetFunctionality.mBetRebetFunctionality.InitializeBetAndRebet(GameModel.mTotalBetCoin, GameModel.mWinnigAmount);
        // With winnings still pending, the timer stops calculating when the stored current session
        // id differs from the session id.
        if (GameModel.mWinnigAmount > 0)
        {
            //also chk sesssion id
            if (PlayerPrefs.GetString("CurrentSesssionId") != PlayerPrefs.GetString("SessionId"))
            {
                Timer.mTimer.CanTimeCalculate = false;
            }
        }
        else
        {
        }
     
    }
	
	// Update is called once per frame
	void Update () 
	{
        // Keyboard shortcuts: Q or Escape quits, and T or Space takes the winnings when the take
        // button is interactable.
        if(Input.GetKeyDown(KeyCode.Q)|| Input.GetKeyDown(KeyCode.Escape))
        {
            OnclickQuitButton();
        }
        if (Input.GetKeyDown(KeyCode.T) || Input.GetKeyDown(KeyCode.Space))
        {
            if (TakeFunctionality.mTakeFunctionality.TakeButtonIntractable)
            {
                OnClickTakeButton();
            }
        }
        // B, or releasing Enter/Return, places the bet only when the bet button is both
        // interactable and active.
        if (Input.GetKeyDown(KeyCode.B)     ||Input.GetKeyUp("enter") || Input.GetKeyUp("return"))
        {
            if(BetRebetFunctionality.mBetRebetFunctionality.BetButton.interactable && BetRebetFunctionality.mBetRebetFunctionality.BetButton.gameObject.activeSelf)
            {
                Debug.Log("click on bet "+ BetRebetFunctionality.mBetRebetFunctionality.BetButton.interactable+ " 222 "+ BetRebetFunctionality.mBetRebetFunctionality.BetButton.gameObject.activeSelf);
                OnClicBetButton();
            }
        }
        // Enter/Return is also checked here, so one release can run both the bet and the rebet in
        // the same frame if both buttons are usable at once.
        if (Input.GetKeyDown(KeyCode.R)     ||Input.GetKeyUp("enter") || Input.GetKeyUp("return"))
        {
            if (BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.interactable && BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.gameObject.activeSelf)
            {
                Debug.Log("click on Rebet " + BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.interactable + " 2222 " + BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.gameObject.activeSelf);
                OnClickRebetButton();
            }
        }
        // Past 58 the time, winning number and last ten numbers are requested; the game id comes
        // from GameList keyed by the enum name, e.g. "MagicalCompass".
        if(!IsRoundDataRequested && Timer.mTimer.StartingTime > 58)
        {
            IsRoundDataRequested = true;
            Debug.Log("ServerTimer!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            ServerConnection.server.GetTime();
            ServerConnection.server.WinningNoOfGame(GameModel.GameList[GameModel.mSelectedGame.ToString()]);
            ServerConnection.server.GetLastTenNumbers(GameModel.GameList[GameModel.mSelectedGame.ToString()]);
        }
        // Below 1 the spin starts once, because SlotRunning blocks re-entry. The message reflects
        // whether real coins are bet, and the result clip is scheduled six seconds after the
        // "newww" clip starts.
        if (Timer.mTimer.StartingTime < 1 && !GameModel.SlotRunning)
        {
            GameModel.SlotRunning = true;
            if(GameModel.mTotalBetCoin > 0)
            {
                RewardMessage.MessageInGamePlay.MagicalCompassMessage("Real", "GamePlay");
            }
            else
            {
                RewardMessage.MessageInGamePlay.MagicalCompassMessage("Demo", "GamePlay");
            }
            MagicalCompassWheel.mMagicalCompassWheel.PlayAnimation("newww");
            Invoke("PlayFinalAnimtion", 6f);
        }
        // Rearms the round-data request for the next cycle.
        if(Timer.mTimer.StartingTime > 40 && Timer.mTimer.StartingTime < 41)
        {
            IsRoundDataRequested = false;
        }
        // Runs every frame after 10 while SlotRunning is set. SlotRunning is cleared only once the
        // wheel clip has stopped, so the settling below can repeat over several frames.
        if (Timer.mTimer.StartingTime > 10 && GameModel.SlotRunning)
        {
            if(!MagicalCompassWheel.mMagicalCompassWheel.WheelAnnimation.isPlaying)
            {
                GameModel.SlotRunning = false;
            }
            // With a win, the bets are kept only if coins plus winnings still exceed the bet. E.g.
            // 20 coins, 100 won and a bet of 50 leave 70, so rebet stays offered; otherwise all
            // bets are cleared.
            if (GameModel.mWinnigAmount > 0)
            {
                UpdateScore_Winning_Bet_Amt.mUpdateScore_Winning_Bet_Amt.UpdateWinningAmt(GameModel.mWinnigAmount);
                TakeFunctionality.mTakeFunctionality.InitiazeTakeBtn(GameModel.mWinnigAmount, (int)GameModel.mTotalCoin);
                if ((GameModel.mTotalCoin + GameModel.mWinnigAmount) - GameModel.mTotalBetCoin > 0 && GameModel.mTotalBetCoin > 0)
                    BetRebetFunctionality.mBetRebetFunctionality.InitializeBetAndRebet(GameModel.mTotalBetCoin, GameModel.mWinnigAmount);
                else
                    InitializeBet();
            }
            else
            {
                
                // Without a win, betting is reopened and the coin labels reset to 0. E.g. 100
                // coins and a bet of 50 leave 50, so rebet stays offered, while a bet of 100
                // leaves 0 and clears the bets.
                BetRebetFunctionality.mBetRebetFunctionality.CanPlaceBet = true;
                PlacedCoin(true);
                if ((GameModel.mTotalCoin - GameModel.mTotalBetCoin) > 0 && GameModel.mTotalBetCoin > 0)
                    BetRebetFunctionality.mBetRebetFunctionality.InitializeBetAndRebet(GameModel.mTotalBetCoin, GameModel.mWinnigAmount);
                else
                    InitializeBet();
            }
            // UpdateLastData
            ManageLast10Data.mManageLast10Data.ShowlastData(GameModel.LastTenNumbers);

        }
        // Past 50 the round is over: the time-over message is shown every frame, and a bet still
        // pending on the bet button is submitted automatically.
        if(Timer.mTimer.StartingTime > 50)
        {
            RewardMessage.MessageInGamePlay.MagicalCompassMessage("TimeOver", "GamePlay");
            if (BetRebetFunctionality.mBetRebetFunctionality.BetButton.interactable  && BetRebetFunctionality.mBetRebetFunctionality.BetButton.gameObject.activeSelf)
            OnClicBetButton();
            else
            {
                // Otherwise a rebet that is still offered is discarded by clearing all bets and
                // resetting both button states, and betting is closed.
                if (BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.interactable  && BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.gameObject.activeSelf)
                {
                    InitializeBet();
                    BetRebetFunctionality.mBetRebetFunctionality.BetAndReButtonState(BetRebetFunctionality.mBetRebetFunctionality.BetButton, false, true);
                    BetRebetFunctionality.mBetRebetFunctionality.BetAndReButtonState(BetRebetFunctionality.mBetRebetFunctionality.ReBetButton, false, false);
                }
                BetRebetFunctionality.mBetRebetFunctionality.CanPlaceBet = false;
            }
        }
        
	}

    /// <summary>
    /// Zeroes the total bet and every per-position bet in GameModel; the displayed coin labels are
    /// not touched.
    /// </summary>
    private void InitializeBet()
    {
        Debug.Log("initialize bet " + GameModel.MagicalCompassBet.Length);
        GameModel.mTotalBetCoin = 0;
        for (int i = 0; i < GameModel.MagicalCompassBet.Length; i++)
        {
            GameModel.MagicalCompassBet[i] = 0;
        }
    }
    /// <summary>
    /// Called by Invoke six seconds after the spin starts. Results above 9 map to the wheel
    /// position minus 10, so 13 plays clip "3". Winnings use the raw number so CalculatWiningAmt
    /// can pick the higher multiplier, and they are only computed when something was bet.
    /// </summary>
    private void PlayFinalAnimtion()
    {
        Debug.Log("WinningNumber "+ServerConnection.server.WinningNumber);
        int WinningNumber  =  ServerConnection.server.WinningNumber;
        if(WinningNumber > 9)
        {
            WinningNumber -= 10;
        }
        MagicalCompassWheel.mMagicalCompassWheel.PlayAnimation(WinningNumber+ "");
        if (GameModel.mTotalBetCoin > 0)
        {
            GameModel.mWinnigAmount = CalculatWiningAmt(ServerConnection.server.WinningNumber, GameModel.MagicalCompassBet);
        }
    }
    /// <summary>
    /// Clears all bets in the static GameModel before handing over to the quit logic.
    /// </summary>
    public void OnclickQuitButton()
    {
        InitializeBet();
        QuitFunctionality.mQuitFunctionality.QuitButtonAction();
    }
    /// <summary>
    /// The winnings and coins are passed to TakeFunctionality before GameModel changes, so its
    /// counting starts from the old totals. Afterwards the winnings move into the coin total and
    /// are zeroed. Without internet the player is sent back to game selection.
    /// </summary>
    public void OnClickTakeButton()
    {
        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
        {
            Debug.Log("Network at OnClickTakeButton " + Application.internetReachability);
            BetRebetFunctionality.mBetRebetFunctionality.CanPlaceBet = true;
            TakeFunctionality.mTakeFunctionality.ClickTakeButton(GameModel.mWinnigAmount, (int)GameModel.mTotalCoin, PlayerPrefs.GetString("SessionId"), GameModel.GameList[GameModel.mSelectedGame.ToString()]);
            GameModel.mTotalCoin = GameModel.mWinnigAmount + GameModel.mTotalCoin;
            GameModel.mWinnigAmount = 0;
            PlacedCoin(true);
        }
        else
        {
            Debug.Log("Internet was not vailable plzgo for network");
            InternetNotAwailable();
        }
    }
    /// <summary>
    /// hide true writes "0" on every label, and false shows the current bet per position. In the
    /// false case, MagicalCompassBet must have at least as many entries as mPlacedCoin has
    /// children.
    /// </summary>
    public void PlacedCoin(bool hide)
    {
        if (mPlacedCoin != null)
        {
            if (hide)
            {
                for (int i = 0; i < mPlacedCoin.transform.childCount; i++)
                {
                    mPlacedCoin.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = "0";
                }
            }
            else
            {
                for (int i = 0; i < mPlacedCoin.transform.childCount; i++)
                {
                    mPlacedCoin.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = GameModel.MagicalCompassBet[i] + "";
                }
            }
        }
        else
        {
            Debug.Log("mPlacedCoin obj null exception");
        }
    }
    /// <summary>
    /// Only roulette clears its state here. For every game the connection is dropped, scene
    /// callbacks are unregistered and the GameSelection scene is loaded.
    /// </summary>
    void InternetNotAwailable()
    {
        switch (GameModel.mSelectedGame)
        {
            case SelectedGame.roulette:
                FunRouletteGameScript.fun.ClearGamePlay();
                GameModel.ResetAllValue();
                break;
            case SelectedGame.CrownAndAnchor:
                break;
            case SelectedGame.MagicalCompass:
                break;
        }
        SmartFoxConnection.Connection = null;
        ServerConnection.server.UnregisterSFSSceneCallbacks();
        Application.LoadLevel("GameSelection");
    }
    public void OnClicBetButton()
    {
        Debug.Log("OnClicBetButton ");
        BetRebetFunctionality.mBetRebetFunctionality.BetButtonAction(GameModel.MagicalCompassBet);
    }
    /// <summary>
    /// Shows the previous bets again and deducts their total from the coins, then passes the new
    /// balance to the rebet singleton.
    /// </summary>
    public void OnClickRebetButton()
    {
        PlacedCoin(false);
        GameModel.mTotalCoin -=  GameModel.mTotalBetCoin;
        UpdateScore_Winning_Bet_Amt.mUpdateScore_Winning_Bet_Amt.UpdateScore((int)GameModel.mTotalCoin);
        BetRebetFunctionality.mBetRebetFunctionality.ReBetButtonAction(GameModel.MagicalCompassBet, (int)GameModel.mTotalCoin, GameModel.mTotalBetCoin);
    }
    /// <summary>
    /// Results 0-9 pay 9 times the bet on that position, and results above 9 pay 18 times the bet
    /// on position result minus 10. E.g. 13 with 20 on position 3 pays 360, and 4 with 20 on
    /// position 4 pays 180. The resulting index must lie within placedBet.
    /// </summary>
    private int CalculatWiningAmt(int winningNumb, int[] placedBet)
    {
        int Multiplier = 0;
        if(winningNumb> 9)
        {
            Multiplier = 18;
            winningNumb = winningNumb-10;
        }
        else
        {
            Multiplier = 9;
        }
        return placedBet[winningNumb] * Multiplier;
    }
}
