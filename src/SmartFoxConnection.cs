/*
 * Holds one static SmartFox client for the whole app; reading or setting Connection first creates
 * a host GameObject carrying this component if none exists yet.
 */
using UnityEngine;
using Sfs2X;
using UnityEngine.SceneManagement;

public class SmartFoxConnection : MonoBehaviour {
	
	
	static SmartFoxConnection mInstance = null;

	private static SmartFox smartFox;
	
	public static SmartFox Connection
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new GameObject("SmartFoxConnection").AddComponent(typeof(SmartFoxConnection)) as SmartFoxConnection;
			}
			
			return smartFox;
		}	set{
			if (mInstance == null)
			{
				mInstance = new GameObject("SmartFoxConnection").AddComponent(typeof(SmartFoxConnection)) as SmartFoxConnection;
			}
			smartFox = value;
		}
		
	}
	
	public static bool IsInitialized
	{
		get { return smartFox != null; }
	}
	

	public static void OnApplicationQuit()
	{
		// Disconnects only a client that exists and is still connected.
		if (smartFox != null && smartFox.IsConnected)
		{
			smartFox.Disconnect();
		}
	}
}
