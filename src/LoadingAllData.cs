/*
 * Runs the loading scene between login or game selection and a game. On enable it takes the shared
 * SmartFox connection, adds connection-lost and extension-response listeners, and sends the
 * requests the chosen game needs; when arriving from login it sends the game list and player info
 * requests instead. Replies come back through OnExtensionResponse, which writes results into
 * GameModel static fields, PlayerPrefs and this object's fields such as CurrentsessionId and
 * temp10numb. LoadFunction, started from Start, reads those fields and loads the gameplay scene,
 * for roulette and Crown and Anchor only once the replies it checks have been handled. Update
 * refreshes the connectivity flag about every two seconds and returns to GameSelection when it
 * turns false, while FixedUpdate pumps the connection's events so the listeners get called.
 */
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingAllData : MonoBehaviour
{
    /// <summary>
    /// The shared connection taken from SmartFoxConnection in CheckConnection; when no connection
    /// exists there it stays null, no listeners are added and FixedUpdate pumps nothing.
    /// </summary>
    private SmartFox sfs;
    /// <summary>
    /// Last winning number from a WinningNumberofRuletteGame reply, also written to PlayerPrefs
    /// under WinningNo.
    /// </summary>
    public int number;
    /// <summary>
    /// Server time from the ServerTimer reply, mirrored to PlayerPrefs under ServerTime.
    /// </summary>
    public int time;
    /// <summary>
    /// Set to the most recently enabled instance in OnEnable.
    /// </summary>
    public static LoadingAllData load;
    string arr;
    /// <summary>
    /// Raw comma-separated text of the LastTenGameWinningNumber reply; null until that reply is
    /// handled, which LoadFunction uses as one of the two readiness flags for roulette.
    /// </summary>
    string temp10numb;
    /// <summary>
    /// Filled by the CurrentGameSessionId reply and null until then; it gates roulette loading and
    /// is the value CheckSessionId and WinnerSessionId send to the server.
    /// </summary>
    public string CurrentsessionId;

    public bool IsSplash;

    /// <summary>
    /// Set from the Availability flag of a SessionValid reply whose dbResult is true; other results
    /// leave it unchanged.
    /// </summary>
    public bool IsValidSessionId;
    /// <summary>
    /// Read from result_wheel of any WinnerSessionId reply not marked inactive.
    /// </summary>
    public string winnerSessionId;

    /// <summary>
    /// Seconds counted by Update and wrapped back to zero at 60; the parity of its whole-second
    /// part decides when a connectivity check starts.
    /// </summary>
    private float TimeCounter = 0f;
    /// <summary>
    /// False while a connectivity check is cooling down; ResetInternetVar sets it back one second
    /// after each check.
    /// </summary>
    bool checkinternet = true;
    /// <summary>
    /// OnEnable runs before Start, so every request is already sent when LoadFunction begins
    /// looking for the replies.
    /// </summary>
    void OnEnable()
    {
        Debug.Log("Loading script Enable inloading!!!!!!!!!!!!!!!!!!");
        // Keeps the app full screen at the display's current resolution each time this object is
        // enabled.
        Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        load = this;
        CheckConnection();

    }
    void OnDisable()
    {
        Debug.Log("Loading script diable inloading!!!!!!!!!!!!!!!!!!");
    }
    /// <summary>
    /// Loads all scenes
    /// </summary>
    // Use this for initialization
    void Start()
    {
        // On the login path nothing polls here; the PlayerGameInfo reply handled in
        // AssignPlayerInfo leaves for GameSelection instead.
        if (!GameModel.GameCommingFromLogin)
            StartCoroutine(LoadFunction());
    }
    /// <summary>
    /// Each pass waits five seconds in total and plays the loading sound once; a pass that finds
    /// its data missing starts a new coroutine instead of looping, so a roulette wait of three
    /// passes takes fifteen seconds and plays the sound three times.
    /// </summary>
    IEnumerator LoadFunction()
    {
        yield return new WaitForSeconds(4f);
        SoundManager.mSoundManager.PlayLoadingSound();
        yield return new WaitForSeconds(1f);

        // Only the flag is read here; Update is what calls InternetCheck to refresh it.
        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
        {
            switch (GameModel.mSelectedGame)
            {
                case SelectedGame.roulette:
                    // Roulette opens only after both the session id and the last-ten reply have
                    // arrived; while either is still null the check runs again after the wait.
                    if (CurrentsessionId != null && temp10numb != null)
                    {
                        Debug.Log("Move To GamePlay...................................in loading");
                        // All listeners on the shared connection are removed before the
                        // asynchronous scene load starts.
                        UnregisterSFSSceneCallbacks();
                        SceneManager.LoadSceneAsync("MobileGamePlay");

                    }
                    else
                        StartCoroutine(LoadFunction());
                    break;
                case SelectedGame.CrownAndAnchor:
                    // Listeners are removed only when the scene is left, so the reply to a
                    // PlayerGameInfoOfCrownAnchor sent from the else branch is still handled.
                    Debug.Log("Winning nUmber lnght " + GameModel.WinningNumber.Length + " WinningNumber " + GameModel.WinningNumber);
                    // In this path WinningNumber was emptied in CheckConnection and is refilled
                    // from the PlayerGameInfoOfCrownAnchor reply as the text of an int, so a
                    // non-empty value means that reply has been handled.
                    if (GameModel.WinningNumber.Length > 0)
                    {
                        // With no winning amount, the number passed on is replaced by the first
                        // entry of the last-five list from the FetchLastFiveDataForCrownAnchor
                        // reply, so that list must already hold at least one entry by now.
                        if (GameModel.mWinnigAmount < 1)
                        {
                            GameModel.WinningNumber = GameModel.LastWinningNumbrs[0];
                        }
                        Debug.Log("go for crown and anchor game play");
                        UnregisterSFSSceneCallbacks();
                        SceneManager.LoadSceneAsync("Crown&AnchorGamePlay");
                    }
                    else
                    {
                        Debug.Log("Waiting for the response in loading................................!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                        // Each waiting pass sends another request, so a slow server receives one
                        // more request every five seconds until a reply is handled.
                        PlayerGameInfoOfCrownAnchor();
                        StartCoroutine(LoadFunction());
                    }
                    break;
                // Magical Compass leaves after the first five-second wait without checking whether
                // any of its replies has arrived.
                case SelectedGame.MagicalCompass:
                    UnregisterSFSSceneCallbacks();
                    SceneManager.LoadSceneAsync("MagicCompassGamePlay");
                    break;
            }
        }
        else
        {
            Debug.Log("Internet was not vailable plz go for network");
            InternetNotAwailable();
        }
    }

    /// <summary>
    /// Removes every listener on the shared connection, including any added by other objects, not
    /// only the two added in CheckConnection.
    /// </summary>
    void UnregisterSFSSceneCallbacks()
    {
        // Remove SFS2X listeners
        sfs.RemoveAllEventListeners();
    }

    /// <summary>
    /// Checks connection
    /// </summary>
    /// 
    void CheckConnection()
    {
        Debug.Log("Checkconnection..............................");
        // With no shared connection nothing is registered or sent and sfs stays null.
        if (SmartFoxConnection.Connection == null)
        {
        }
        else
        {
            Debug.Log("Already Connected in loading ");
            sfs = SmartFoxConnection.Connection;

            sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
            sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);

            Debug.Log("Request for data............................................");
            // From login, the GetAllGames reply fills GameModel.GameList, which the Crown and
            // Anchor and Magical Compass branches below need later to look up their game ids.
            if (GameModel.GameCommingFromLogin)
            {
                GetAllGamesList();
                GetPlayerInformation();
            }
            else
                switch (GameModel.mSelectedGame)
                {
                    case SelectedGame.roulette:
                        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
                        {
                            UserEnteryInDB();
                            GetPlayerInformation();
                            // Roulette passes the fixed id 1, while the other two games look their
                            // id up by enum name in GameList, which must already hold that name.
                            CurrentSessionId(1);
                            RqstLastTenGameWinningNumber(1);
                        }
                        else
                        {
                            Debug.Log("Internet was not vailable plz go for network");
                            InternetNotAwailable();
                        }
                        break;

                    case SelectedGame.CrownAndAnchor:
                        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
                        {
                            Debug.Log("Request in loading..............................Using Zone ====" + sfs.CurrentZone);
                            // Cleared first so LoadFunction can treat a non-empty WinningNumber as
                            // proof that this visit's PlayerGameInfoOfCrownAnchor reply has been
                            // handled.
                            GameModel.WinningNumber = string.Empty;
                            UserEnteryInDB();
                            PlayerGameInfoOfCrownAnchor();
                            CurrentSessionId(GameModel.GameList[GameModel.mSelectedGame.ToString()]);
                            Debug.Log("ServerTimer!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                            GetTime();
                            FetchLastFiveDataForCrownAnchor();
                            
                        }
                        else
                        {
                            Debug.Log("Internet was not vailable plz go for network");
                            InternetNotAwailable();
                        }
                        break;

                    case SelectedGame.MagicalCompass:
                        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
                        {
                            GameModel.ResetMagicalVar();

                            Debug.Log("loading magical Compass Data ..............................");
                            UserEnteryInDB();
                            RqstFetchPlayerGameInfoOfMagicalCompass();
                            CurrentSessionId(GameModel.GameList[GameModel.mSelectedGame.ToString()]);
                            Debug.Log("ServerTimer!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                            GetTime();
                            // Its reply also sets temp10numb and LastTenNumbers, though Magical
                            // Compass loading does not wait for it.
                            RqstLastTenGameWinningNumber(GameModel.GameList[GameModel.mSelectedGame.ToString()]);

                        }
                        else
                        {
                            Debug.Log("Internet was not vailable plz go for network");
                            InternetNotAwailable();
                        }
                        break;
                }
        }
    }

    /// <summary>
    /// Drops the shared connection and returns to GameSelection; only roulette also resets
    /// GameModel, while Crown and Anchor and Magical Compass keep their values. Called from
    /// LoadFunction, CheckConnection and Update.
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
        SmartFoxConnection.Connection = null;
        if (ServerConnection.server != null)
        {
            ServerConnection.server.UnregisterSFSSceneCallbacks();
        }
        // Application.LoadLevel loads the scene synchronously, unlike the LoadSceneAsync calls in
        // LoadFunction.
        Application.LoadLevel("GameSelection");


    }
    /// <summary>
    /// To get new data  from the server
    /// </summary>
    void GetAllGamesList()
    {
        ISFSObject dataOut = new SFSObject();
        Debug.Log("Request fro all game list");
        sfs.Send(new ExtensionRequest("GetAllGames", dataOut));
    }

    /// <summary>
    /// Time invoke
    /// </summary>
    public void StartPinging()
    {
        // The first ping goes out at once because of the zero delay; PingServer is found by its
        // name as a string, so renaming that method stops the pings without any compile error.
        InvokeRepeating("PingServer", 0f, 180f); // means every three minuties
    }

    /// <summary>
    /// It works with Time Invoke
    /// </summary>
    public void PingServer()
    {
        Debug.Log("PingRequestHandler!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        ISFSObject dataOut = new SFSObject();
        dataOut.PutUtfString("msg_ping_pong", "ALIVE");
        sfs.Send(new ExtensionRequest("PingRequestHandler", dataOut));
    }

    /// <summary>
    /// Request from roulette to get winning number
    /// </summary>
    public void WinningNoRoulete()
    {
        Debug.Log("WinningNumberofRuletteGame!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        ISFSObject dataOut = new SFSObject();
        sfs.Send(new ExtensionRequest("WinningNumberofRuletteGame", dataOut));
    }

    /// <summary>
    /// Get server time
    /// </summary>
    public void GetTime()
    {
        ISFSObject dataOut = new SFSObject();
        Debug.Log("Request for Get time of game");
        sfs.Send(new ExtensionRequest("ServerTimer", dataOut));
    }

    /// <summary>
    /// Get last ten number
    /// </summary>
    public void GetLastTenNumbers()
    {
        Debug.Log("Request for last 10 data");
        ISFSObject dataOut = new SFSObject();
        Debug.Log("LastTenGameWinningNumber " + dataOut.GetDump());
        sfs.Send(new ExtensionRequest("LastTenGameWinningNumber", dataOut));
    }

    /// <summary>
    /// Check for session id
    /// </summary>
    public void CheckSessionId()
    {
        ISFSObject dataOut = new SFSObject();
        // CurrentsessionId is null until the CurrentGameSessionId reply is handled, so this
        // request needs to follow that reply; the answer lands in IsValidSessionId.
        dataOut.PutUtfString("SessionID", CurrentsessionId);
        sfs.Send(new ExtensionRequest("SessionValid", dataOut));
    }

    public void WinnerSessionId()
    {
        ISFSObject dataOut = new SFSObject();
        // Same precondition as CheckSessionId; the answer lands in winnerSessionId.
        dataOut.PutUtfString("sessionID", CurrentsessionId);
        sfs.Send(new ExtensionRequest("WinnerSessionId", dataOut));
    }

    /// <summary>
    /// To get user detail
    /// </summary>
    public void UserDetails()
    {
        ISFSObject dataOut = new SFSObject();
        dataOut.PutUtfString("user_id", "USER0000001");
        sfs.Send(new ExtensionRequest("UserDetails", dataOut));
    }

    /// <summary>
    /// To get player information
    /// </summary>
    public void GetPlayerInformation()
    {
        ISFSObject dataOut = new SFSObject();
        // The user id is the PlayerPrefs USERNAME value decrypted with StringEncryption's default
        // key; UserEnteryInDB and both per-game info requests build it the same way.
        dataOut.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        Debug.Log("Request for GetPlayerInformation " + dataOut.GetDump());
        sfs.Send(new ExtensionRequest("PlayerGameInfo", dataOut));
    }
    /// <summary>
    /// Make a entery of user in db
    /// </summary>
    public void UserEnteryInDB()
    {
        ISFSObject dataOut = new SFSObject();
        dataOut.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        // game_type is the enum name of the selected game, for example roulette or CrownAndAnchor,
        // as produced by ToString.
        dataOut.PutUtfString("game_type", GameModel.mSelectedGame.ToString());
        Debug.Log("Requst for UserEnteryInDB " + dataOut.GetDump());
        sfs.Send(new ExtensionRequest("CheckUserEntryInDb", dataOut));
    }

    /// <summary>
    /// Fetch last five data for crown and anchor
    /// </summary>
    public void FetchLastFiveDataForCrownAnchor()
    {
        ISFSObject dataOut = new SFSObject();
        Debug.Log("Requst for FetchLastFiveDataForCrownAnchor ");
        sfs.Send(new ExtensionRequest("FetchLastFiveDataForCrownAnchor", dataOut));
    }

    /// <summary>
    /// Player game info of crown Anchor
    /// </summary>
    public void PlayerGameInfoOfCrownAnchor()
    {
        ISFSObject dataOut = new SFSObject();
        dataOut.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        Debug.Log("Requst for PlayerGameInfoOfCrownAnchor...........................................!!!!!!!!!!!!!!!!" + dataOut.GetDump());
        sfs.Send(new ExtensionRequest("PlayerGameInfoOfCrownAnchor", dataOut));
    }

    /// <summary>
    /// Rstqst fetch player game info of magical compa
    /// </summary>
    public void RqstFetchPlayerGameInfoOfMagicalCompass()
    {
        ISFSObject dataOut = new SFSObject();
        dataOut.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        Debug.Log("Requst for FetchPlayerGameInfoOfMagicalCompass...........................................!!!!!!!!!!!!!!!!" + dataOut.GetDump());
        sfs.Send(new ExtensionRequest("FetchPlayerGameInfoOfMagicalCompass", dataOut));

    }


    /// <summary>
    /// Rqst for last ten game of respective game
    /// </summary>
    /// <param name="GameId"></param>
    public void RqstLastTenGameWinningNumber(int GameId)
    {
        ISFSObject dataOut = new SFSObject();
        // gameTypeId is either the fixed roulette id or an id taken from GameList, depending on
        // the caller in CheckConnection.
        dataOut.PutInt("gameTypeId", GameId);
        Debug.Log("Request for LastTenGameWinningNumber" + dataOut.GetDump());
        sfs.Send(new ExtensionRequest("LastTenGameWinningNumber", dataOut));
    }

    /// <summary>
    /// Rqst for current session id
    /// </summary>
    /// <param name="GameId"></param>
    public void CurrentSessionId(int GameId)
    {
        ISFSObject dataOut = new SFSObject();
        dataOut.PutInt("gameTypeId", GameId);
        Debug.Log("Request for session id" + dataOut.GetDump());
        sfs.Send(new ExtensionRequest("CurrentGameSessionId", dataOut));
    }
    #region private Methods

    /// <summary>
    /// To handle connectionn lost 
    /// </summary>
    /// <param name="e"></param>
    void OnConnectionLost(BaseEvent e)
    {
        Debug.Log("in Loading OnConnectionLost reson is " + ((string)e.Params["reason"]));
        // Three outcomes: reason unknown with internet records MultipleUser as LogOutReason and
        // goes to Login; unknown without internet goes to GameSelection with no LogOutReason set;
        // any other reason records Ideal and goes to Login. Every branch removes listeners, clears
        // the shared connection and resets GameModel.
        if ((string)e.Params["reason"] == "unknown")
        {
            UnregisterSFSSceneCallbacks();
            if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
            {
                GameModel.LogOutReason = "MultipleUser";
                Debug.Log("kick out bcoz multiplle user ");
                SmartFoxConnection.Connection = null;
                GameModel.ResetAllValue();
                Application.LoadLevel("Login");
            }
            else
            {
                Debug.Log("Internet Disconnect");
                SmartFoxConnection.Connection = null;
                GameModel.ResetAllValue();
                Debug.Log("Move To GameSelection...................................in loading");
                Application.LoadLevel("GameSelection");
            }

        }
        else
        {
            GameModel.LogOutReason = "Ideal";
            UnregisterSFSSceneCallbacks();
            GameModel.ResetAllValue();
            SmartFoxConnection.Connection = null;
            Application.LoadLevel("Login");
        }
    }
    /// <summary>
    /// get responce from the server
    /// </summary>
    /// <param name="evt"></param>

    public void OnExtensionResponse(BaseEvent evt)
    {

        // Replies are dispatched by cmd. Most commands first check dbResult, where inactive stores
        // a message in GameModel.InactiveMsg and loads Login. Apart from those branches and the
        // failure branches that load GameSelection, handlers only write state, and LoadFunction or
        // AssignPlayerInfo decides when to leave.
        string cmd = (string)evt.Params["cmd"];
        SFSObject dataObj = (SFSObject)evt.Params["params"];
        Debug.Log("Response  of!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! " + cmd + " " + dataObj.GetDump());
        switch (cmd)
        {
            /// <summary>
            /// get responce from checkuser entry db 
            /// </summary>
            case "CheckUserEntryInDb":
                // Only inactive acts here; true and any other value both just log the message.
                if (dataObj.GetUtfString("dbResult") == "inactive")
                { GameModel.InactiveMsg = dataObj.GetUtfString("userEntryMessage"); Application.LoadLevel("Login"); }
                else if (dataObj.GetUtfString("dbResult") == "true")
                {
                    Debug.Log("User Entry MSG " + dataObj.GetUtfString("userEntryMessage"));
                }
                else
                {
                    Debug.Log("User Entry MSG " + dataObj.GetUtfString("userEntryMessage"));
                }
                break;
            /// <summary>
            /// Get responce of winning number of roulette game
            /// </summary>
            case "WinningNumberofRuletteGame":
                // A result other than inactive or true is ignored, leaving number and the
                // WinningNo preference unchanged.
                if (dataObj.GetUtfString("dbResult") == "inactive")
                {
                    GameModel.InactiveMsg = dataObj.GetUtfString("registrationMessage"); Application.LoadLevel("Login");
                }
                else if (dataObj.GetUtfString("dbResult") == "true")
                {
                    number = dataObj.GetInt("winningNumber");
                    Debug.Log("Number is: " + number);
                    PlayerPrefs.SetInt("WinningNo", number);
                }
                break;
            /// <summary>
            /// Get and set server time
            /// </summary>
            case "ServerTimer":
                // serverTime is stored without any dbResult check.
                time = dataObj.GetInt("serverTime");
                Debug.Log("ServerTime!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + time);
                PlayerPrefs.SetInt("ServerTime", time);
                break;
            /// <summary>
            /// Get and set last ten winning data
            /// </summary>
            case "LastTenGameWinningNumber":
                if (dataObj.GetUtfString("dbResult") == "inactive") { GameModel.InactiveMsg = dataObj.GetUtfString("errorMessage"); Application.LoadLevel("Login"); }
                else if (dataObj.GetUtfString("dbResult") == "true")
                {
                    // Stored before parsing, so this string marks the reply as arrived for
                    // LoadFunction. Only the first LastTenNumbers.Length entries are parsed: with
                    // a length of 10 and a reply starting 5,17,0 entry 0 becomes 5; a reply with
                    // fewer entries, or a part that is not a number, makes the indexing or
                    // int.Parse throw.
                    temp10numb = dataObj.GetUtfString("lastTenData");
                    string[] numbers = temp10numb.Split(',');
                    for (int i = 0; i < GameModel.LastTenNumbers.Length; i++)
                    {
                        GameModel.LastTenNumbers[i] = int.Parse(numbers[i]);
                    }
                    // mWinnigAmount comes from the player-info reply requested earlier in
                    // CheckConnection; if that reply has not been handled yet this reads whatever
                    // GameModel still holds. With no winning amount, WinningNo falls back to the
                    // latest number.
                    if (GameModel.mWinnigAmount < 1)
                    {
                        PlayerPrefs.SetInt("WinningNo", GameModel.LastTenNumbers[0]);
                    }
                }
                break;
            /// <summary>
            /// Get and set current session id
            /// </summary>
            case "CurrentGameSessionId":
                // No dbResult check here; the value goes into the field that gates roulette
                // loading and into PlayerPrefs under CurrentSesssionId, a different key from the
                // SessionId written by the player-info handlers.
                CurrentsessionId = dataObj.GetUtfString("session_id");
                Debug.Log(" CurrentGameSessionId : " + CurrentsessionId);
                PlayerPrefs.SetString("CurrentSesssionId", CurrentsessionId);
                break;
            /// <summary>
            /// Get responce session id
            /// </summary>
            case "SessionValid":
                if (dataObj.GetUtfString("dbResult") == "inactive") { GameModel.InactiveMsg = dataObj.GetUtfString("sessionValidityMessage"); Application.LoadLevel("Login"); }
                else if (dataObj.GetUtfString("dbResult") == "true")
                {
                    IsValidSessionId = dataObj.GetBool("Availability");
                    Debug.Log("IsValid:" + IsValidSessionId);
                }
                break;
            /// <summary>
            /// Get and set winner session id
            /// </summary>
            case "WinnerSessionId":
                if (dataObj.GetUtfString("dbResult") == "inactive")
                {
                    Debug.Log("WinnerSessionId");
                    // Unlike the other inactive branches, this one clears InactiveMsg instead of
                    // reading a message; any reply not marked inactive, true or not, sets
                    // winnerSessionId.
                    GameModel.InactiveMsg = string.Empty; Application.LoadLevel("Login");
                }
                else
                {
                    winnerSessionId = dataObj.GetUtfString("result_wheel");
                    Debug.Log("WinnerSessionId Is:" + winnerSessionId);
                }
                break;
            /// <summary>
            /// Get player information
            /// </summary>
            case "UserDetails":
                Debug.Log("User");
                if (dataObj.GetUtfString("dbResult") == "inactive")
                {
                    GameModel.InactiveMsg = dataObj.GetUtfString("errorMessage"); Application.LoadLevel("Login");
                }
                else if (dataObj.GetUtfString("dbResult") == "true")
                {
                    string userID = dataObj.GetUtfString("userId");
                    string name = dataObj.GetUtfString("name");
                }
                break;
            /// <summary>
            /// Player game information 
            /// </summary>
            case "PlayerGameInfo":
                // A result other than inactive or true is ignored, and no branch here leaves the
                // scene.
                if (dataObj.GetUtfString("dbResult") == "inactive") { GameModel.InactiveMsg = dataObj.GetUtfString("errorMessage"); Application.LoadLevel("Login"); }
                else if (dataObj.GetUtfString("dbResult") == "true")
                {
                    AssignPlayerInfo(dataObj);
                }
                break;
            /// <summary>
            /// get and set player game information of crown and anchor
            /// </summary>
            case "PlayerGameInfoOfCrownAnchor":
                // Any dbResult other than inactive or true sends the player back to GameSelection;
                // the last-five and Magical Compass info replies below follow the same rule.
                if (dataObj.GetUtfString("dbResult") == "inactive") { GameModel.InactiveMsg = dataObj.GetUtfString("errorMessage"); Application.LoadLevel("Login"); }
                else if (dataObj.GetUtfString("dbResult") == "true")
                {
                    Debug.Log("PlayerGameInfoOfCrownAnchor DB Result was true ...........................................!!!!!!!!!!!!!!!!");
                    AssignPlayerInfoForCrownAnchor(dataObj);
                }
                else
                {
                    Debug.Log("PlayerGameInfoOfCrownAnchor DB Result was false ......................");
                    Application.LoadLevel("GameSelection");

                }
                break;
            /// <summary>
            /// Fetch last five data for crown and anchor
            /// </summary>
            case "FetchLastFiveDataForCrownAnchor":
                if (dataObj.GetUtfString("dbResult") == "inactive")
                {
                    GameModel.InactiveMsg = dataObj.GetUtfString("errorMessage"); Application.LoadLevel("Login");
                }
                else if (dataObj.GetUtfString("dbResult") == "true")
                {
                    // LoadFunction reads the first entry of this list when there is no winning
                    // amount.
                    GameModel.LastWinningNumbrs = dataObj.GetUtfStringArray("lastFiveDataList");
                }
                else
                {
                    Debug.Log("FetchLastFiveDataForCrownAnchor DB Result was false ......................");
                    Application.LoadLevel("GameSelection");
                }
                break;
            /// <summary>
            /// Get and set all games list
            /// </summary>
            case "GetAllGames":
                Debug.Log("Response of GetAllGames");
                // The list is rebuilt from scratch on every reply. Ids and names are paired by
                // index, so names must be at least as long as ids; an exception from reading or
                // adding is caught and logged, keeping the entries added before it.
                GameModel.GameList.Clear();

                try
                {
                    int[] ids = dataObj.GetIntArray("gameIdList");
                    string[] names = dataObj.GetUtfStringArray("gameNameList");
                    for (int x = 0; x < ids.Length; x++)
                    {
                        Debug.Log("name " + names[x] + " id " + ids[x]);
                        GameModel.GameList.Add(names[x], ids[x]);
                    }
                }
                catch (System.Exception)
                {
                    Debug.Log("Exception In GetAllGames so lading again load");
                }
                break;

            /// <summary>
            /// Get and Set player game ifo of magical cpmpass
            /// </summary>
            case "FetchPlayerGameInfoOfMagicalCompass":
                if (dataObj.GetUtfString("dbResult") == "inactive") { GameModel.InactiveMsg = dataObj.GetUtfString("errorMessage"); Application.LoadLevel("Login"); }
                else if (dataObj.GetUtfString("dbResult") == "true")
                {
                    Debug.Log("PlayerGameInfoOfMagicalCompass DB Result was true ...........................................!!!!!!!!!!!!!!!!");
                    AssignPlayerInfoForMagicalCompass(dataObj);
                }
                else
                {
                    Debug.Log("PlayerGameInfoOfMagicalCompass DB Result was false ......................");
                    Application.LoadLevel("GameSelection");
                }
                break;
        }
    }

    /// <summary>
    /// Parses bets character by character: every non-comma character is appended to num and each
    /// comma stores it, so only comma-terminated numbers count. For 10,0,25, the array gets 10, 0
    /// and 25; for 10,0,25 without the final comma, 25 is not stored. Numbers past
    /// MagicalCompassBet's length are skipped, and two adjacent commas pass an empty string to
    /// int.Parse, which throws.
    /// </summary>
    void AssignPlayerInfoForMagicalCompass(ISFSObject Obj)
    {
        Debug.Log(Obj.GetDump());
        string BetAmount = Obj.GetUtfString("bets");
        Debug.Log("bets " + BetAmount);
        int i = 0;
        string num = string.Empty;
        for (int j = 0; j < BetAmount.Length; j++)
        {
            if (BetAmount[j] != ',')
            {
                num += BetAmount[j];

            }
            else
            {
                if (i < GameModel.MagicalCompassBet.Length)
                {
                    GameModel.MagicalCompassBet[i] = int.Parse(num);
                }
                i++;
                num = string.Empty;
            }

        }
        // Magical Compass reads winAmt and totalbetAmt, while Crown and Anchor reads winnerAmount
        // and totalbet.
        GameModel.mWinnigAmount = Obj.GetInt("winAmt");
        GameModel.WinningNumber = Obj.GetInt("winningNumber").ToString();
        GameModel.mTotalCoin = Obj.GetInt("credits");
        GameModel.mTotalBetCoin = Obj.GetInt("totalbetAmt");
        // Each player-info handler writes the round's session under the SessionId preference.
        PlayerPrefs.SetString("SessionId", Obj.GetUtfString("session_id"));

    }


    /// <summary>
    /// Same comma parsing as the Magical Compass version but with no bound check, so the string
    /// must hold no more comma-terminated numbers than CrownAndAnchorBet has slots.
    /// </summary>
    void AssignPlayerInfoForCrownAnchor(ISFSObject Obj)
    {
        Debug.Log(Obj.GetDump());
        string BetAmount = Obj.GetUtfString("bets");
        int i = 0;
        string num = string.Empty;
        for (int j = 0; j < BetAmount.Length; j++)
        {
            if (BetAmount[j] != ',')
            {
                num += BetAmount[j];

            }
            else
            {
                GameModel.CrownAndAnchorBet[i] = int.Parse(num);
                i++;
                num = string.Empty;
            }

        }
        GameModel.mWinnigAmount = Obj.GetInt("winnerAmount");
        // winningNumber is turned into text here, so WinningNumber is non-empty from now on and
        // LoadFunction's Crown and Anchor check passes.
        GameModel.WinningNumber = Obj.GetInt("winningNumber").ToString();
        GameModel.mTotalCoin = Obj.GetInt("credits");
        GameModel.mTotalBetCoin = Obj.GetInt("totalbet");
        PlayerPrefs.SetString("SessionId", Obj.GetUtfString("session_id"));
        GameModel.winningAmt = Obj.GetIntArray("betsArray");
        Debug.Log("GameModel.winningAmt length "+GameModel.winningAmt.Length);
    }
    /// <summary>
    /// Handles the player-info reply for the roulette and login paths: credits is read as a long
    /// into both mTotalCoin and GameBalance, and bets is spread over the roulette bet arrays by
    /// CoinPlacement before any scene change.
    /// </summary>
    private void AssignPlayerInfo(ISFSObject objIn)
    {
        PlayerPrefs.SetInt("WinningNo", objIn.GetInt("winningNumber"));
        GameModel.mTotalCoin = objIn.GetLong("credits");
        GameModel.mTotalBetCoin = objIn.GetInt("totalbetAmt");
        GameModel.mWinnigAmount = objIn.GetInt("winAmt");
        GameModel.GameBalance = objIn.GetLong("credits");
        GameModel.TotalSingleNumberWinnigAmt = objIn.GetIntArray("betsArray");
        Debug.Log("SESSION ID FOR PLAYER GAME INFO : " + objIn.GetUtfString("session_id"));
        PlayerPrefs.SetString("SessionId", objIn.GetUtfString("session_id"));
       
        CoinPlacement(objIn.GetUtfString("bets"));

        // On the login path this reply is what leaves the loading scene; on the roulette path
        // LoadFunction does that instead.
        if (GameModel.GameCommingFromLogin)
        {
            UnregisterSFSSceneCallbacks();
            Application.LoadLevel("GameSelection");
        }
    }

    /// <summary>
    /// Works in two steps: the comma list fills mBetAmoutForCoinPlace, then consecutive slices of
    /// that array are copied into each bet-category array in a fixed order, with j as the running
    /// offset.
    /// </summary>
    private void CoinPlacement(string BetAmtForCnPlcment)
    {
        string[] amts = BetAmtForCnPlcment.Split(',');
        // A reply with only one part, or one that starts with a comma, leaves
        // mBetAmoutForCoinPlace as it was; otherwise the reply must hold at least
        // mBetAmoutForCoinPlace.Length numbers.
        if (amts.Length > 1)
        {
            if (amts[0] != string.Empty)
            {
                for (int i = 0; i < GameModel.mBetAmoutForCoinPlace.Length; i++)
                {
                    GameModel.mBetAmoutForCoinPlace[i] = int.Parse(amts[i]);
                }
            }
        }

        // j walks through mBetAmoutForCoinPlace: if mBetAmountSingleNum had 3 slots and
        // mBetAmountColumn 2, the columns would take indices 3 and 4 and the next array would
        // start at 5. The source array must be at least as long as all the category arrays
        // together.
        int j = 0;

        if (GameModel.mBetAmountSingleNum.Length > 0)
        {
            for (int i = 0; i < GameModel.mBetAmountSingleNum.Length; i++)
            {
                GameModel.mBetAmountSingleNum[i] = GameModel.mBetAmoutForCoinPlace[j];
                j++;
            }
        }
        // Unlike the other blocks, the column block also requires single-number slots; when it is
        // skipped the offset does not move.
        if (GameModel.mBetAmountSingleNum.Length > 0 && GameModel.mBetAmountColumn.Length > 0)
        {
            for (int i = 0; i < GameModel.mBetAmountColumn.Length; i++)
            {
                GameModel.mBetAmountColumn[i] = GameModel.mBetAmoutForCoinPlace[j];
                j++;
            }
        }
        // Reordering these blocks changes which reply value lands in which bet category.
        if (GameModel.mBetAmountQuard.Length > 0)
        {
            for (int i = 0; i < GameModel.mBetAmountQuard.Length; i++)
            {
                GameModel.mBetAmountQuard[i] = GameModel.mBetAmoutForCoinPlace[j];
                j++;
            }
        }
        if (GameModel.mBetAmountPair.Length > 0)
        {
            for (int i = 0; i < GameModel.mBetAmountPair.Length; i++)
            {
                GameModel.mBetAmountPair[i] = GameModel.mBetAmoutForCoinPlace[j];
                j++;
            }
        }
        if (GameModel.mBetAmountThreeBunch.Length > 0)
        {
            for (int i = 0; i < GameModel.mBetAmountThreeBunch.Length; i++)
            {
                GameModel.mBetAmountThreeBunch[i] = GameModel.mBetAmoutForCoinPlace[j];
                j++;
            }
        }
        if (GameModel.mBetAmountSix.Length > 0)
        {
            for (int i = 0; i < GameModel.mBetAmountSix.Length; i++)
            {
                GameModel.mBetAmountSix[i] = GameModel.mBetAmoutForCoinPlace[j];
                j++;
            }
        }
        if (GameModel.mBetAmountEvenOdd.Length > 0)
        {
            for (int i = 0; i < GameModel.mBetAmountEvenOdd.Length; i++)
            {
                GameModel.mBetAmountEvenOdd[i] = GameModel.mBetAmoutForCoinPlace[j];
                j++;
            }
        }
        if (GameModel.mBetAmount12Bunch.Length > 0)
        {
            for (int i = 0; i < GameModel.mBetAmount12Bunch.Length; i++)
            {
                GameModel.mBetAmount12Bunch[i] = GameModel.mBetAmoutForCoinPlace[j];
                j++;
            }
        }
        if (GameModel.mBetAmountRed_Black.Length > 0)
        {
            for (int i = 0; i < GameModel.mBetAmountRed_Black.Length; i++)
            {
                GameModel.mBetAmountRed_Black[i] = GameModel.mBetAmoutForCoinPlace[j];
                j++;
            }
        }
        if (GameModel.mBetAmount18Group.Length > 0)
        {
            for (int i = 0; i < GameModel.mBetAmount18Group.Length; i++)
            {
                GameModel.mBetAmount18Group[i] = GameModel.mBetAmoutForCoinPlace[j];
                j++;
            }
        }
        if (GameModel.mBetAmountRowBunch.Length > 0)
        {
            for (int i = 0; i < GameModel.mBetAmountRowBunch.Length; i++)
            {
                GameModel.mBetAmountRowBunch[i] = GameModel.mBetAmoutForCoinPlace[j];
                j++;
            }
        }
    }

    /// <summary>
    /// The listeners added in CheckConnection are called from inside ProcessEvents, so replies are
    /// handled here at the fixed-update rate on the main thread.
    /// </summary>
    void FixedUpdate()
    {
        if (sfs != null)
        {
            sfs.ProcessEvents();
        }
    }

    /// <summary>
    /// Invoked by name from Update one second after each connectivity check.
    /// </summary>
    void ResetInternetVar()
    {
        checkinternet = true;
    }
    void Update()
    {
        TimeCounter += Time.deltaTime;
        // Because checkinternet comes back one second after each check, a check starts at the
        // first frame of each even whole second: a check at 0.2 s re-arms at 1.2 s, floor 1 is
        // odd, so the next one starts at 2.0 s.
        if (Mathf.FloorToInt(TimeCounter) % 2 == 0 && checkinternet)
        {
            checkinternet = false;
            InternetAvailability.mInternetAvailability.InternetCheck();
            Invoke("ResetInternetVar", 1f);
        }
        // Wrapping at 60 keeps the counter small, and since 0 is even a check can start right
        // after the wrap.
        if (TimeCounter >= 60f)
        {
            TimeCounter = 0f;
        }

        if (!InternetAvailability.mInternetAvailability.IsInternetAvailable)
        {
            InternetNotAwailable();
            enabled = false;                // leaving the scene: once is enough
        }
    }

    /// <summary>
    /// Disconnects only when a connection was taken from SmartFoxConnection and is still open.
    /// </summary>
    void OnApplicationQuit()
    {
        if (sfs != null && sfs.IsConnected)
            sfs.Disconnect();
    }
    #endregion
}
