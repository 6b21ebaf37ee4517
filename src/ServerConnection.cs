/*
 * Bridges the gameplay scenes to the shared SmartFox client. Awake starts a 180-second ping,
 * publishes this instance through the static server field and takes over
 * SmartFoxConnection.Connection, rebinding the login, logout, connection-lost and
 * extension-response listeners. The public request methods build SFSObject payloads, mostly
 * carrying the decrypted stored user id and the CurrentSesssionId from PlayerPrefs, and send
 * ExtensionRequests; many also arm a MaxRequestTime Invoke that the matching reply cancels. Every
 * reply arrives in OnExtensionResponse, which switches on the command name, updates GameModel,
 * PlayerPrefs and the game scripts, runs any stored callback and may load Login or GameSelection.
 * FixedUpdate pumps sfs.ProcessEvents so that queued events reach these handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;

/// <summary>
/// Other scripts reach this component through the static server field, which points at whichever
/// instance ran Awake most recently.
/// </summary>
public class ServerConnection : MonoBehaviour
{
    /// <summary>
    /// Set to true on every path that shows NetWorkErrorPopup; nothing in this class sets it back
    /// to false.
    /// </summary>
    [HideInInspector]
    public bool NetPopup=false;
    /// <summary>
    /// Assigned in CheckInternetConnectivity and stays null when no shared connection exists. Awake
    /// schedules PingServer before this is assigned, and FixedUpdate skips ProcessEvents while it
    /// is null.
    /// </summary>
    SmartFox sfs;
    /// <summary>
    /// Parsed from the winningNumber string of a WinningNumberOfGame reply; a negative value sends
    /// the player back to GameSelection.
    /// </summary>
    public int WinningNumber;
    /// <summary>
    /// Holds the last serverTime from a ServerTimer reply. It is written only in the roulette
    /// branch, which also copies it into gameTime and into the ServerTime PlayerPref.
    /// </summary>
    public int time;
    public static ServerConnection server;
    /// <summary>
    /// Raw comma-separated lastTenData string from the most recent successful
    /// LastTenGameWinningNumber reply.
    /// </summary>
    string arr;
    public string[] Last10Numb;
    /// <summary>
    /// Mirrors the Availability flag of the latest SessionValid reply.
    /// </summary>
    public bool IsValidSessionId;
    /// <summary>
    /// Holds the result_wheel string of the latest WinnerSessionId reply.
    /// </summary>
    public string winnerSessionId;

    /// <summary>
    /// Each stored callback below is set only by the request overload that takes one and is never
    /// cleared. A later reply of the same command therefore still calls the last stored delegate,
    /// even when that request came from the overload without a callback.
    /// </summary>
    public delegate void TimeLoadedDelegate(SFSObject data);
    TimeLoadedDelegate TimeLoadedCallback;

    public delegate void UpdateUserCreditDelegate(SFSObject data);
    UpdateUserCreditDelegate UpdateUserCreditCallback;

    public delegate void UpdateSessionDelegate(SFSObject data);
    UpdateSessionDelegate UpdateSessionCallback;

    public delegate void WinningNumDelegate(SFSObject data);
    WinningNumDelegate WinningNumCallback;

    public delegate void PlayerGameInfoDelegate(ISFSObject data);
    PlayerGameInfoDelegate PlayerGameInfoCallback;

    /// <summary>
    /// True from an "unknown" connection loss until connectionissue runs three seconds later.
    /// </summary>
    public bool connectionproblem = false;
    /// <summary>
    /// Allows CheckAndUpdateUserCreditsValidity to be resent automatically only once after a failed
    /// reply. A "true" reply resets the flag, so another single resend is allowed after the next
    /// failure.
    /// </summary>
    bool IsCreditsValidityResent;

    /// <summary>
    /// COMMAND_KEY is the payload key under which the bet and remove requests send their command,
    /// and the strings below are the values callers pass as Param_COMMAND. These are public
    /// serialized fields, so values saved on the component in a scene take precedence over these
    /// initializers.
    /// </summary>
    public string COMMAND_KEY = "COMMAND_KEY";
    public string COMMAND_SINGLE_NUMBER = "COMMAND_SINGLE_NUMBER";
    public string COMMAND_EVEN_NUMBER = "COMMAND_EVEN_NUMBER";
    public string COMMAND_ODD_NUMBER = "COMMAND_ODD_NUMBER";
    public string COMMAND_BLACK_NUMBER = "COMMAND_BLACK_NUMBER";
    public string COMMAND_RED_NUMBER = "COMMAND_RED_NUMBER";
    public string COMMAND_FIRST_12 = "COMMAND_FIRST_12";
    public string COMMAND_SECOND_12 = "COMMAND_SECOND_12";
    public string COMMAND_THIRD_12 = "COMMAND_THIRD_12";
    public string COMMAND_FIRST_18 = "COMMAND_FIRST_18";
    public string COMMAND_SECOND_18 = "COMMAND_SECOND_18";
    public string COMMAND_FIRST_ROW = "COMMAND_FIRST_ROW";
    public string COMMAND_SECOND_ROW = "COMMAND_SECOND_ROW";
    public string COMMAND_THIRD_ROW = "COMMAND_THIRD_ROW";
    public string COMMAND_QUIT = "COMMAND_QUIT";
    public string COMMAND_GROUP_2 = "COMMAND_GROUP_2";
    public string COMMAND_GROUP_3 = "COMMAND_GROUP_3";
    public string COMMAND_GROUP_4 = "COMMAND_GROUP_4";
    public string COMMAND_GROUP_6 = "COMMAND_GROUP_6";


    /// <summary>
    /// Delay in seconds before a request's timeout method is invoked, unless the reply cancels it
    /// first.
    /// </summary>
    float MaxRequestTime = 2;

    /// <summary>
    /// Order matters: server must be set before other scripts call into this component, and
    /// CheckInternetConnectivity may immediately load Login when no connection exists.
    /// </summary>
    private void Awake()
    {
        StartPinging();
        server = this;
        CheckInternetConnectivity();
    }

    /// <summary>
    /// Cancels the pending request timeouts so they do not fire after the component has been
    /// disabled.
    /// </summary>
    private void OnDisable()
    {
        CancelInvoke("GetLastTenNumbersTmeOut");
        CancelInvoke("UpdateLiveGameBalanceOnServerTmeOut");
        CancelInvoke("UpdateWinnerAmtAfterTakeTmeOut");
        CancelInvoke("UpdateUserCreditsrequestTmeOut");
        CancelInvoke("UpdateSessionIdTmeOut");
        CancelInvoke("WinningNoOfGameTmeOut");
        CancelInvoke("UpdateUserDetailsOnServerTmeOut");
        CancelInvoke("FetchLastFiveDataForCrownAnchorTmeOut");
    }

    /// <summary>
    /// Adopts the shared client. It first removes every listener still attached from earlier scenes
    /// and then adds this component's four handlers, so each event is handled once, here. With no
    /// connection it clears the game selection and loads Login, leaving sfs null.
    /// </summary>
    void CheckInternetConnectivity()
    {
        if (SmartFoxConnection.Connection == null)
        {
            Debug.Log("Check for connection  is null ");
            GameModel.mSelectedGame = SelectedGame.None;
            Application.LoadLevel("Login");
            return;
        }
        else
        {
            Debug.Log("Already Connected in Server Connection OnConnectionLost loaded");
            sfs = SmartFoxConnection.Connection;
            // Without this, handlers registered by a previous scene or by an earlier load of this
            // scene would also receive events, and every reply would be processed more than once.
            sfs.RemoveAllEventListeners();

        }

        sfs.AddEventListener(SFSEvent.LOGIN, OnLogin);
        sfs.AddEventListener(SFSEvent.LOGOUT, OnLogout);
        sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
        Debug.Log("ServerTimer!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        // Requests the round timer right away; the parameterless GetTime also schedules
        // LiveUpdateAmt five seconds later.
        GetTime();
        Debug.Log("in game play ServerConnection useing Zone " + sfs.CurrentZone);

    }

    #region Server Communication
    /// <summary>
    /// The first call happens without delay, and later calls follow every 180 seconds for as long
    /// as the component keeps the invoke alive. OnLogin calls this again after a zone change.
    /// </summary>
    public void StartPinging()
    {
        InvokeRepeating("PingServer", 0f, 180f);
    }

    /// <summary>
    /// Keep-alive request; the ALIVE payload gets no case in OnExtensionResponse.
    /// </summary>
    public void PingServer()
    {
        Debug.Log("PingRequestHandler!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("msg_ping_pong", "ALIVE");
        sfs.Send(new ExtensionRequest("PingRequestHandler", obj));
    }

    /// <summary>
    /// Part of the zone-change sequence: ChangeZone sends a LogoutRequest, the server's logout
    /// event lands here, and this logs back in with the decrypted stored user name and an empty
    /// password. It joins the zone named by Enum.GetName for CurrentZone.RulletZone, and the
    /// resulting LOGIN event is handled by OnLogin.
    /// </summary>
    private void OnLogout(BaseEvent e)
    {
        print("OnLogout ServerConnection");
        sfs.Send(new LoginRequest(StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey), string.Empty, Enum.GetName(typeof(CurrentZone), CurrentZone.RulletZone)));
    }

    /// <summary>
    /// Removes every listener from the shared client, including those of other components. After
    /// this, OnExtensionResponse receives nothing until a scene calls CheckInternetConnectivity
    /// again.
    /// </summary>
    public void UnregisterSFSSceneCallbacks()
    {
        sfs.RemoveAllEventListeners();
    }

    /// <summary>
    /// Stores the callback and asks for the player's saved game state. A PlayerGameInfo reply with
    /// dbResult "true" goes through AssignPlayerInfo, which restores GameModel and then calls this
    /// callback. No timeout is armed for this request.
    /// </summary>
    public void GetPlayerInformation(PlayerGameInfoDelegate PlayerGameInfoSuccess)
    {
        PlayerGameInfoCallback = PlayerGameInfoSuccess;
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        UnityEngine.Debug.Log("Request for GetPlayerInformation " + obj.GetDump());
        sfs.Send(new ExtensionRequest("PlayerGameInfo", obj));
    }

    /// <summary>
    /// Requests the winning-number history for the given game type. A successful reply fills
    /// GameModel.LastTenNumbers. No timeout is armed here, although the reply handler cancels
    /// GetLastTenNumbersTmeOut.
    /// </summary>
    public void GetLastTenNumbers(int GameId)
    {
        ISFSObject obj = new SFSObject();
        obj.PutInt("gameTypeId", GameId);
        Debug.Log("Request for LastTenGameWinningNumber" + obj.GetDump());
        sfs.Send(new ExtensionRequest("LastTenGameWinningNumber", obj));
    }

    /// <summary>
    /// Called only after a successful CheckAndUpdateUserCreditsValidity reply. It reads TotalBet,
    /// which UpdateUserDetailsOnServer wrote just before, and sends game type 1 on every call. The
    /// post-bet balance is taken from the text of the object tagged ScoreText, so a scene without
    /// that tag makes FindGameObjectWithTag return null and this line throw.
    /// </summary>
    void UpdateLiveGameBalanceOnServer()
    {
        ISFSObject obj = new SFSObject();
        obj.PutInt("totalBetAmt", PlayerPrefs.GetInt("TotalBet"));
        obj.PutInt("gameTypeId", 1);
        obj.PutUtfString("initial_bal", GameModel.GameBalance.ToString());
        obj.PutUtfString("after_bet_bal", GameObject.FindGameObjectWithTag("ScoreText").GetComponent<Text>().text);
        obj.PutUtfString("session_id", PlayerPrefs.GetString("CurrentSesssionId"));
        Debug.Log("userId!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        obj.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        // The timeout is armed before Send, and the UpdateLiveGameBalance reply cancels it.
        Invoke("UpdateLiveGameBalanceOnServerTmeOut", MaxRequestTime);
        UnityEngine.Debug.Log("Request for UpdateLiveGameBalance " + obj.GetDump());
        sfs.Send(new ExtensionRequest("UpdateLiveGameBalance", obj));
    }

    /// <summary>
    /// The reply to this request only cancels the timeout and writes a log line.
    /// </summary>
    public void UpdateWinnerAmtAfterTake()
    {
        Debug.Log("Request for winning amnt update ");
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));

        Debug.Log("request for UpdateWinnerAmtAfterTake : " + obj.GetDump());
        Invoke("UpdateWinnerAmtAfterTakeTmeOut", MaxRequestTime);
        sfs.Send(new ExtensionRequest("UpdateWinnerAmtAfterTake", obj));
    }

    /// <summary>
    /// Asks the server for any pending balance change. The liveUpdateAmt reply adds the amount to
    /// mTotalCoin and answers with TxStatusUpdate. This request uses the key userid, not user_id.
    /// </summary>
    public void LiveUpdateAmt()
    {
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("userid", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));

        Debug.Log("LiveUpdateAmt !!!!!!!!!!!!!! : " + obj.GetDump());
        sfs.Send(new ExtensionRequest("liveUpdateAmt", obj));

    }
    /// <summary>
    /// Acknowledgement sent after a liveUpdateAmt amount has been applied locally.
    /// OnExtensionResponse has no case for its reply.
    /// </summary>
    public void TxStatusUpdate()
    {
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("userid", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        obj.PutUtfString("msg", "Amt Updated SuccessFully");
        Debug.Log("TxStatusUpdate!!!!!!!!!!!!!!!!!!!!!!!! : " + obj.GetDump());
        sfs.Send(new ExtensionRequest("TxStatusUpdate", obj));
    }

    /// <summary>
    /// Settles a round's winnings. This overload adds win_Number from
    /// FunRouletteGameScript.fun.winnumber and takes final_bal from Score.instance, so both objects
    /// must exist. The UpdateUserCredits reply calls the stored callback only when dbResult is
    /// "true" and the coin total is not above the threshold checked there.
    /// </summary>
    public void UpdateUserCreditsrequest(int WinningAmt, string WinningSessionId, int gameTypeId, UpdateUserCreditDelegate UpdateUserCreditCallback)
    {
        this.UpdateUserCreditCallback = UpdateUserCreditCallback;
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        obj.PutInt("winAmt", WinningAmt);
        obj.PutInt("win_Number",FunRouletteGameScript.fun.winnumber);
        obj.PutUtfString("session_id", WinningSessionId);
        obj.PutInt("gameTypeId", gameTypeId);
        obj.PutUtfString("final_bal", Score.instance.ScoreText.text);
        Debug.Log("Request for UpdateUserCredits" + obj.GetDump());
        Invoke("UpdateUserCreditsrequestTmeOut", MaxRequestTime);
        sfs.Send(new ExtensionRequest("UpdateUserCredits", obj));
    }

    /// <summary>
    /// Same request without win_Number. It reads final_bal from the object tagged ScoreText and
    /// leaves any earlier stored UpdateUserCreditCallback in place.
    /// </summary>
    public void UpdateUserCreditsrequest(int WinningAmt, string WinningSessionId, int gameTypeId)
    {
        ISFSObject obj = new SFSObject();
        Debug.Log("UpdateUserCreditsrequest!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        obj.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        obj.PutInt("winAmt", WinningAmt);
        obj.PutUtfString("session_id", WinningSessionId);
        obj.PutInt("gameTypeId", gameTypeId);
        obj.PutUtfString("final_bal", GameObject.FindGameObjectWithTag("ScoreText").GetComponent<Text>().text);
        Debug.Log("Request for UpdateUserCredits" + obj.GetDump());
        Invoke("UpdateUserCreditsrequestTmeOut", MaxRequestTime);
        sfs.Send(new ExtensionRequest("UpdateUserCredits", obj));
    }

    /// <summary>
    /// Reached only from FetchLastFiveDataForCrownAnchorTmeOut. It clears roulette state, closes
    /// and forgets the shared connection, detaches listeners and returns to GameSelection.
    /// </summary>
    void InternetNotAwailable()
    {
        Debug.Log("in InternetNotAwailable");
        switch (GameModel.mSelectedGame)
        {
            case SelectedGame.roulette:
                FunRouletteGameScript.fun.ClearGamePlay();
                GameModel.ResetAllValue();
                break;
            case SelectedGame.CrownAndAnchor:
                break;
        }
        SmartFoxConnection.OnApplicationQuit();
        SmartFoxConnection.Connection = null;
        // The sfs field still references the client after SmartFoxConnection.Connection has been
        // set to null, so listener removal still reaches it.
        server.UnregisterSFSSceneCallbacks();
        GameModel.mSelectedGame = SelectedGame.None;
        Application.LoadLevel("GameSelection");
    }

    /// <summary>
    /// Flattens every roulette bet array into one list in a fixed order: single numbers, columns,
    /// quads, pairs, three-bunches, sixes, even/odd, dozens, red/black, halves, rows. That order
    /// fixes each bet's position in the allBets string built by UpdateUserDetailsOnServer, so
    /// moving a loop changes what every position means.
    /// </summary>
    List<int> CalculateCoinPlacement()
    {
        List<int> mList = new List<int>();
        int i;
        for (i = 0; i < GameModel.mBetAmountSingleNum.Length; i++)
        {
            mList.Add(GameModel.mBetAmountSingleNum[i]);
        }
        for (i = 0; i < GameModel.mBetAmountColumn.Length; i++)
        {
            mList.Add(GameModel.mBetAmountColumn[i]);
        }
        for (i = 0; i < GameModel.mBetAmountQuard.Length; i++)
        {
            mList.Add(GameModel.mBetAmountQuard[i]);
        }
        for (i = 0; i < GameModel.mBetAmountPair.Length; i++)
        {
            mList.Add(GameModel.mBetAmountPair[i]);
        }

        for (i = 0; i < GameModel.mBetAmountThreeBunch.Length; i++)
        {
            mList.Add(GameModel.mBetAmountThreeBunch[i]);
        }

        for (i = 0; i < GameModel.mBetAmountSix.Length; i++)
        {
            mList.Add(GameModel.mBetAmountSix[i]);
        }
        for (i = 0; i < GameModel.mBetAmountEvenOdd.Length; i++)
        {
            mList.Add(GameModel.mBetAmountEvenOdd[i]);
        }

        for (i = 0; i < GameModel.mBetAmount12Bunch.Length; i++)
        {
            mList.Add(GameModel.mBetAmount12Bunch[i]);
        }
        for (i = 0; i < GameModel.mBetAmountRed_Black.Length; i++)
        {
            mList.Add(GameModel.mBetAmountRed_Black[i]);
        }
        for (i = 0; i < GameModel.mBetAmount18Group.Length; i++)
        {
            mList.Add(GameModel.mBetAmount18Group[i]);
        }
        for (i = 0; i < GameModel.mBetAmountRowBunch.Length; i++)
        {
            mList.Add(GameModel.mBetAmountRowBunch[i]);
        }
        return mList;
    }

    /// <summary>
    /// This is the only request whose timeout acts: with no reply within MaxRequestTime,
    /// FetchLastFiveDataForCrownAnchorTmeOut calls InternetNotAwailable and tears the connection
    /// down.
    /// </summary>
    public void FetchLastFiveDataForCrownAnchor()
    {
        ISFSObject obj = new SFSObject();
        UnityEngine.Debug.Log("Requst for FetchLastFiveDataForCrownAnchor ");
        Invoke("FetchLastFiveDataForCrownAnchorTmeOut", MaxRequestTime);
        sfs.Send(new ExtensionRequest("FetchLastFiveDataForCrownAnchor", obj));
    }

    /// <summary>
    /// Starts the zone change. The logout triggers OnLogout, which logs back in, and OnLogin then
    /// loads GameSelection.
    /// </summary>
    public void ChangeZone()
    {
        print("ChangeZone");
        sfs.Send(new LogoutRequest());
    }

    /// <summary>
    /// Requests the current session id for the game type. Send comes before the timeout is armed,
    /// so an exception from Send skips the Invoke and is only logged. A successful reply saves the
    /// id to CurrentSesssionId, which most other requests read.
    /// </summary>
    public void UpdateSessionId(int GameId)
    {
        try
        {
            SFSObject obj = new SFSObject();
            obj.PutInt("gameTypeId", GameId);
            UnityEngine.Debug.Log("Request for session id" + obj.GetDump());
            sfs.Send(new ExtensionRequest("CurrentGameSessionId", obj));
            Debug.Log("Invoke UpdateSessionIdTmeOut");
            Invoke("UpdateSessionIdTmeOut", MaxRequestTime);
        }
        catch (Exception e)
        {
            Debug.Log("Eception in update session id " + e.Message);
        }
    }

    /// <summary>
    /// Same request, but the callback is stored first and is called from the reply only when
    /// dbResult is "true".
    /// </summary>
    public void UpdateSessionId(int GameId, UpdateSessionDelegate UpdateSessionCallback)
    {
        this.UpdateSessionCallback = UpdateSessionCallback;
        try
        {
            SFSObject obj = new SFSObject();
            obj.PutInt("gameTypeId", GameId);
            UnityEngine.Debug.Log("Request for session id" + obj.GetDump());
            sfs.Send(new ExtensionRequest("CurrentGameSessionId", obj));
            Debug.Log("Invoke UpdateSessionIdTmeOut");
            Invoke("UpdateSessionIdTmeOut", MaxRequestTime);
        }
        catch (Exception e)
        {
            Debug.Log("Eception in update session id " + e.Message);
        }
    }

    /// <summary>
    /// Requests the round's winning number. The reply sets WinningNumber and, in roulette, marks
    /// IsNumbComeFromServer.
    /// </summary>
    public void WinningNoOfGame(int GameId)
    {
        SFSObject obj = new SFSObject();
        obj.PutInt("gameTypeId", GameId);
        Debug.Log("Invoke WinningNoOfGameTmeOut");
        Invoke("WinningNoOfGameTmeOut", MaxRequestTime);
        Debug.Log("RequestType for WinningNoOfGame" + obj.GetDump());
        sfs.Send(new ExtensionRequest("WinningNumberOfGame", obj));
    }
    /// <summary>
    /// Stores the callback, which the reply calls with the raw data before the negative-number
    /// check runs.
    /// </summary>
    public void WinningNoOfGame(int GameId, WinningNumDelegate WinningNumCallback)
    {
        this.WinningNumCallback = WinningNumCallback;
        SFSObject obj = new SFSObject();
        obj.PutInt("gameTypeId", GameId);
        Debug.Log("Invoke WinningNoOfGameTmeOut");
        Invoke("WinningNoOfGameTmeOut", MaxRequestTime);
        Debug.Log("RequestType for WinningNoOfGame" + obj.GetDump());
        sfs.Send(new ExtensionRequest("WinningNumberOfGame", obj));
    }
    /// <summary>
    /// Requests the round timer and stores the callback. Unlike the parameterless overload it does
    /// not start the delayed LiveUpdateAmt. The callback is called only from the roulette branch of
    /// the ServerTimer reply.
    /// </summary>
    public void GetTime(TimeLoadedDelegate TimeLoadedCallback)
    {
        this.TimeLoadedCallback = TimeLoadedCallback;
        SFSObject obj = new SFSObject();
        Debug.Log("Rqst for time and Invoke GetTimeTmeOut ServerTimer " + obj.GetDump());
        Invoke("GetTimeTmeOut", MaxRequestTime);
        sfs.Send(new ExtensionRequest("ServerTimer", obj));
    }
    /// <summary>
    /// Called on scene entry and after every successful UpdateUserCredits reply. Each call also
    /// starts _waitTime, so a balance check follows every timer request five seconds later.
    /// </summary>
    public void GetTime()
    {
        SFSObject obj = new SFSObject();
        Debug.Log("Rqsttttttttttttttttttttttttttt for time and Invoke GetTimeTmeOut ServerTimer " + obj.GetDump());
        Invoke("GetTimeTmeOut", MaxRequestTime);
        sfs.Send(new ExtensionRequest("ServerTimer", obj));
        StartCoroutine(_waitTime());
    }

    /// <summary>
    /// Sends clear_all with the user and the current session id; OnExtensionResponse has no case
    /// for its reply.
    /// </summary>
    public void clearAll()
    {
        Debug.Log("clearAll!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        SFSObject obj = new SFSObject();
        obj.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        obj.PutUtfString("sessionId", PlayerPrefs.GetString("CurrentSesssionId"));
        Debug.Log(obj.GetDump());
        sfs.Send(new ExtensionRequest("clear_all", obj));
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so while a network error has Time.timeScale at 0 this
    /// coroutine does not finish and LiveUpdateAmt is not sent.
    /// </summary>
    public IEnumerator _waitTime()
    {
        yield return new WaitForSeconds(5.0f);
        LiveUpdateAmt();
    }

    /// <summary>
    /// Withdraws coins from a bet that covers several numbers; betno goes as an int array under the
    /// key held in COMMAND_KEY. OnExtensionResponse has no case for the RemoveLiveBetHandler reply.
    /// </summary>
    public void RemoveCoinsRealTime(string Param_COMMAND, int[] betno, int coins)
    {
        Debug.Log("RemoveLiveBetsHandler!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        SFSObject obj = new SFSObject();
        obj.PutUtfString(COMMAND_KEY, Param_COMMAND);
        obj.PutUtfString("session_id", PlayerPrefs.GetString("CurrentSesssionId"));
        obj.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        obj.PutIntArray("betno", betno);
        obj.PutInt("coins", coins);
        Debug.Log(obj.GetDump());
        sfs.Send(new ExtensionRequest("RemoveLiveBetHandler", obj));
    }

    /// <summary>
    /// Single-number form: betno is sent as a plain int instead of an array.
    /// </summary>
    public void RemoveCoinsRealTime(string Param_COMMAND, int betno, int coins)
    {
        Debug.Log("RemoveLiveBetsHandler!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        SFSObject obj = new SFSObject();
        obj.PutUtfString(COMMAND_KEY, Param_COMMAND);
        obj.PutUtfString("session_id", PlayerPrefs.GetString("CurrentSesssionId"));
        obj.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        obj.PutInt("betno", betno);
        obj.PutInt("coins", coins);
        Debug.Log(obj.GetDump());
        sfs.Send(new ExtensionRequest("RemoveLiveBetHandler", obj));
    }

    /// <summary>
    /// Reports a live bet covering several numbers to LiveBetsHandler; the reply is only logged.
    /// </summary>
    public void UpdateCoinsRealTime(string Param_COMMAND, int[] betno, int coins)
    {
        Debug.Log("LiveBetsHandler!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        SFSObject obj = new SFSObject();
        obj.PutUtfString(COMMAND_KEY, Param_COMMAND);
        obj.PutUtfString("session_id", PlayerPrefs.GetString("CurrentSesssionId"));
        obj.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        obj.PutIntArray("betno", betno);
        obj.PutInt("coins", coins);
        Debug.Log(obj.GetDump());
        sfs.Send(new ExtensionRequest("LiveBetsHandler", obj));
    }

    /// <summary>
    /// Single-number form of the live bet report.
    /// </summary>
    public void UpdateCoinsRealTime(string Param_COMMAND, int betno, int coins)
    {
        Debug.Log("LiveBetsHandler!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        SFSObject obj = new SFSObject();
        obj.PutUtfString(COMMAND_KEY, Param_COMMAND);
        obj.PutUtfString("session_id", PlayerPrefs.GetString("CurrentSesssionId"));
        obj.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        obj.PutInt("betno", betno);
        obj.PutInt("coins", coins);
        Debug.Log(obj.GetDump());
        sfs.Send(new ExtensionRequest("LiveBetsHandler", obj));
    }

    /// <summary>
    /// Submits the round's bets for validation. It mirrors CurrentSesssionId into SessionId and
    /// saves mTotalBetCoin as TotalBet before sending, because the success path later reads
    /// TotalBet for UpdateLiveGameBalance and UpdateUserProfitDailyStatus. The reply is
    /// CheckAndUpdateUserCreditsValidity.
    /// </summary>
    public void UpdateUserDetailsOnServer(string betsForWinAmt, string allBetForCoinPlace)
    {
        ISFSObject obj = new SFSObject();
        obj.PutLong("credits", GameModel.mTotalCoin);
        PlayerPrefs.SetString("SessionId", PlayerPrefs.GetString("CurrentSesssionId"));
        Debug.Log("Session : " + PlayerPrefs.GetString("CurrentSesssionId"));
        obj.PutUtfString("sessionId", PlayerPrefs.GetString("CurrentSesssionId"));
        obj.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        PlayerPrefs.SetInt("TotalBet", GameModel.mTotalBetCoin);
        obj.PutInt("totalbets", PlayerPrefs.GetInt("TotalBet"));
        obj.PutInt("sno", PlayerPrefs.GetInt("SerialNumber"));
        // The game type is always 1 here, whatever game is selected.
        obj.PutInt("gameTypeId", 1);

        // Only roulette builds its bet strings from GameModel. The other two games send the
        // strings passed in, and with no game selected neither bets nor allBets is added.
        switch (GameModel.mSelectedGame)
        {
            case SelectedGame.roulette:
                string bets = string.Empty;
                int j;
                // Each amount is followed by a comma, so the string keeps a trailing comma;
                // amounts 0, 5 and 0 give "0,5,0,". The same string is also saved to PlayerPrefs.
                for (j = 0; j < GameModel.TotalSingleNumberWinnigAmt.Length; j++)
                {
                    bets += GameModel.TotalSingleNumberWinnigAmt[j].ToString() + ",";
                }
                PlayerPrefs.SetString("TotalSingleNumberWinnigAmt", bets);
                obj.PutUtfString("bets", bets);
                bets = string.Empty;
                // CalculateCoinPlacement builds a fresh list from GameModel on every call. Since
                // nothing changes GameModel between calls, each index yields the same value as a
                // single list would.
                for (j = 0; j < CalculateCoinPlacement().Count; j++)
                {
                    bets += CalculateCoinPlacement()[j].ToString() + ",";
                }
                obj.PutUtfString("allBets", bets);
                break;
            // A failed-reply resend calls this with empty strings, so these games then submit
            // empty bets and allBets.
            case SelectedGame.CrownAndAnchor:
                obj.PutUtfString("bets", betsForWinAmt);
                obj.PutUtfString("allBets", allBetForCoinPlace);
                break;
            case SelectedGame.MagicalCompass:
                obj.PutUtfString("bets", betsForWinAmt);
                obj.PutUtfString("allBets", allBetForCoinPlace);
                break;
        }

        Debug.Log("request for CheckAndUpdateUserCreditsValidity" + obj.GetDump());
        Debug.Log("Timer send " + Time.fixedTime);
        Invoke("UpdateUserDetailsOnServerTmeOut", MaxRequestTime);
        // In roulette, the FunRouletteGameScript response wait starts before the request is sent,
        // and the "Bet" message is shown right after.
        if (GameModel.mSelectedGame == SelectedGame.roulette)
            StartCoroutine(FunRouletteGameScript.fun.ResponseWait());
        sfs.Send(new ExtensionRequest("CheckAndUpdateUserCreditsValidity", obj));
        if (GameModel.mSelectedGame == SelectedGame.roulette)
            FunRouletteGameScript.fun.Gameplaymessage("Bet");
        
    }
    void GetLastTenNumbersTmeOut()
    {
    }

    void UpdateLiveGameBalanceOnServerTmeOut()
    {
    }

    void UpdateWinnerAmtAfterTakeTmeOut()
    {
    }

    void UpdateUserCreditsrequestTmeOut()
    {
    }

    /// <summary>
    /// Scheduled by FetchLastFiveDataForCrownAnchor and cancelled by its reply; firing means no
    /// reply arrived within MaxRequestTime.
    /// </summary>
    void FetchLastFiveDataForCrownAnchorTmeOut()
    {
        InternetNotAwailable();
    }

    void UpdateSessionIdTmeOut()
    {
    }

    void WinningNoOfGameTmeOut()
    {
    }

    void GetTimeTmeOut()
    {
    }

    void UpdateUserDetailsOnServerTmeOut()
    {
    }

    /// <summary>
    /// Reached after the relogin in OnLogout. It removes all listeners, this component's included,
    /// so the next scene registers its own. It then restarts the ping schedule and loads
    /// GameSelection.
    /// </summary>
    private void OnLogin(BaseEvent e)
    {
        print("OnLogin");
        UnregisterSFSSceneCallbacks();
        GameModel.mSelectedGame = SelectedGame.None;
        Debug.Log("zone" + sfs.CurrentZone);
        for (int i = 0; i < sfs.JoinedRooms.Count; i++)
        {
            Debug.Log(sfs.JoinedRooms[i]);
        }
        StartPinging();
        Application.LoadLevel("GameSelection");
    }
    /// <summary>
    /// Invoked three seconds after a connection loss with reason "unknown", which gives
    /// InternetAvailability.InternetCheck time to update IsInternetAvailable. Both branches clear
    /// roulette state, show the network popup and pause the game with timeScale 0. The only
    /// difference is that when the internet is still reachable, LogOutReason is set to
    /// "MultipleUser".
    /// </summary>
    void connectionissue()
    {
        UnregisterSFSSceneCallbacks();
        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
        {
            GameModel.LogOutReason = "MultipleUser";
            Debug.Log("kick out bcoz multiplle user ");
            switch (GameModel.mSelectedGame)
            {
                case SelectedGame.roulette:
                    FunRouletteGameScript.fun.ClearGamePlay();
                    GameModel.ResetAllValue();
                    break;
                case SelectedGame.CrownAndAnchor:
                    break;
            }
            // for internet connecttion puroses
            NetPopup = true;            
            // Both branches show FunRouletteGameScript's popup whatever game is selected, so that
            // script must exist in the scene.
            FunRouletteGameScript.fun.NetWorkErrorPopup.SetActive(true);
            Time.timeScale = 0;
        }
        else
        {
            Debug.Log("internet disconnect");
            switch (GameModel.mSelectedGame)
            {
                case SelectedGame.roulette:
                    FunRouletteGameScript.fun.ClearGamePlay();
                    GameModel.ResetAllValue();
                    break;
                case SelectedGame.CrownAndAnchor:
                    break;
            }
            // for internet connecttion puroses
            NetPopup = true;
            FunRouletteGameScript.fun.NetWorkErrorPopup.SetActive(true);
            Time.timeScale = 0;
        }
        connectionproblem = false; 
    }


    /// <summary>
    /// A loss with reason "unknown" saves the coin totals and defers the decision to
    /// connectionissue. Any other reason saves the totals and shows the popup at once, with
    /// roulette also detaching listeners and clearing its state. Exceptions, such as a missing
    /// reason entry or a missing popup, are caught and only logged.
    /// </summary>
    private void OnConnectionLost(BaseEvent e)
    {
        Debug.Log("in gameplay OnConnectionLost reson is " + (string)e.Params["reason"]);
        try
        {
            if ((string)e.Params["reason"] == "unknown")
            {
                Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + GameModel.mTotalCoin);
                Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + GameModel.mTotalBetCoin);
                // The totals are kept in PlayerPrefs as strings under totalamount and
                // totalbetamount so they survive the disconnect.
                PlayerPrefs.SetString("totalamount", GameModel.mTotalCoin.ToString());
                PlayerPrefs.SetString("totalbetamount", GameModel.mTotalBetCoin.ToString());
                connectionproblem = true;
                InternetAvailability.mInternetAvailability.InternetCheck();
                Invoke("connectionissue", 3f);
            }

            else
            {
                Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + GameModel.mTotalCoin);
                Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + GameModel.mTotalBetCoin);
                PlayerPrefs.SetString("totalamount", GameModel.mTotalCoin.ToString());
                PlayerPrefs.SetString("totalbetamount", GameModel.mTotalBetCoin.ToString());
                switch (GameModel.mSelectedGame)
                {
                    case SelectedGame.roulette:
                        UnregisterSFSSceneCallbacks();
                        FunRouletteGameScript.fun.ClearGamePlay();
                        GameModel.ResetAllValue();
                        break;
                    case SelectedGame.CrownAndAnchor:
                        break;
                }
                #region internet Pop up            
                Debug.Log("erterewrwerew!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                NetPopup = true;
                FunRouletteGameScript.fun.NetWorkErrorPopup.SetActive(true);
                // Time scale 0 also stops FixedUpdate, so no further queued events are processed
                // after this point.
                Time.timeScale = 0;
                #endregion
            }
        }
        catch (Exception)
        {
            Debug.Log("Exception in connection lost");
        }


    }

    /// <summary>
    /// Server Response 
    /// </summary>
    /// <param name="evt"></param>
    public void OnExtensionResponse(BaseEvent evt)
    {
        // Every extension reply carries its command name under cmd and its payload under params;
        // the payload is cast to the concrete SFSObject.
        string cmd = (string)evt.Params["cmd"];
        SFSObject dataObj = (SFSObject)evt.Params["params"];
        Debug.Log("Response of !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + cmd + " " + dataObj.GetDump());
        switch (cmd)
        {
            // Confirmation of UpdateCoinsRealTime; nothing is updated.
            case "LiveBetsHandler":
                Debug.Log("LiveBetsHandler success");
                break;
            // Reply to WinningNoOfGame. The number arrives as a string and is parsed to an int.
            case "WinningNumberOfGame":
                try
                {
                    CancelInvoke("WinningNoOfGameTmeOut");
                }
                catch
                {
                    UnityEngine.Debug.Log("Exception inn WinningNoOfGameTmeOut");
                }
                switch (GameModel.mSelectedGame)
                {
                    case SelectedGame.roulette:
                        FunRouletteGameScript.fun.IsNumbComeFromServer = true;
                        break;
                }

                WinningNumber = Int32.Parse(dataObj.GetUtfString("winningNumber"));
                Debug.Log("WinningNumber:" + WinningNumber);
                // The stored callback runs before the negative-number check, so it also receives
                // replies that end with the scene change below.
                if (WinningNumCallback != null)
                {
                    WinningNumCallback(dataObj);
                }

                // A negative winning number clears roulette state, detaches listeners and returns
                // to GameSelection.
                if (WinningNumber < 0)
                {
                    Debug.Log("Winning Number is negative");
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
                    server.UnregisterSFSSceneCallbacks();
                    GameModel.mSelectedGame = SelectedGame.None;
                    Application.LoadLevel("GameSelection");
                }
                Debug.Log("Number is: " + WinningNumber);
                break;

            // Reply to GetTime, which starts a new betting phase. The roulette branch first hides
            // the highlight on the previous winning number: it uses winnumber as a child index of
            // HeilightNumber, and multiplying Color.white by 0 gives fully transparent black.
            case "ServerTimer":
                try
                {
                    CancelInvoke("GetTimeTmeOut");
                }
                catch (Exception)
                {
                    Debug.Log("Exception in CancelInvoke GetTimeTmeOut");
                }
                switch (GameModel.mSelectedGame)
                {
                    case SelectedGame.roulette:
                        FunRouletteGameScript.fun.HeilightNumber.transform.GetChild(FunRouletteGameScript.fun.winnumber).GetChild(0).gameObject.SetActive(false);
                        FunRouletteGameScript.fun.HeilightNumber.transform.GetChild(FunRouletteGameScript.fun.winnumber).GetComponent<Image>().color = Color.white * 0f;

                        FunRouletteGameScript.fun.stopgameTime = false;
                        FunRouletteGameScript.fun.Timer.SetActive(true);
                        FunRouletteGameScript.fun.Endhover = false;
                        // The check runs on gameTime before it is replaced by the new server time.
                        // It plays PleasePlay for 0 to 11 and for 19 to 44. For example, 10 plays
                        // it, 15 does not, and 50 does not.
                        if (FunRouletteGameScript.fun.gameTime >= 0 && FunRouletteGameScript.fun.gameTime < 45)
                        {
                            if (FunRouletteGameScript.fun.gameTime < 12 || FunRouletteGameScript.fun.gameTime > 18)
                            {
                                FunRouletteGameScript.fun.PleasePlay.Play();
                            }
                        }
                        FunRouletteGameScript.fun.ResponseWait_status = false;
                        FunRouletteGameScript.fun.BetWarnPopup.gameObject.SetActive(false);
                        FunRouletteGameScript.fun.BetWarnPopup.text = string.Empty;
                        // serverTime goes into time, the roulette game clock and the ServerTime
                        // PlayerPref, which is saved at once.
                        time = dataObj.GetInt("serverTime");
                        FunRouletteGameScript.fun.gameTime = time;
                        PlayerPrefs.SetInt("ServerTime", time);
                        PlayerPrefs.Save();
                        if (TimeLoadedCallback != null)
                        {
                            TimeLoadedCallback(dataObj);
                        }
                        break;
                    // Crown and Anchor and Magical Compass hand the server time to Timer.mTimer
                    // instead. Magical Compass also re-enables betting unless a slot spin is
                    // running.
                    case SelectedGame.CrownAndAnchor:
                        Timer.mTimer.StartingTime = dataObj.GetInt("serverTime");
                        Timer.mTimer.CanTimeCalculate = true;
                        break;
                    case SelectedGame.MagicalCompass:
                        Timer.mTimer.StartingTime = dataObj.GetInt("serverTime");
                        Timer.mTimer.CanTimeCalculate = true;
                        if (!GameModel.SlotRunning)
                        {
                            BetRebetFunctionality.mBetRebetFunctionality.CanPlaceBet = true;
                        }
                        break;
                }

                break;

            // Reply to GetLastTenNumbers. "inactive" stores the message and sends the player to
            // Login.
            case "LastTenGameWinningNumber":
                try
                {
                    CancelInvoke("GetLastTenNumbersTmeOut");
                }
                catch (Exception)
                {
                    Debug.Log("Exception in CancelInvoke GetLastTenNumbersTmeOut");
                }
                #region
                if (dataObj.GetUtfString("dbResult") == "inactive")
                {
                    GameModel.InactiveMsg = dataObj.GetUtfString("errorMessage");
                    GameModel.mSelectedGame = SelectedGame.None;
                    Application.LoadLevel("Login");
                    return;
                }
                if (dataObj.GetUtfString("dbResult") == "true")
                {
                    arr = dataObj.GetUtfString("lastTenData");
                    // lastTenData is comma-separated, and only as many entries as
                    // GameModel.LastTenNumbers holds are parsed. For example, "7,0,32,..." gives
                    // 7, 0, 32 in order.
                    string[] ar = arr.Split(',');

                    int i;
                    for (i = 0; i < GameModel.LastTenNumbers.Length; i++)
                    {
                        GameModel.LastTenNumbers[i] = int.Parse(ar[i]);
                    }
                }
                else
                {
                    // Any other dbResult returns the current bet total to the coin total.
                    GameModel.mTotalCoin += GameModel.mTotalBetCoin;
                    UnityEngine.Debug.Log("Quit Reason in LastTenGameWinningNumber  " + dataObj.GetUtfString("errorMessage"));
                }
                #endregion
                break;

            // Reply to UpdateSessionId. On success the PlayerPref is rewritten only when the id
            // changed, and then the stored session callback runs.
            case "CurrentGameSessionId":
                try
                {
                    CancelInvoke("UpdateSessionIdTmeOut");
                }
                catch (Exception)
                {
                    Debug.Log("Exception in CurrentGameSessionId");
                }
                UnityEngine.Debug.Log("got response for session id" + dataObj.GetDump());
                if (dataObj.GetUtfString("dbResult") == "true")
                {
                    if (PlayerPrefs.GetString("CurrentSesssionId") != dataObj.GetUtfString("session_id"))
                    {
                        PlayerPrefs.SetString("CurrentSesssionId", dataObj.GetUtfString("session_id"));
                    }
                    if (UpdateSessionCallback != null)
                    {
                        UpdateSessionCallback(dataObj);
                    }
                }
                else
                {
                    // Without a valid session the game is cleared, listeners are detached and the
                    // player returns to GameSelection.
                    switch (GameModel.mSelectedGame)
                    {
                        case SelectedGame.roulette:
                            FunRouletteGameScript.fun.ClearGamePlay();
                            GameModel.ResetAllValue();
                            break;
                        case SelectedGame.CrownAndAnchor:
                            break;
                    }
                    server.UnregisterSFSSceneCallbacks();
                    GameModel.mSelectedGame = SelectedGame.None;
                    Application.LoadLevel("GameSelection");
                }
                break;

            case "SessionValid":
                IsValidSessionId = dataObj.GetBool("Availability");
                break;
            case "WinnerSessionId":
                winnerSessionId = dataObj.GetUtfString("result_wheel");
                break;

            // "inactive" goes to Login, and any result other than "true" returns the bet total to
            // the coin total.
            case "UserDetails":
                #region
                if (dataObj.GetUtfString("dbResult") == "inactive")
                {
                    GameModel.InactiveMsg = dataObj.GetUtfString("errorMessage");
                    GameModel.mSelectedGame = SelectedGame.None;
                    Application.LoadLevel("Login");
                    return;
                }
                if (dataObj.GetUtfString("dbResult") == "true")
                {
                    string userid = dataObj.GetUtfString("userId");
                    string username = dataObj.GetUtfString("name");
                }
                else
                {
                    GameModel.mTotalCoin += GameModel.mTotalBetCoin;
                    UnityEngine.Debug.Log("Quit Reason in UserDetails  " + dataObj.GetUtfString("errorMessage"));
                }
                #endregion
                break;
            // Reply to GetPlayerInformation. On "true", AssignPlayerInfo restores the saved game
            // state; any result other than "true" or "inactive" refunds the bet total.
            case "PlayerGameInfo":
                #region
                if (dataObj.GetUtfString("dbResult") == "inactive")
                {
                    GameModel.InactiveMsg = dataObj.GetUtfString("errorMessage");
                    GameModel.mSelectedGame = SelectedGame.None;
                    Application.LoadLevel("Login");
                    return;
                }
                if (dataObj.GetUtfString("dbResult") == "true")
                {
                    string message = dataObj.GetUtfString("dbResult");
                    string bets = dataObj.GetUtfString("bets");
                    string sessionId = dataObj.GetUtfString("session_id");
                    int winAmt = dataObj.GetInt("winAmt");
                    int winningNumber = dataObj.GetInt("winningNumber");
                    int totalbetAmt = dataObj.GetInt("totalbetAmt");
                    if (dataObj.GetUtfString("dbResult") == "true")
                    {
                        AssignPlayerInfo(dataObj);
                    }
                }
                else
                {
                    GameModel.mTotalCoin += GameModel.mTotalBetCoin;
                    UnityEngine.Debug.Log("Quit Reason in PlayerGameInfo  " + dataObj.GetUtfString("errorMessage"));
                }
                #endregion
                break;

            // Reply to UpdateUserDetailsOnServer, handling four outcomes: the literal reload
            // message, "inactive", "true" and anything else.
            case "CheckAndUpdateUserCreditsValidity":
                try
                {
                    CancelInvoke("UpdateUserDetailsOnServerTmeOut");
                }
                catch (Exception)
                {
                    Debug.Log("Exception in CancelInvoke UpdateUserDetailsOnServerTmeOut");
                }
                Debug.Log("Timer receive  " + Time.fixedTime + " " + dataObj.GetUtfString("dbResult"));
                // This exact dbResult text shows the network popup and pauses the game, with no
                // scene change and no resend.
                if (dataObj.GetUtfString("dbResult") == "Reload your browser !!!")
                {
                    UnityEngine.Debug.Log("Quit Reason in CheckAndUpdateUserCreditsValidity  " + dataObj.GetUtfString("dbResult"));
                    FunRouletteGameScript.fun.NetWorkErrorPopup.SetActive(true);
                    Time.timeScale = 0;
                }
                else
                {

                    #region
                    if (dataObj.GetUtfString("dbResult") == "inactive")
                    {
                        GameModel.InactiveMsg = dataObj.GetUtfString("updationMessage");
                        GameModel.mSelectedGame = SelectedGame.None;
                        Application.LoadLevel("Login");
                        return;
                    }
                    // On success the resend allowance is restored, a per-game message is shown,
                    // the live balance is reported, and profit status updates are sent for the
                    // user and the ids above them.
                    if (dataObj.GetUtfString("dbResult") == "true")
                    {
                        IsCreditsValidityResent = false;
                        try
                        {
                            Debug.Log("Got Response of CheckAndUpdateUserCreditsValidity : " + dataObj.GetUtfString("updationMessage"));
                            switch (GameModel.mSelectedGame)
                            {
                                case SelectedGame.roulette:
                                    // In roulette the message appears only when no coins were bet
                                    // this round.
                                    if (GameModel.mTotalBetCoin > 0)
                                    {
                                    }
                                    else
                                    {
                                        FunRouletteGameScript.fun.Gameplaymessage("TimeOver");
                                    }                                     
                                    break;
                                case SelectedGame.CrownAndAnchor:
                                    RewardMessage.MessageInGamePlay.CrownAndAnchorMessage("Bet", "GamePlay");
                                    break;
                                case SelectedGame.MagicalCompass:
                                    RewardMessage.MessageInGamePlay.CrownAndAnchorMessage("Bet", "GamePlay");
                                    break;
                            }
                            UpdateLiveGameBalanceOnServer();

                            ISFSObject obj = new SFSObject();
                            obj.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
                            obj.PutInt("totalBetAmt", PlayerPrefs.GetInt("TotalBet"));
                            // The date is assembled from DateTime.Now without zero padding, so
                            // month 3 appears as "-3-" and not "-03-".
                            string date = string.Empty + System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + System.DateTime.Now.Day;
                            obj.PutUtfString("date", date);
                            string userType = string.Empty;
                            string userId = StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey);
                            // The role is chosen from the fifth character of the decrypted user
                            // id: '0' Admin, '1' Manager, '2' Agent, anything else User. An id
                            // shorter than five characters throws here, and the catch below logs
                            // it, skipping the remaining status sends.
                            if (userId[4] == '0')
                            {
                                userType = "Admin";
                                obj.PutUtfString("userType", userType);
                            }
                            else if (userId[4] == '1')
                            {
                                userType = "Manager";
                                obj.PutUtfString("userType", userType);
                            }
                            else if (userId[4] == '2')
                            {
                                userType = "Agent";
                                obj.PutUtfString("userType", userType);
                            }
                            else
                            {
                                userType = "User";
                                obj.PutUtfString("userType", userType);
                            }

                            UnityEngine.Debug.Log("Rqst for UpdateUserProfitDailyStatus " + obj.GetDump());
                            sfs.Send(new ExtensionRequest("UpdateUserProfitDailyStatus", obj));
                            // The same payload is reused for the extra sends, with user_id and
                            // userType overwritten. An Agent adds one send for the stored manager
                            // id; a User adds one for the stored agent id and one for the stored
                            // manager id.
                            if (userType == "Agent")
                            {
                                obj.PutUtfString("user_id", PlayerPrefs.GetString("Player_Manager_Id"));
                                obj.PutUtfString("userType", "Manager");
                                UnityEngine.Debug.Log("Rqst for UpdateUserProfitDailyStatus " + obj.GetDump());
                                sfs.Send(new ExtensionRequest("UpdateUserProfitDailyStatus", obj));
                            }
                            if (userType == "User")
                            {
                                obj.PutUtfString("user_id", PlayerPrefs.GetString("Player_Agent_Id"));
                                obj.PutUtfString("userType", "Agent");
                                UnityEngine.Debug.Log("Rqst for UpdateUserProfitDailyStatus " + obj.GetDump());
                                sfs.Send(new ExtensionRequest("UpdateUserProfitDailyStatus", obj));
                                obj.PutUtfString("user_id", PlayerPrefs.GetString("Player_Manager_Id"));
                                obj.PutUtfString("userType", "Manager");
                                UnityEngine.Debug.Log("Reqst for UpdateUserProfitDailyStatus " + obj.GetDump());
                                sfs.Send(new ExtensionRequest("UpdateUserProfitDailyStatus", obj));
                            }
                        }
                        catch (Exception)
                        {
                            UnityEngine.Debug.Log("Exception in response of CheckAndUpdateUserCreditsValidity");
                        }
                    }
                    else
                    {
                        // A failed validation is resent once through UpdateUserDetailsOnServer
                        // with empty strings. A second failure in a row is only logged, until a
                        // success clears the flag.
                        if (!IsCreditsValidityResent)
                        {
                            IsCreditsValidityResent = true;
                            UpdateUserDetailsOnServer(string.Empty, string.Empty);
                        }
                        UnityEngine.Debug.Log("Quit Reason in CheckAndUpdateUserCreditsValidity  " + dataObj.GetUtfString("updationMessage"));
                    }
                    #endregion
                }
                break;
            // Reply to UpdateLiveGameBalanceOnServer. "inactive" goes to Login using
            // updateLiveGameBalanceMessage.
            case "UpdateLiveGameBalance":
                try
                {
                    CancelInvoke("UpdateLiveGameBalanceOnServerTmeOut");
                }
                catch (Exception)
                {
                    Debug.Log("Exception in UpdateLiveGameBalanceOnServerTmeOut");
                }
                try
                {
                    if (dataObj.GetUtfString("dbResult") == "inactive")
                    {
                        GameModel.InactiveMsg = dataObj.GetUtfString("updateLiveGameBalanceMessage");
                        GameModel.mSelectedGame = SelectedGame.None;
                        Application.LoadLevel("Login");
                        return;
                    }
                    if (dataObj.GetUtfString("dbResult") == "true")
                    {
                        switch (GameModel.mSelectedGame)
                        {
                            case SelectedGame.roulette:
                                // If the roulette player asked to quit during play, the successful
                                // balance update is the point where the game resets and
                                // GameSelection loads. This path does not detach listeners.
                                if (ButtonFunctionality.button.CanQuitFromGamePlay)
                                {
                                    ButtonFunctionality.button.CanQuitFromGamePlay = false;
                                    GameModel.ResetAllValue();
                                    GameModel.mSelectedGame = SelectedGame.None;
                                    Application.LoadLevel("GameSelection");
                                }
                                break;
                            case SelectedGame.CrownAndAnchor:
                                break;
                        }
                        UnityEngine.Debug.Log("UpdateLiveGameBalance " + dataObj.GetUtfString("updateLiveGameBalanceMessage"));
                    }
                    else
                    {
                        // On failure roulette refunds the bet total and clears the board. Then
                        // every game detaches listeners and returns to GameSelection.
                        switch (GameModel.mSelectedGame)
                        {
                            case SelectedGame.roulette:
                                GameModel.mTotalCoin += GameModel.mTotalBetCoin;
                                FunRouletteGameScript.fun.ClearGamePlay();
                                GameModel.ResetAllValue();
                                break;
                            case SelectedGame.CrownAndAnchor:
                                break;
                        }
                        UnityEngine.Debug.Log("Quit Reason in UpdateLiveGameBalance  ");
                        server.UnregisterSFSSceneCallbacks();
                        GameModel.mSelectedGame = SelectedGame.None;
                        Application.LoadLevel("GameSelection");
                    }
                }
                catch (Exception)
                {
                    Debug.Log("Exceptin In UpdateLiveGameBalance");
                }

                break;
            // Reply to UpdateWinnerAmtAfterTake; it only cancels the timeout and logs.
            case "UpdateWinnerAmtAfterTake":
                #region
                try
                {
                    CancelInvoke("UpdateWinnerAmtAfterTakeTmeOut");
                }
                catch (Exception)
                {
                    Debug.Log("Exception in UpdateWinnerAmtAfterTakeTmeOut");
                }
                if (dataObj.GetUtfString("afterTakeUpdationMessage") == "true")
                {
                    UnityEngine.Debug.Log("obsolete handler afterTakeUpdationMessage " + dataObj.GetUtfString("afterTakeUpdationMessage"));
                }
                #endregion
                break;

            // Reply to UpdateUserCreditsrequest. Both the "inactive" and failure paths leave
            // mSelectedGame set to roulette rather than None.
            case "UpdateUserCredits":
                #region
                try
                {
                    CancelInvoke("UpdateUserCreditsrequestTmeOut");
                }
                catch (Exception)
                {
                    Debug.Log("Exception in UpdateUserCreditsrequestTmeOut");
                }
                if (dataObj.GetUtfString("dbResult") == "inactive")
                {
                    GameModel.InactiveMsg = dataObj.GetUtfString("updationMessage");
                    GameModel.mSelectedGame = SelectedGame.roulette;
                    Application.LoadLevel("Login");
                    return;
                }
                if (dataObj.GetUtfString("dbResult") == "true")
                {
                    Debug.Log("coinnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnn!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                    // After a successful settlement the hover is ended, the next round's timer is
                    // requested (which also schedules LiveUpdateAmt) and the clear button is
                    // enabled again.
                    FunRouletteGameScript.fun.Endhover = true;
                    server.GetTime();
                    ButtonFunctionality.button.clearButton.GetComponent<Button>().interactable = true;

                    // The coin limit depends on the fifth character of the user id: '2' allows up
                    // to 300000, any other value up to 100000. Above the limit the method returns
                    // before the credit callback. For example, a non-'2' id holding 150000 coins
                    // never reaches UpdateUserCreditCallback.
                    if (StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey)[4] == '2')
                    {
                        if (GameModel.mTotalCoin > 300000)
                        {
                            GameModel.mSelectedGame = SelectedGame.roulette;
                            return;
                        }
                    }
                    else
                    {
                        if (GameModel.mTotalCoin > 100000)
                        {
                            GameModel.mSelectedGame = SelectedGame.roulette;
                            return;
                        }
                    }
                    if (UpdateUserCreditCallback != null)
                    {
                        UnityEngine.Debug.Log("Workingggggggggggggggggggggggggggggggggggggg");
                        UpdateUserCreditCallback(dataObj);
                        
                    }                    
                }
                else
                {
                    // A failed settlement refunds the roulette bet total and clears the board, but
                    // keeps the scene.
                    UnityEngine.Debug.Log("Quit Reason in UpdateUserCredits  " + dataObj.GetUtfString("updationMessage"));
                    switch (GameModel.mSelectedGame)
                    {
                        case SelectedGame.roulette:
                            GameModel.mTotalCoin += GameModel.mTotalBetCoin;
                            FunRouletteGameScript.fun.ClearGamePlay();
                            GameModel.ResetAllValue();
                            break;
                        case SelectedGame.CrownAndAnchor:
                            break;
                    }
                    GameModel.mSelectedGame = SelectedGame.roulette;
                }
                #endregion
                break;
            // Replies to the profit status sends. Whatever the outcome, updationMessage ends up in
            // GameModel.InactiveMsg; only "inactive" also loads Login.
            case "UpdateUserProfitDailyStatus":
                #region
                if (dataObj.GetUtfString("dbResult") == "inactive")
                {
                    GameModel.InactiveMsg = dataObj.GetUtfString("updationMessage");
                    GameModel.mSelectedGame = SelectedGame.None;
                    Application.LoadLevel("Login");
                    return;
                }
                if (dataObj.GetUtfString("dbResult") == "true")
                {
                    GameModel.InactiveMsg = dataObj.GetUtfString("updationMessage");
                }
                else
                {
                    UnityEngine.Debug.Log("Quit Reason in UpdateUserProfitDailyStatus  " + dataObj.GetUtfString("updationMessage"));
                    GameModel.InactiveMsg = dataObj.GetUtfString("updationMessage");
                }
                #endregion
                break;
            // Reply to FetchLastFiveDataForCrownAnchor. On success the string array replaces
            // GameModel.LastWinningNumbrs; on failure the game is deselected and GameSelection
            // loads without detaching listeners.
            case "FetchLastFiveDataForCrownAnchor":
                #region
                try
                {
                    CancelInvoke("FetchLastFiveDataForCrownAnchorTmeOut");
                }
                catch (Exception)
                {
                    Debug.Log("Exception in FetchLastFiveDataForCrownAnchorTmeOut");
                }
                if (dataObj.GetUtfString("dbResult") == "inactive")
                {
                    GameModel.InactiveMsg = dataObj.GetUtfString("errorMessage");
                    GameModel.mSelectedGame = SelectedGame.None;
                    Application.LoadLevel("Login");
                    return;
                }
                if (dataObj.GetUtfString("dbResult") == "true")
                {
                    GameModel.LastWinningNumbrs = dataObj.GetUtfStringArray("lastFiveDataList");
                }
                else
                {
                    UnityEngine.Debug.Log("FetchLastFiveDataForCrownAnchor DB Result was false ......................");
                    GameModel.mSelectedGame = SelectedGame.None;
                    Application.LoadLevel("GameSelection");
                }
                #endregion
                break;

            // Applies a server-side balance change: with 500 coins and a liveUpdateAmt of 200 the
            // score shows 700. An acknowledgement is always sent, even for 0, and the
            // "AmountUpdated" message appears only for positive amounts.
            case "liveUpdateAmt":
                #region
                Debug.Log(dataObj.GetInt("liveUpdateAmt") + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                Debug.Log(GameModel.mTotalCoin + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                GameModel.mTotalCoin += dataObj.GetInt("liveUpdateAmt");
                Score.instance.ScoreText.text = GameModel.mTotalCoin.ToString();
                TxStatusUpdate();
                if (dataObj.GetInt("liveUpdateAmt") > 0)
                {
                    FunRouletteGameScript.fun.Gameplaymessage("AmountUpdated");
                }
                #endregion
                break;
            case "ForgotPassword":
                Debug.Log("ForgotPassword");
                break;
                #endregion
        }

    }
    /// <summary>
    /// Restores a saved round from a PlayerGameInfo reply: the winning number goes to PlayerPrefs,
    /// and credits, bet total, win amount and per-number winnings go to GameModel. The stored
    /// PlayerGameInfoCallback runs only after all of these are in place.
    /// </summary>
    private void AssignPlayerInfo(ISFSObject objIn)
    {
        PlayerPrefs.SetInt("WinningNo", objIn.GetInt("winningNumber"));
        GameModel.mTotalCoin = objIn.GetInt("credits");
        GameModel.mTotalBetCoin = objIn.GetInt("totalbetAmt");
        GameModel.mWinnigAmount = objIn.GetInt("winAmt");
        Debug.Log("GameModel.mWinnigAmount :NNNNNNNNNNNNNNNNN  " + GameModel.mWinnigAmount);
        GameModel.TotalSingleNumberWinnigAmt = objIn.GetIntArray("betsArray");
        if (PlayerGameInfoCallback != null)
        {
            PlayerGameInfoCallback(objIn);
        }
    }

    /// <summary>
    /// Dispatches the client's queued events, so every listener in this class runs here on the main
    /// thread. FixedUpdate is not called while Time.timeScale is 0, which the network-error paths
    /// set.
    /// </summary>
    void FixedUpdate()
    {
        if (sfs != null)
            sfs.ProcessEvents();
    }

    /// <summary>
    /// On quit, disconnects the shared client only if this component holds it and it is still
    /// connected.
    /// </summary>
    void OnApplicationQuit()
    {
        // Check if SFS2X client is connected and disconnect
        if (sfs != null && sfs.IsConnected)
        {
            Debug.Log("calllll");
            sfs.Disconnect();
        }
    }
}
