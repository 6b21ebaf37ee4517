/*
 * Connects to a SmartFox server and logs in with a fixed user name, then sends named extension
 * requests and stores each reply's values on this component or shows them in UI text fields.
 * Requests go out through small public methods, each building an SFSObject and naming a server
 * command. Replies all come back through OnExtensionResponse, which switches on that same command
 * name. Because thread-safe mode queues the events, none of these handlers run until FixedUpdate
 * calls ProcessEvents. The static landingScreen gives other scripts this instance once Awake has
 * run.
 */
using Sfs2X;//Class SmartFox
using Sfs2X.Core;//Class BaseEvent
using System.Text.RegularExpressions;
using UnityEngine.UI;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

public class LandingConnection : MonoBehaviour
{
	/// <summary>
	/// Created in EstablishConnection; FixedUpdate checks it for null before each use.
	/// </summary>
	SmartFox sfs;

	/// <summary>
	/// The next several public fields hold the latest reply to their request and keep their old
	/// value until a new reply arrives, so a caller must wait for OnExtensionResponse before
	/// reading them.
	/// </summary>
	public int number;
	public int time;
	public static LandingConnection landingScreen;
	string arr;
	public string sessionId;
	/// <summary>
	/// Pieces of arr split on commas; stays null until the first ten-numbers reply.
	/// </summary>
	public string[] x;
	public bool IsValidSessionId;
	public string winnerSessionId;

	/// <summary>
	/// Read in Awake, so changes made in the inspector apply only before the scene starts.
	/// </summary>
	public string ServerIP = "192.168.1.188";
    public int ServerPort = 9933;
	public string ZoneName = "RulletGameZone";

	/// <summary>
	/// UI targets filled by the UserDetails reply; each must be assigned in the inspector, or
	/// setting its text throws a NullReferenceException.
	/// </summary>
	public Text userName;
	public Text agentId;
	public Text managerId;
	public Text dob;
	public Text country;
	public Text state;
	public Text city;
	public Text email;
	public Text address;
	public Text pinCode;
	public Text phone;

	void Awake()
	{
		// Set before connecting, so other scripts' Start methods can already reach this instance.
		landingScreen = this;
		EstablishConnection ();
	}

	void Start()
	{
		
	}

	/// <summary>
	/// Listeners are added before Connect so that no connection or login event comes in unhandled.
	/// </summary>
	void EstablishConnection ()
	{
		// Init connection
		sfs = new SmartFox();
		// Server events are queued rather than raised on the network thread, so Unity objects are
		// only touched from the main thread through ProcessEvents.
		sfs.ThreadSafeMode = true;
		sfs.AddEventListener(SFSEvent.CONNECTION, OnConnection);
		sfs.AddEventListener(SFSEvent.LOGIN, OnLogin);
		sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);

