/*
 * Drives the login screen's exchange with a SmartFox server. It connects, logs in to the lobby
 * zone with an empty user name and password, and then sends an extension request for registration,
 * credential login or password recovery. On a successful login reply it logs out and back in under
 * the returned user id, then loads the next scene. Flags shared across the callbacks
 * (IsGuestLogin, ForgotPass, UserInfo, UserId, ReEnterLoginDetails) decide which request follows
 * each login event. SmartFox events are queued and dispatched from FixedUpdate, while Update
 * handles Tab navigation, connectivity polling and the delayed reload of the Login scene after a
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine.EventSystems;

public class LoginServerConnection : MonoBehaviour
{
    /// <summary>
    /// Set in OnEnable to the most recently enabled instance so other scripts can reach it.
    /// </summary>
    public static LoginServerConnection instance;
    /// <summary>
    /// Created by EstablishConnection during Start, so every method that uses it assumes Start has
    /// already run.
    /// </summary>
    private SmartFox sfs;

    public GameObject Message;
    /// <summary>
    /// Taken from a child of Message in OnEnable; every status text on this screen is written here.
    /// </summary>
    private Text LoginMessage;
    public InputField email;
    public InputField password;

    public InputField LoginEmail;
    public InputField LoginPassword;

    public InputField dob;
    public InputField phonenumber;
    public InputField ForgetPassEmail;
    public InputField address;

    public GameObject ForgetPanel;

    public GameObject LoginPanel;

    public Toggle remember;

    /// <summary>
    /// Credentials for the LoginRequest extension. LoginServer sets them, and the registration or
    /// successful login reply replaces them with the server's values. A non-empty UserId makes
    /// OnLogin send a credential login.
    /// </summary>
    private string UserId = string.Empty;
    private string UserPass = string.Empty;
    public static String user_name;
    /// <summary>
    /// When set, the next anonymous login goes to ForgetPassword instead of registration or login;
    /// the ForgotPassword reply clears it.
    /// </summary>
    public bool ForgotPass;

    /// <summary>
    /// Stays false until the first anonymous lobby login, so OnLogin can tell that login from the
    /// second one made under the user id. The ForgotPassword reply resets it so the next connection
    /// repeats the anonymous step.
    /// </summary>
    private bool IsGuestLogin;
    private bool IsManualLogin;
    /// <summary>
    /// Set by OnLoginResponse, true for a refused login, so that OnLogout schedules a scene reload
    /// instead of logging back in.
    /// </summary>
    private bool ReEnterLoginDetails;
    public GameObject UpgradeMsg;

    private EventSystem eventSystem;

    /// <summary>
    /// Limits Update's connectivity checks to one per second inside even-second windows;
    /// ResetInternetVar restores it.
    /// </summary>
    private bool checkinternet = true;

    /// <summary>
    /// Sign-up data passed to LoginServerNew; when it is non-null, OnLogin sends a registration.
    /// </summary>
    private IDictionary UserInfo;

    /// <summary>
    /// Blocks repeated login clicks while a request is pending; within this file only a failed
    /// registration reply clears it.
    /// </summary>
    private bool IsLoading;
    int showtime;

    /// <summary>
    /// Seconds accumulated while online, used for the even-second connectivity checks; it wraps at
    /// 60.
    /// </summary>
    float TimeCounter;
    bool hidemsg;

    /// <summary>
    /// Frames counted after StartReloadCounter is set, before the Login scene reloads.
    /// </summary>
    int ReloadCounter;

    /// <summary>
    /// Frames counted while offline, between connectivity rechecks.
    /// </summary>
    int ConnectionDelay;

    private bool StartReloadCounter;

    public delegate void GuestLoginFailed(String Message);
    public static event GuestLoginFailed OnGuestLoginFailed;

    /// <summary>
    /// Server-reported version from a successful login reply, compared with GameModel.AppVersion on
    /// the second login.
    /// </summary>
    private float appVersion;

    /// <summary>
    /// Download address from the same reply, opened by Download.
    /// </summary>
    string url = String.Empty;

    void OnEnable()
    {
        Time.timeScale = 1f;

        instance = this;
        Screen.SetResolution(Screen.currentResolution.width,
            Screen.currentResolution.height, true);

        // Static events keep a reference to this instance, so OnDisable must remove both handlers.
        LoginScreen.OnClickedLoginButton += LoginServer;
        LoginScreen.OnClickedLoginButtonNew += LoginServerNew;
        LoginMessage = Message.GetComponentInChildren<Text>();
        // Starts hidden so that the first ShowMessage call both shows it and schedules the hide.
        Message.SetActive(false);
        UpgradeMsg.SetActive(false);
    }

    void chekConnection()
    {
        // Runs one second after Start so the InternetCheck started there has time to update
        // availability. It reports why a previous session ended and clears the reason so it shows
        // only once.
        if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
        {
            Debug.Log("In login internet connectedd " + GameModel.LogOutReason);

            if (GameModel.LogOutReason == "MultipleUser")
            {
                Debug.Log("In multiple user  case");
                GameModel.LogOutReason = string.Empty;
                ShowMessage();
                LoginMessage.text = "Session Expire";
            }

            else if (GameModel.LogOutReason == "Ideal")
            {
                Debug.Log("In Ideal Case");
                GameModel.LogOutReason = string.Empty;
                // Only sets the text; the message appears only if it is already active.
                LoginMessage.text = "Session Expire";
            }

            else if (GameModel.InactiveMsg != string.Empty)
            {
            }
        }
        else
        {
            Debug.Log("In login not internet connected");
            ShowMessage();
            LoginMessage.text = "Internet Connection Not Available";
        }
    }

    void OnDisable()
    {
        LoginScreen.OnClickedLoginButton -= LoginServer;
        LoginScreen.OnClickedLoginButtonNew -= LoginServerNew;
    }

    /// <summary>
    /// Reports the amounts saved in PlayerPrefs together with the decrypted stored user id. The
    /// login senders call it when AmountStatus is 1 and clear that flag first, so each saved report
    /// is sent once.
    /// </summary>
    public void NetWorkError()
    {
        ISFSObject sfsObject = new SFSObject();
        sfsObject.PutUtfString("totalAmt", PlayerPrefs.GetString("totalamount") );
        sfsObject.PutUtfString("betAmt", PlayerPrefs.GetString("totalbetamount"));
        sfsObject.PutUtfString("userid", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        sfsObject.PutInt("gameTypeId", 1);
        Debug.Log(sfsObject.GetDump());
        sfs.Send(new ExtensionRequest("UserNetworkErrorAmount", sfsObject));
    }
    // Use this for initialization
    void Start()
    {
        eventSystem = EventSystem.current;

        // Fills the login fields from PlayerPrefs; OnLogin writes them back only when the remember
        // toggle is on and empties them otherwise.
        LoginEmail.text = PlayerPrefs.GetString("email");
        LoginPassword.text = PlayerPrefs.GetString("pass");

        if (PlayerPrefs.GetString("email") != string.Empty || PlayerPrefs.GetString("pass") != string.Empty)
        {
            remember.isOn = true;
        }

        InternetAvailability.mInternetAvailability.InternetCheck();

        Invoke("chekConnection", 1f);

        // Only creates the client and its listeners; no connection opens until a login,
        // registration or password request calls Connect.
        EstablishConnection();
    }

    public void StartPinging()
    {
        // Sends a ping immediately and then every 180 seconds.
        InvokeRepeating("PingServer", 0f, 180.0f);
    }

    public void PingServer()
    {
        Debug.Log("PingRequestHandler!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        ISFSObject sfsObject = new SFSObject();
        sfsObject.PutUtfString("msg_ping_pong", "ALIVE");
        sfs.Send(new ExtensionRequest("PingRequestHandler", sfsObject));
    }
    private void EstablishConnection()
    {
        sfs = new SmartFox();
        // Queues events until ProcessEvents, which FixedUpdate calls, so every handler below runs
        // on Unity's main thread.
        sfs.ThreadSafeMode = true;
        sfs.AddEventListener(SFSEvent.CONNECTION, OnConnection);
        sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        sfs.AddEventListener(SFSEvent.LOGIN, OnLogin);
        sfs.AddEventListener(SFSEvent.LOGOUT, OnLogout);
        sfs.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
        sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
    }

    /// <summary>
    /// Entry point for sign-up data from LoginScreen. If the anonymous login has already happened,
    /// it registers at once; otherwise it connects and OnLogin sends the registration afterwards. A
    /// null dictionary, a pending reload or a pending request is ignored. With ForgotPass set it
    /// only connects, so OnLogin routes to ForgetPassword.
    /// </summary>
    void LoginServerNew(IDictionary DicInfo)
    {
        Debug.Log("LoginServerNew............");
        if (!ForgotPass)
        {
            if (!StartReloadCounter)
            {
                if (DicInfo != null)
                {
                    if (!IsLoading)
                    {
                        IsLoading = true;
                        Debug.Log("GameModel.ServerIP "+GameModel.ServerIP);
                        UserInfo = DicInfo;
                        if (sfs.IsConnected && IsGuestLogin)
                        {
                            SendRegistrationRequest();
                        }
                        else
                        {
                            Debug.Log("IsGuestLogin" + IsGuestLogin);
                            sfs.Connect(GameModel.ServerIP, GameModel.ServerPort);
                        }
                    }
                }
            }
        }
        else
        {
            Debug.Log("IsGuestLogin" + IsGuestLogin);
            sfs.Connect(GameModel.ServerIP, GameModel.ServerPort);
        }
    }

    /// <summary>
    /// Credential login, which needs both values non-empty. It connects before storing the
    /// credentials. Events wait for ProcessEvents in FixedUpdate, so OnLogin cannot run before they
    /// are stored.
    /// </summary>
    void LoginServer(string UID, string PASSWORD)
    {
        if (!StartReloadCounter)
        {
            if (UID != string.Empty && PASSWORD != string.Empty)
            {
                if (!IsLoading)
                {
                    IsLoading = true;
                    Debug.Log("GameModel.ServerIP " + GameModel.ServerIP);
                    sfs.Connect(GameModel.ServerIP, GameModel.ServerPort);
                    UserId = UID;
                    UserPass = PASSWORD;
                    ShowMessage();
                    LoginMessage.text = "Logging Please Wait...";
                }
            }
        }
    }

    /// <summary>
    /// Shows the message and hides it two seconds after it first appeared; calls made while it is
    /// visible do not extend that time. Callers set LoginMessage.text after calling this.
    /// </summary>
    void ShowMessage()
    {
        if (!Message.activeSelf)
        {
            Debug.Log("in Show mesasge ");
            Message.SetActive(true);
            Invoke("HideMessage", 2.0f);
        }
        Debug.Log("out Show mesasge ");
    }

    void HideMessage()
    {
        Message.SetActive(false);
    }

    void OnGUI()
    {

    }

    void ResetInternetVar()
    {
        checkinternet = true;
    }

    void Update()
    {
        // Tab moves to the selectable on the right, or below if there is none; Shift+Tab moves
        // left, or up. With no active selection it picks the first selectable.
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            Selectable next = null;
            Selectable current = null;

            if (eventSystem.currentSelectedGameObject != null && eventSystem.currentSelectedGameObject.activeInHierarchy)
            {
                current = eventSystem.currentSelectedGameObject.GetComponent<Selectable>();
            }

            if (current != null)
            {
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    next = current.FindSelectableOnLeft();
                    if (next == null)
                        next = current.FindSelectableOnUp();
                }
                else
                {
                    next = current.FindSelectableOnRight();
                    if (next == null)
                        next = current.FindSelectableOnDown();
                }
            }
            else
            {
                if (Selectable.allSelectables.Count > 0)
                {
                    next = Selectable.allSelectables[0];
                }
            }

            if (next != null)
            {
                next.Select();
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        // While offline, the message is forced on every frame and a recheck runs once
        // ConnectionDelay passes 500, on the 501st offline frame. hidemsg records that the message
        // must be hidden when the connection returns.
        if (!InternetAvailability.mInternetAvailability.IsInternetAvailable)
        {
            Message.SetActive(true);
            hidemsg = true;
            LoginMessage.text = "Internet Connection Not Avilable";
            ConnectionDelay++;
            if (ConnectionDelay > 500)
            {
                ConnectionDelay = 0;
                InternetAvailability.mInternetAvailability.InternetCheck();
            }
        }
        else
        {
            if (hidemsg)
            {
                hidemsg = false;
                Message.SetActive(false);
            }

            TimeCounter += Time.deltaTime;

            // Checks run only during even whole seconds, and checkinternet stays false for a
            // second after each check. For example, a check at 0.0 s is followed by the next near
            // 2.0 s. Wrapping at 60 keeps this pattern because 60 is even.
            if ((Mathf.FloorToInt(TimeCounter) % 2 == 0) && checkinternet)
            {
                checkinternet = false;
                InternetAvailability.mInternetAvailability.InternetCheck();
                Invoke("ResetInternetVar", 1f);
            }

            if (TimeCounter >= 60)
            {
                TimeCounter = 0;
            }
        }

        if (StartReloadCounter)
        {
            // The post-increment compares the old value, so the reload happens on the 102nd frame
            // after StartReloadCounter is set, when the old value is 101.
            if (ReloadCounter++ > 100)
            {
                StartReloadCounter = false;
                ReloadCounter = 0;
                UnregisterSFSSceneCallbacks();
                Application.LoadLevel("Login");
            }
        }

    }

    void FixedUpdate()
    {
        if (sfs != null)
        {
            // Dispatches the events queued because ThreadSafeMode is on; without this call no
            // handler would ever run.
            sfs.ProcessEvents();
        }
    }

    private void OnConnection(BaseEvent e)
    {
        Debug.Log("OnConnection");

        // On success the client is shared through SmartFoxConnection and the anonymous lobby login
        // starts; on failure a reload of the Login scene is scheduled.
        if ((bool)e.Params["success"])
        {
            SmartFoxConnection.Connection = sfs;
            Debug.Log("Successfully connect");
            InternetAvailability.mInternetAvailability.InternetCheck();
            GuestLogin();
        }
        else
        {
            ShowMessage();
            LoginMessage.text = "Internet Connection Not Avilable";
            StartReloadCounter = true;
            Debug.Log("connection failure");
            print((string)e.Params["message"]);
        }
    }

    private void GuestLogin()
    {
        Debug.Log("-- GuestLogin Request");
        // Logs in to the LoginLobbyZone zone with an empty user name and password; OnLogin then
        // decides which extension request follows.
        sfs.Send(new LoginRequest(string.Empty, string.Empty, Enum.GetName(typeof(CurrentZone), CurrentZone.LoginLobbyZone)));
    }

    /// <summary>
    /// Builds the UserRegistration request from UserInfo. A null email becomes empty, while the
    /// other four entries are read with ToString. OnExtensionResponse handles the reply and, on
    /// success, logs in with the returned id and password.
    /// </summary>
    private void SendRegistrationRequest()
    {
        try
        {
            string sUserType = UserInfo[GameModel.KEY_userType].ToString();
            string sUserName = UserInfo[GameModel.KEY_userName].ToString();
            string sFacebookID = UserInfo[GameModel.KEY_facebookID].ToString();
            string sProfilePic = UserInfo[GameModel.KEY_profilePicURL].ToString();
            object objEmail = UserInfo[GameModel.KEY_email];
            string sEmail = string.Empty;
            if (objEmail != null)
            {
                sEmail = objEmail.ToString();
            }


            // A missing device identifier is replaced by 20 characters drawn from the 60-character
            // set below, then saved to PlayerPrefs. The upper bound of Random.Range is exclusive,
            // so indices stay between 0 and 59.
            string deviceMACAddress = SystemInfo.deviceUniqueIdentifier;
            if (string.IsNullOrEmpty(deviceMACAddress))
            {
                Debug.Log("deviceMACAddress " + deviceMACAddress);
                string chars = "0123456789abcdefghijklmnopqrstuvwxABCDEFGHIJKLMNOPQRSTUVWXYZ";
                string randomString = string.Empty;
                for (int i = 0; i < 20; i++)
                {
                    int randomstrindex = UnityEngine.Random.Range(0, chars.Length);
                    randomString += chars[randomstrindex];
                }
                deviceMACAddress = randomString;
            }

            Debug.Log("deviceMACAddress!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + deviceMACAddress);
            PlayerPrefs.SetString(GameModel.KEY_deviceMACAddress, deviceMACAddress);
            PlayerPrefs.Save();

            ISFSObject dataObject = new SFSObject();
            // The two branches differ only in user type and profile picture: the first sends fixed
            // values, the second sends the dictionary's.
            if (!IsGuestLogin)
            {
                dataObject.PutUtfString(GameModel.KEY_userType, "Facebook");
                dataObject.PutUtfString(GameModel.KEY_userName, sUserName);
                dataObject.PutUtfString(GameModel.KEY_facebookID, sFacebookID);
                dataObject.PutUtfString(GameModel.KEY_profilePicURL, "https://graph.facebook.com/000000000000000/picture?type=large&return_ssl_resources=1");
                dataObject.PutUtfString(GameModel.KEY_email, sEmail);
                dataObject.PutUtfString(GameModel.KEY_deviceMACAddress, deviceMACAddress);
                dataObject.PutUtfString(GameModel.KEY_IP, string.Empty);
                dataObject.PutUtfString(GameModel.KEY_address, string.Empty);
                dataObject.PutUtfString(GameModel.KEY_phoneNumber, string.Empty);
                dataObject.PutUtfString(GameModel.KEY_DOB, string.Empty);
            }
            else
            {
                dataObject.PutUtfString(GameModel.KEY_userType, sUserType);
                dataObject.PutUtfString(GameModel.KEY_userName, sUserName);
                dataObject.PutUtfString(GameModel.KEY_facebookID, sFacebookID);
                dataObject.PutUtfString(GameModel.KEY_profilePicURL, sProfilePic);
                dataObject.PutUtfString(GameModel.KEY_email, sEmail);
                dataObject.PutUtfString(GameModel.KEY_deviceMACAddress, deviceMACAddress);
                dataObject.PutUtfString(GameModel.KEY_IP, string.Empty);
                dataObject.PutUtfString(GameModel.KEY_address, string.Empty);
                dataObject.PutUtfString(GameModel.KEY_phoneNumber, string.Empty);
                dataObject.PutUtfString(GameModel.KEY_DOB, string.Empty);
            }

            string deviceName = "android";
            if (string.IsNullOrEmpty(deviceName))
            {
                deviceName = "desktop";
            }
            dataObject.PutUtfString(GameModel.KEY_deviceType, deviceName);

            Debug.Log(dataObject.GetDump());
            sfs.Send(new ExtensionRequest("UserRegistration", dataObject));
        }
        catch (UnityException e1)
        {
            Debug.Log(e1.Message);
        }
    }

    /// <summary>
    /// Sends UserId and UserPass as set by LoginServer or by the registration reply;
    /// OnLoginResponse handles the answer.
    /// </summary>
    private void SendLoginRequest()
    {
        try
        {
            Debug.Log(UserId);
            ISFSObject dataObject = new SFSObject();
            GameModel.GameCommingFromLogin = true;
            dataObject.PutUtfString("user_Id", UserId);
            dataObject.PutUtfString("password", UserPass);
            string deviceName = "android";
            if (string.IsNullOrEmpty(deviceName))
            {
                deviceName = "desktop";
            }
            dataObject.PutUtfString("gamePlateform", deviceName);

            if (PlayerPrefs.GetInt("AmountStatus") == 1)
            {
                PlayerPrefs.SetInt("AmountStatus", 0);
                NetWorkError();
            }
            sfs.Send(new ExtensionRequest("LoginRequest", dataObject));
        }
        catch (UnityException e1)
        {
            Debug.Log(e1.Message);
        }
    }

    /// <summary>
    /// Without a connection it only connects and returns. After the anonymous login, OnLogin comes
    /// back here when no other request is pending, and then the form fields are sent.
    /// </summary>
    public void SendCustomRegistrationRequest()
    {
        if (!sfs.IsConnected) { sfs.Connect(GameModel.ServerIP, GameModel.ServerPort); return; }
        Debug.Log("sdqkasdgquiwrgquirg");
        string deviceMACAddress = SystemInfo.deviceUniqueIdentifier;
        if (string.IsNullOrEmpty(deviceMACAddress))
        {
            Debug.Log("deviceMACAddress " + deviceMACAddress);
            string chars = "0123456789abcdefghijklmnopqrstuvwxABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string randomString = string.Empty;
            for (int i = 0; i < 20; i++)
            {
                int randomstrindex = UnityEngine.Random.Range(0, chars.Length);
                randomString += chars[randomstrindex];
            }
            deviceMACAddress = randomString;
        }
        Debug.Log("deviceMACAddress!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + deviceMACAddress);
        PlayerPrefs.SetString(GameModel.KEY_deviceMACAddress, deviceMACAddress);
        PlayerPrefs.Save();
        ISFSObject dataObject = new SFSObject();

        dataObject.PutUtfString("email", email.text);
        dataObject.PutUtfString("pass", password.text);
        dataObject.PutUtfString("dob", dob.text);
        dataObject.PutUtfString("ph_number", phonenumber.text);
        dataObject.PutUtfString(GameModel.KEY_deviceMACAddress, deviceMACAddress);
        dataObject.PutUtfString("addr", address.text);
        string deviceName = "desktop";
        if (string.IsNullOrEmpty(deviceName))
        {
            deviceName = "desktop";
        }
        dataObject.PutUtfString(GameModel.KEY_deviceType, deviceName);

        sfs.Send(new ExtensionRequest("UserRegistration", dataObject));
    }

    /// <summary>
    /// Sends the login fields under the LoginRequest1 command, whose reply goes to OnLoginResponse
    /// just as LoginRequest's does. Unlike the other senders, it does not connect first.
    /// </summary>
    public void SendCustomLoginRequest()
    {
        ISFSObject dataObject = new SFSObject();
        GameModel.GameCommingFromLogin = true;
        dataObject.PutUtfString(GameModel.KEY_email, LoginEmail.text);
        dataObject.PutUtfString(GameModel.KEY_password, LoginPassword.text);
        string deviceName = "android";
        if (string.IsNullOrEmpty(deviceName))
        {
            deviceName = "desktop";
        }
        dataObject.PutUtfString("gamePlateform", deviceName);


        if (PlayerPrefs.GetInt("AmountStatus") == 1)
        {
            PlayerPrefs.SetInt("AmountStatus", 0);
            NetWorkError();
        }
        sfs.Send(new ExtensionRequest("LoginRequest1", dataObject));
    }
    public void TxStatusUpdate()
    {
        ISFSObject sfsObject = new SFSObject();
        sfsObject.PutUtfString("userid", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        sfsObject.PutUtfString("msg", "Amt Updated SuccessFully");
        Debug.Log("TxStatusUpdate!!!!!!!!!!!!!!!!!!!!!!!! : " + sfsObject.GetDump());
        sfs.Send(new ExtensionRequest("TxStatusUpdate", sfsObject));
    }

    /// <summary>
    /// Uses the same connect-then-return pattern as custom registration; ForgotPass makes OnLogin
    /// call back here once the anonymous login succeeds.
    /// </summary>
    public void ForgetPassword()
    {
        if (!sfs.IsConnected) { ForgotPass = true; sfs.Connect(GameModel.ServerIP, GameModel.ServerPort); return; }
        ISFSObject sfsObject = new SFSObject();
        sfsObject.PutUtfString("email", ForgetPassEmail.text);
        Debug.Log("ForgetPassword!!!!!!!!!!!!!!!!!!!!!!!! : " + sfsObject.GetDump());
        sfs.Send(new ExtensionRequest("ForgotPassword", sfsObject));
    }

    private void OnConnectionLost(BaseEvent e)
    {
        Debug.Log("" + (string)e.Params["reason"]);
    }

    /// <summary>
    /// Handles both logins. The first, anonymous one starts pinging and sends the pending request,
    /// checked in this order: password recovery, registration, credential login, then custom
    /// registration. The second follows the login made in OnLogout and, unless the server version
    /// differs, saves the session and loads the Loading scene.
    /// </summary>
    private void OnLogin(BaseEvent e)
    {
        Debug.Log("Login Event listner called");
        if (!IsGuestLogin)
        {
            Debug.Log("Successfuly Logged as guest");

            StartPinging();
            IsGuestLogin = true;
            if (ForgotPass) ForgetPassword();
            else if (UserInfo != null) SendRegistrationRequest();
            else if (UserId != string.Empty) SendLoginRequest();
            else SendCustomRegistrationRequest();
        }
        else
        {
            // Exact float comparison with the version parsed in OnLoginResponse; any difference
            // shows the upgrade prompt and keeps the app in this scene.
            if (GameModel.AppVersion != appVersion)
            {
                OpenUpgradeMsg();
            }
			else
			{
                // Listeners are removed before loading so no handler runs on this object after the
                // scene changes.
                UnregisterSFSSceneCallbacks();

                PlayerPrefs.SetString("USERNAME", StringEncryption.Encrypt(UserId, StringEncryption.mDefaultKey));
                user_name = UserId;
                PlayerPrefs.SetString("Player_Password", StringEncryption.Encrypt(UserPass, StringEncryption.mDefaultKey));
                // Saved login fields are cleared when remember is off, so Start leaves them empty
                // next time.
                PlayerPrefs.SetString("email", remember.isOn ? LoginEmail.text : string.Empty);
                PlayerPrefs.SetString("pass", remember.isOn ? LoginPassword.text : string.Empty);

                GameModel.GameCommingFromLogin = true;
                GameModel.InactiveMsg = string.Empty;
                PlayerPrefs.SetString(GameModel.KEY_LoggedIn, "true");
                string userType = PlayerPrefs.GetString(GameModel.KEY_userType_Saved);
                // Profile picture index 0 for the user type compared here, ignoring case, and 1
                // for any other saved type, including an empty one.
                if (userType.ToLower().Equals("facebook"))
                {
                    PlayerPrefs.SetInt("PlayerProfilePicIndex", 0);
                }
                else
                {
                    PlayerPrefs.SetInt("PlayerProfilePicIndex", 1);
                }
              PlayerPrefs.Save();
                StartPinging();

                
                Application.LoadLevel("Loading");
            }
        }
    }

    /// <summary>
    /// Runs after OnLoginResponse logs out. After a successful login it logs back in to the lobby
    /// zone under the returned UserId, which triggers the second branch of OnLogin. After a refused
    /// login it schedules a reload.
    /// </summary>
    private void OnLogout(BaseEvent e)
    {
        Debug.Log("Successfuly Logged out as guest");
        
        if (!ReEnterLoginDetails)
        {
            Debug.Log("Request for zone change and current zone will be now " + Enum.GetName(typeof(CurrentZone), CurrentZone.LoginLobbyZone));
            sfs.Send(new LoginRequest(UserId, string.Empty, Enum.GetName(typeof(CurrentZone), CurrentZone.LoginLobbyZone)));

        }
        else
        {
            StartReloadCounter = true;
        }
    }

    public void CheckUserEntryInDailyProfitTable()
    {
        Debug.Log("!!!!!!!!!!!!!!!! CheckUserEntryInDailyProfitTable !!!!!!!!!!!!!!!!!!!!!");

        ISFSObject sfsObject = new SFSObject();

        sfsObject.PutUtfString("user_id", UserId); 
        sfs.Send(new ExtensionRequest("CheckUserEntryInDailyProfitTable", sfsObject));
    }
    private void UnregisterSFSSceneCallbacks()
    {
        // This removes all listeners bound to events dispatched by the smartFoxServer object.
        // Since we are leaving the scene and we don't need to listen for any SFS2X event
        // anymore it's wise to perform a cleanup.
        sfs.RemoveAllEventListeners();
    }

    private void OnLoginError(BaseEvent e)
    {
        // Removes the listeners so no further events reach this object, then shows the server's
        // error text.
        if (sfs != null)
        {
            sfs.RemoveAllEventListeners();
        }
        ShowMessage();
        LoginMessage.text = (string)e.Params["errorMessage"];
        StartReloadCounter = true;                  // the Login scene starts again, as after a refused login
    }

    private void OnExtensionResponse(BaseEvent e)
    {

        // cmd selects the handler; the UserRegistration payload is the only one not written to the
        // log.
        string cmd = (string)e.Params["cmd"];
        ISFSObject responseData = (SFSObject)e.Params["params"];

        Debug.Log("Current CMD!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! :" + cmd);
        if (cmd != "UserRegistration")
        {
            Debug.Log(responseData.GetDump());
        }
        switch (cmd)
        {
            case "ForgotPassword":
                Debug.Log("ForgotPassword.............");
                // Clears the recovery flag and IsGuestLogin, then logs out and disconnects, so the
                // next request starts again from a new connection and anonymous login. The panels
                // switch back to login only on the exact success text.
                ForgotPass = false;
                LoginScreen.Instance.OnValidateText(responseData.GetUtfString("ForgotPassword"));

                IsGuestLogin = false;
                sfs.Send(new LogoutRequest());
                sfs.Disconnect();

                if(responseData.GetUtfString("ForgotPassword") == "Your password has been sent to your mail id.Please check!")
                {
                    ForgetPanel.SetActive(false);
                    LoginPanel.SetActive(true);
                }

                break;
            case "LoginRequest":
                Debug.Log("Login With  Id");
                OnLoginResponse(responseData);
                break;
            case "LoginRequest1":
                Debug.Log("Login With  Id");
                OnLoginResponse(responseData);
                break;
            case "LogoutRequest":
                // Reply to ApplicationLogout_Quit: the app quits only after the server answers the
                // logout.
                sfs.RemoveAllEventListeners();
                SmartFoxConnection.OnApplicationQuit();
                Application.Quit();

                break;

         case "UserRegistration":
                // A result of the string "false" clears IsLoading so the user can retry. Any other
                // result stores the returned account data and logs in with the returned id and
                // password.
                if (responseData.GetUtfString("result") == "false")
                {
                    IsLoading = false;
                    Debug.Log(responseData.GetUtfString("msg"));
                    LoginScreen.Instance.OnValidateText(responseData.GetUtfString("msg"));
                }
                else
                {
                    string Player_Id = responseData.GetUtfString(GameModel.KEY_userid);
                    string Player_name = responseData.GetUtfString(GameModel.KEY_name);
                    string Player_password = responseData.GetUtfString(GameModel.KEY_password);
                    string Player_profile_pic_url = responseData.GetUtfString(GameModel.KEY_profile_pic_url_Saved);
                    string Player_UserType = responseData.GetUtfString(GameModel.KEY_userType_Saved);
                    PlayerPrefs.SetString(GameModel.KEY_userType_Saved, Player_UserType);
                    PlayerPrefs.SetString(GameModel.KEY_userid, Player_Id);
                    PlayerPrefs.SetString(GameModel.KEY_name, Player_name);
                    PlayerPrefs.SetString(GameModel.KEY_password, Player_password);
                    PlayerPrefs.SetString(GameModel.KEY_profile_pic_url_Saved, Player_profile_pic_url);
                    PlayerPrefs.Save();

                    UserId = Player_Id;
                    UserPass = Player_password;

                    SendLoginRequest();
                }
                break;
        }

    }

    void OpenUpgradeMsg()
    {
        UpgradeMsg.SetActive(true);
    }

    /// <summary>
    /// Opens the download address and sends the logout; the LogoutRequest reply then quits the app.
    /// </summary>
    public void OnClickAppUpgradeYesBtn()
    {
        Download();
        ApplicationLogout_Quit();
        UpgradeMsg.SetActive(false);
    }

    void Download()
    {
        UnityEngine.Application.OpenURL(url);
    }
    public void OnClickAppUpgradeNoBtn()
    {
        ApplicationLogout_Quit();
        UpgradeMsg.SetActive(false);
    }

    void ApplicationLogout_Quit()
    {
        ISFSObject sfsObject = new SFSObject();
        sfsObject.PutUtfString("user_Id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
        Debug.Log(sfsObject.GetDump());
        sfs.Send(new ExtensionRequest("LogoutRequest", sfsObject));
    }
    /// <summary>
    /// Shows the server's message and branches on its exact text. Success records the version,
    /// download address, serial number and user id, then logs out with ReEnterLoginDetails false so
    /// that OnLogout logs back in. Each listed refusal logs out with it set to true. Any other text
    /// is only displayed.
    /// </summary>
    private void OnLoginResponse(ISFSObject responseData)
    {
        string message = responseData.GetUtfString("loginMessage");
        ShowMessage();
        LoginMessage.text = message;
        print("zone" + sfs.CurrentZone);
        for (int i = 0; i < sfs.JoinedRooms.Count; i++)
        {
            Debug.Log(sfs.JoinedRooms[i]);
        }

        Debug.Log("Login Message " + message);
        switch (message)
        {
            case "User Login Successfully.":
                // Invariant culture makes a value such as "1.5" parse the same under any device
                // locale.
                appVersion = float.Parse(responseData.GetUtfString("app_version"), System.Globalization.CultureInfo.InvariantCulture);
                url = responseData.GetUtfString("app_url");

                Debug.Log("Download" + url);
                Debug.Log("appVersion" + appVersion);
                PlayerPrefs.SetInt("SerialNumber", responseData.GetInt("Sno"));
                UserId = responseData.GetUtfString("userid");
                PlayerPrefs.SetString(GameModel.KEY_userid, UserId);
                PlayerPrefs.SetString("USERNAME", StringEncryption.Encrypt(UserId, StringEncryption.mDefaultKey));
                ReEnterLoginDetails = false;
                sfs.Send(new LogoutRequest());
                break;


            case "User Account Deactivated":
                Debug.Log("failure resion " + message);
                ReEnterLoginDetails = true;
                sfs.Send(new LogoutRequest());
                break;
                case "Invalid Username or password.Please try again!!":
                Debug.Log("failure resion " + message);
                ReEnterLoginDetails = true;
                sfs.Send(new LogoutRequest());
                break;
                case "User not exists!!":
                Debug.Log("failure resion " + message);
                ReEnterLoginDetails = true;
                sfs.Send(new LogoutRequest());
                break;
                case "User Already Logged_In On Another Device!!":
                Debug.Log("failure resion " + message);
                ReEnterLoginDetails = true;
                sfs.Send(new LogoutRequest());
                break;

            case "Agents not allowed to play!!!":
                Debug.Log("failure resion " + message);
                ReEnterLoginDetails = true;
                sfs.Send(new LogoutRequest());
                break;

               
        }


    }

}
