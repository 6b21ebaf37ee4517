/*
 * Asks a server extension for the stored user's details over the shared SmartFox connection when
 * the scene starts. Listeners are added before the request is sent, and Update processes queued
 * events so the handlers run. OnDestroy removes the listeners, and a lost connection loads the
 * Login scene.
 */
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine.UI;
using UnityEngine;

public class GameLandingLoading : MonoBehaviour
{
	private SmartFox sfs;

	void Start()
	{
		CheckConnection();
	}
	void CheckConnection()
	{
		// Without a connection sfs stays null, which Update and OnDestroy both check.
		if (SmartFoxConnection.Connection == null)
			return;

		sfs = SmartFoxConnection.Connection;
		sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
		sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
		UserDetails ();
	}

	void UserDetails()
	{
		ISFSObject sendObj = new SFSObject();
		// The saved USERNAME is stored encrypted and is decrypted before it is sent as user_id.
		sendObj.PutUtfString("user_id", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));

		Debug.Log(sendObj.GetDump());
		sfs.Send(new ExtensionRequest("UserDetails", sendObj));
	}

    private void OnConnectionLost(BaseEvent e)
    {
        Debug.Log("connection lost");

        Application.LoadLevel("Login");
    }

    private void OnExtensionResponse(BaseEvent e)
    {
        string cmd = (string)e.Params["cmd"];
        ISFSObject param = (SFSObject)e.Params["params"];

        Debug.Log(param.GetDump());

        switch (cmd)
        {
            case "UserDetails":
                break;
        }

    }

    void OnDestroy()
    {
        if (sfs == null)
            return;
        sfs.RemoveEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        sfs.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
    }

    void Update () 
	{
		if (sfs != null)
		{
			sfs.ProcessEvents();
		}
	}
}