		// Set connection parameters
		sfs.Connect(ServerIP, ServerPort);
	}

	/// <summary>
	/// On failure all listeners are removed, so a failed connection stops all further handling and
	/// nothing here connects again.
	/// </summary>
	void OnConnection (BaseEvent e)
	{
		// Check if the connection was established or not
		if ((bool)e.Params["success"])
		{
			Debug.Log("Successfuly Connected");

			sfs.Send(new LoginRequest("demo_user", string.Empty, ZoneName));//Name of your Zone; the requests follow in OnLogin
		}
		else 
		{
			Debug.Log("Successfuly DisConnected");
			// Remove SFS2X listeners
            sfs.RemoveAllEventListeners();
        }
	}

	//To Login
    void OnLogin(BaseEvent e)
    {
		// Login success is the signal to send the first data requests.
		Debug.Log(e.Params["user"]);
		UserDetails ();
		GetNewId ();
        if (RegistrationScript.register.pincodeValue != null)      // only a form filled in before the login
            UserRegistration();
    }

	public void WinningNoRoulete()
    {
        ISFSObject dataResponse = new SFSObject();
        sfs.Send(new ExtensionRequest("WinningNoRoulete", dataResponse));
    }

	public void GetTime()
    {
        ISFSObject dataResponse = new SFSObject();
        sfs.Send(new ExtensionRequest("sec", dataResponse));
    }

	public void GetLastTenNumbers()
	{
		ISFSObject dataResponse = new SFSObject();
        sfs.Send(new ExtensionRequest("ten_dataForRullet", dataResponse));
	}

	public void UpdateSessionId()
	{
		ISFSObject dataResponse = new SFSObject();
		sfs.Send (new ExtensionRequest ("sendSessionIdOfRullete", dataResponse));
	}

	public void CheckSessionId()
	{
		ISFSObject dataResponse = new SFSObject();
		dataResponse.PutUtfString ("SessionID",sessionId);
		sfs.Send (new ExtensionRequest ("SessionValid", dataResponse));
	}

	public void WinnerSessionId()
	{
		ISFSObject dataResponse = new SFSObject ();
		dataResponse.PutUtfString ("sessionID",sessionId);
		sfs.Send (new ExtensionRequest ("WinnerSessionId",dataResponse));
	}

	public void UserDetails()
	{
		ISFSObject dataResponse = new SFSObject ();
		dataResponse.PutUtfString ("user_id","demo_user");
		sfs.Send (new ExtensionRequest ("UserDetails", dataResponse));
	}
		
	public void PlayerInformation()
	{
		Debug.Log ("TruePlayer");
		ISFSObject dataResponse = new SFSObject ();
		dataResponse.PutUtfString ("user_id",string.Empty);
		sfs.Send (new ExtensionRequest ("PlayerGameInfo", dataResponse));
	}

	public void GetNewId()
	{
		ISFSObject dataResponse = new SFSObject ();
		sfs.Send (new ExtensionRequest ("SendNewUserIdForRegistration", dataResponse));
	}
		
	public void UserRegistration()
	{
		// Convert.ToInt32 throws on text that is not a whole number or is out of int range, so a
		// bad pin code stops the request from being sent at all.
		int pinCode = System.Convert.ToInt32 (RegistrationScript.register.pincodeValue);

		ISFSObject dataResponse = new SFSObject ();
		dataResponse.PutUtfString ("name", RegistrationScript.register.nameValue);
		dataResponse.PutUtfString ("user_Id", RegistrationScript.register.user_IdValue);
		dataResponse.PutUtfString ("email", RegistrationScript.register.emailValue);
		dataResponse.PutUtfString ("agent_Id", RegistrationScript.register.agent_IdValue);
		dataResponse.PutUtfString ("manager_Id", RegistrationScript.register.manager_IdValue);
		dataResponse.PutUtfString ("tpin",RegistrationScript.register.tpinValue);
		dataResponse.PutUtfString ("dob",RegistrationScript.register.dobValue);
		dataResponse.PutUtfString ("password",RegistrationScript.register.passwordValue);
		dataResponse.PutUtfString ("address",RegistrationScript.register.addressValue);
		dataResponse.PutInt ("pincode",pinCode);
		dataResponse.PutUtfString ("phone_number",RegistrationScript.register.phoneValue);
		// Country, state and city are always sent as fixed codes, whatever the form holds.
		dataResponse.PutInt ("country",0);
		dataResponse.PutInt ("state",1);
		dataResponse.PutInt ("city",1);
		sfs.Send (new ExtensionRequest ("UserRegistration",dataResponse));
	}

    /// <summary>
    /// The cmd value matches the name given in the ExtensionRequest, which is how each reply finds
    /// its case; a command with no case is only logged.
    /// </summary>
    public void OnExtensionResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        SFSObject dataFromServer = (SFSObject)evt.Params["params"];

        Debug.Log(cmd);
        // Only the UserDetails payload is kept out of the dump log.
        if (cmd != "UserDetails")
            Debug.Log(dataFromServer.GetDump());

        switch (cmd)
        {
			case "WinningNoRoulete":
				number = dataFromServer.GetInt ("result_wheel_roul");

				Debug.Log ("Number is: " + number);
				break;
			case "sec":
				time = dataFromServer.GetInt ("sec");
				if (FunRouletteGameScript.fun != null)        // only while a roulette table is open
					FunRouletteGameScript.fun.gameTime = time;
				break;
			case "ten_dataForRullet":
				arr = dataFromServer.GetUtfString ("last10DataRult");

				Debug.Log ("Numbers are:" + arr);

				// A reply of "5,12,0" gives x = {"5","12","0"}; the pieces stay strings.
				x = Regex.Split (arr, ",");
				break;
			case "sendSessionIdOfRullete":
				sessionId = dataFromServer.GetUtfString ("session_id");
				Debug.Log ("Session id: " + sessionId);
				break;
			case "SessionValid":
				IsValidSessionId = dataFromServer.GetBool ("Availability");
				Debug.Log ("IsValid:" + IsValidSessionId);
				break;
			case "WinnerSessionId":
				winnerSessionId = dataFromServer.GetUtfString ("result_wheel");
				Debug.Log ("WinnerSessionId Is:" + winnerSessionId);
				break;
			case "UserDetails":
				Debug.Log ("User");
				// Only the fields shown in UI text are kept; the other values are read into locals
				// and dropped when the case ends.
				string userId = dataFromServer.GetUtfString ("userId");
				userName.text = dataFromServer.GetUtfString ("name");
				string tPin = dataFromServer.GetUtfString ("tpin");
				int loginStatus = dataFromServer.GetInt ("loginStatus");
				int credits = dataFromServer.GetInt ("credits");
				string balance = dataFromServer.GetUtfString ("balance");
				string password = dataFromServer.GetUtfString ("password");
				int game_In = dataFromServer.GetInt ("game_in");
				dob.text = dataFromServer.GetUtfString ("dob");
				country.text = dataFromServer.GetUtfString ("country");
				state.text = dataFromServer.GetUtfString ("state");
				city.text = dataFromServer.GetUtfString ("city");
				address.text = dataFromServer.GetUtfString ("address");
				pinCode.text = dataFromServer.GetUtfString ("pincode");
				phone.text = dataFromServer.GetUtfString ("phoneNumber");
				agentId.text = dataFromServer.GetUtfString ("agent_id");
				managerId.text = dataFromServer.GetUtfString("manager_id");
				email.text = dataFromServer.GetUtfString ("email");
				string isToken = dataFromServer.GetUtfString ("dbResult");
				break;
			case "PlayerGameInfo":
				Debug.Log ("TruePlayer123333");
				string isTrueDb = dataFromServer.GetUtfString ("dbResult");
				string bets = dataFromServer.GetUtfString ("bets");
				string playerSessionId = dataFromServer.GetUtfString ("session_id");
				int winAmt = dataFromServer.GetInt ("winAmt");
				int winNumber = dataFromServer.GetInt ("winningNumber");
				int totalbetAmt = dataFromServer.GetInt ("totalbetAmt");
				break;
			case "UserRegistration":
				Debug.Log ("AAA");
				string registeredId = dataFromServer.GetUtfString ("registeredUserId");
				string regMsg = dataFromServer.GetUtfString ("registrationMessage");
				break;
			case "SendNewUserIdForRegistration":
				string userNewId = dataFromServer.GetUtfString ("newUserId");
				break;
        }
    }

	/// <summary>
	/// Queued events are handed out once per physics step, so replies can lag by up to one fixed
	/// timestep.
	/// </summary>
	void FixedUpdate()
	{
		if (sfs != null)
			sfs.ProcessEvents();
	}

	/// <summary>
	/// Awake always creates sfs, so it is set by the time the application quits.
	/// </summary>
	void OnApplicationQuit()
	{
		// Be sure to disconnect when quitting the application otherwise
		// the server will have to timeout the connection (thus lagging
		// the other users)
		if (sfs.IsConnected) sfs.Disconnect();
	}
}
