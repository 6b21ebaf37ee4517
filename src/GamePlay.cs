/*
 * Relays player-data refreshes: callers use the static UpdateData or UpdateRebetData, and each
 * raises its event only when something has subscribed. Enabling the object registers the static
 * instance, raises OnloadPlayerData once and keeps the screen awake.
 */
using UnityEngine;


using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Sfs2X;
using System;

public class GamePlay : MonoBehaviour
{
	SmartFox sfs;
	public static GamePlay gamePlay;
	public GameObject mainTable;

	public delegate void PlayerDataUpdateAction();
	public static event PlayerDataUpdateAction OnloadPlayerData;

	public delegate void PlayerDataRebetUpdateAction();
	public static event PlayerDataRebetUpdateAction OnloadPlayerRebetData;

	// Use this for initialization
	void Start()
	{

	}
	private void OnEnable()
	{
		Debug.Log("in game play");
		gamePlay = this;
		if (OnloadPlayerData != null)
		{
			OnloadPlayerData();
		}
		// NeverSleep keeps the device from dimming the screen during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	// Update is called once per frame
	void Update()
	{

	}
	void OnGUI()
	{

	}

	public static void UpdateData()
	{
		if (OnloadPlayerData != null)
		{

			Debug.Log("DisplayTenNumbers!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + GameModel.mTotalBetCoin);
			OnloadPlayerData();
		}
	}
	public static void UpdateRebetData()
	{
		if (OnloadPlayerRebetData != null)
		{
			OnloadPlayerRebetData();
		}
	}
}
