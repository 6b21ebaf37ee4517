/*
 * Runs one roulette round on a repeating 59-second clock. FixedUpdate advances gameTime, closes
 * betting past 49 seconds, and when the clock wraps it spins the wheel, parks the clock and asks
 * the server for the winning number. Once IsNumbComeFromServer is set and the take animation is
 * idle, the ball is moved to the object tagged with that number, and HelperBallSpin hands over to
 * it before stopgameTimewait highlights the number and settles the payout. State is shared through
 * static singletons (fun, ButtonFunctionality.button, GameModel, ServerConnection.server), and the
 * table's BoxCollider acts as a once-per-round latch between EndWinningNumber and the round-end
 * block. A failed internet check at the round-end, ball or result steps drops the connection and
 * returns to the GameSelection scene.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FunRouletteGameScript : MonoBehaviour
{
	/// <summary>
	/// Raised on a losing result, after the bet state has been reset and before the rebet check;
	/// nothing happens when there are no subscribers.
	/// </summary>
	public delegate void HideDataOnLooseGame();
	public static event HideDataOnLooseGame OnLooseGameButtonHideData;
	public bool ClearDoubleData;

	//For Sounds
	public AudioSource PleasePlay;
	public AudioSource SecLeft;
	public AudioSource NumberSound;

	//For Hovering
	public bool Endhover;

	public Text BetWarnPopup;
	public GameObject NetWorkErrorPopup;
	public AudioSource NoBetSound;
	public float speed;
	public float time;
	public GameObject ball;
	public GameObject helperBall;


	//FOR GAMETIME
	public float gameTime;
	public Text gameTextTime;
	int fastSpeed = 0;
	public GameObject wheelobjectone, wheelobjecttwo, wheelobjectthree, wheelobjectfour;
	public GameObject HeilightNumber;
	public int winnumber = 0;
	/// <summary>
	/// Set in OnEnable to the last enabled instance; most methods reach their own fields through
	/// it, so it must point at this object while a round runs.
	/// </summary>
	public static FunRouletteGameScript fun;
	public GameObject Wheel;
	public GameObject WheelTransparentBG;
	public Text wintext;
	public Sprite[] sprites;
	public Image TimerImage;
	public wheel wheelscript;
	public GameObject View;
	public GameObject SoundHandler;
	public GameObject mainTable;
	public bool stopgameTime = false;
	public int gameServerTime = 0;
	public GameObject Timer;
	public GameObject[] coin;
	public bool IsTimeLoaded;
	public bool IsNumberHeighlighting;
	public bool ClearOldData;
	bool NumberHeighlight;
	public bool NoBet;
	/// <summary>
	/// Gate for the connectivity probe in ClculateTime_SpinRulette; lowered when a probe runs and
	/// raised one second later by ResetInternetVar.
	/// </summary>
	bool checkinternet = true;
	public bool ShowTimer = true;
	/// <summary>
	/// Guards the time-over branch; set by RequestWinningNumber, cleared on the next wrap and by
	/// the round-end block.
	/// </summary>
	bool requestforwinnmb = false;
	public int ResponseTimer = 0;
	bool NumbComeFromServer = false;
	public bool ResponseWait_status;
	public Button GameRules;
	public Image NotificationBar;
	int i;

	/// <summary>
	/// Set by BallComes once the real ball sits on the winning pocket; HelperBallSpin only snaps
	/// while it is true and clears it at its own start, so the previous round's value cannot cause
	/// an early snap.
	/// </summary>
	bool trackMainBall = false;

	private void OnEnable()
	{

		Debug.Log("in game play funroulette");
		Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		fun = this;
	}
	void ShowNotificationBar(string Msg)
	{
		// The animator is disabled in Start, so it is switched back on before the first Play.
		NotificationBar.GetComponent<Animator>().enabled = true;
		NotificationBar.GetComponentInChildren<Text>().text = Msg;
		NotificationBar.GetComponent<Animator>().Play("ShowNotification");
		Invoke("HideNotificationBar", 2.5f);

	}
	void HideNotificationBar()
	{
		NotificationBar.GetComponent<Animator>().Play("HideNotification");
	}
	public IEnumerator BetPopupWait(string msg)
	{
		// Shows msg on the warning popup for one second, then hides it again.
		fun.BetWarnPopup.gameObject.SetActive(true);
		fun.BetWarnPopup.text = msg;
		yield return new WaitForSeconds(1);
		fun.BetWarnPopup.gameObject.SetActive(false);
	}

	void Start()
	{
		ball.SetActive(false);
		BetWarnPopup.gameObject.SetActive(false);
		// Asks for the current winning number at startup; RequestWinningNumber repeats the request
		// every round.
		ServerConnection.server.WinningNoOfGame(1);
		if (NotificationBar != null)
			NotificationBar.GetComponent<Animator>().enabled = false;
		// GetComponentInChildren checks the object itself before its children, so TimerImage keeps
		// its own Image when it has one.
		TimerImage = TimerImage.GetComponentInChildren<Image>();
		// IsTimeLoaded stays false until this callback runs, and until then FixedUpdate advances
		// no clock at all.
		ServerConnection.server.GetTime((result) =>
		{
			Debug.Log("ServerTimer!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
			gameServerTime = PlayerPrefs.GetInt("ServerTime");
			IsTimeLoaded = true;
		});
		InternetAvailability.mInternetAvailability.InternetCheck();
	}

	public IEnumerator wait()
	{
		// 0.1 is the value gameTime is parked at after the time-over spin, so the wheel script is
		// only re-enabled during the spin phase.
		if (gameTime <= 0.1f)
		{
			yield return new WaitForSeconds(2);
			wheelscript.enabled = true;
		}
	}



	void FixedUpdate()
	{
		if (!NoBet)
		{
			// Past 49 seconds betting closes once per round; NoBet keeps the sound and button
			// change from repeating every step until RequestWinningNumber clears it.
			if (gameTime > 49)
			{
				ButtonFunctionality.button.clearButton.GetComponent<Button>().interactable = false;
				NoBetSound.Play();
				NoBet = true;
			}
		}
		// The window is a full second wide; the sound starts once and plays through.
		if (gameTime >= 14 && gameTime <= 15 && !SecLeft.isPlaying)
		{
			SecLeft.Play();
		}
		// Two modes: while stopTime is off the round clock runs and the round is settled; while it
		// is on, only the timer display advances.
		if (IsTimeLoaded)
		{
			if (!ButtonFunctionality.button.stopTime)
			{

				ClculateTime_SpinRulette();
				TimerAnnimation_OnDisableTakebtn();
				if (gameTime > 49)
				{

					// The table collider is turned off by EndWinningNumber after a result, so this
					// block runs once per round, on the first step past 49 seconds.
					if (mainTable.GetComponent<BoxCollider>().enabled == false)
					{
						// Cleared so that the next wrap can fire the time-over spin again.
						requestforwinnmb = false;
						InternetAvailability.mInternetAvailability.InternetCheck();
						if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
						{
							// A rebet offer left from the last round is dropped: bets are cleared
							// and the bet button is disabled.
							if (ButtonFunctionality.button.IsRebetEnable)
							{
								ClearGamePlay();
								ButtonFunctionality.button.EnableBetButton(false);
							}
							if (!GameModel.IsTakeButtonEnable)
							{
								// The TimeOver text is filtered out by Gameplaymessage, so nothing
								// appears on the bar.
								if (GameModel.mTotalBetCoin <= 0)
									fun.Gameplaymessage("TimeOver");
							}
							Debug.Log("No Bet Placed!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");

							// A stake with nothing won sends the user details to the server; any
							// other case clears the table state instead.
							if (GameModel.mWinnigAmount == 0 && GameModel.mTotalBetCoin > 0)
							{
								Debug.Log("SESSION ID FOR GAME AMOUNT SAVE : " + PlayerPrefs.GetString("CurrentSesssionId"));
								if (PlayerPrefs.GetString("vibrate") == "true")
								{
									SoundManager.mSoundManager.PlayVibrate();
								}
								ServerConnection.server.UpdateUserDetailsOnServer(string.Empty, string.Empty);

							}
							else
							{
								Debug.Log("No Bet Placed!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
								fun.ClearDoubleData = true;
								fun.ClearGamePlay();
							}

							// Re-enabling the collider closes the latch, so this block stays idle
							// until EndWinningNumber disables it again.
							mainTable.GetComponent<BoxCollider>().enabled = true;
							Debug.Log("No Bet Placed!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
							ButtonFunctionality.button.IsBetButtonIntractable = false;

							Debug.Log("Command to play timer annimation00000");
							ButtonFunctionality.button.IsBetButtonIntractable = false;
							GameModel.IsTakeButtonEnable = true;
							Debug.Log("Command to play timer annimation!!!!!!!!!!!!!!!!");
							ButtonFunctionality.button.IsBetButtonIntractable = false;
							GameModel.IsTakeButtonEnable = true;
							ButtonFunctionality.button.doubleButton.SetActive(false);
							ButtonFunctionality.button.quitButton.GetComponent<Button>().interactable = false;

							ButtonFunctionality.button.LeavePopup.SetActive(false);
						}
						else
						{
							Debug.Log("Internet was not vailable plzgo for network");
							InternetNotAwailable();
						}
						Debug.Log("Command to play timer annimation" + InternetAvailability.mInternetAvailability.IsInternetAvailable);
					}
				}

				// Only after the take animation has ended is the server number applied;
				// ShowBallOnWinningNumber moves the ball on each step until EndWinningNumber clears
				// the flag two steps later.
				if (ButtonFunctionality.button.IsPlayingTakeAnnim == false && IsNumbComeFromServer == true)
				{
					ShowBallOnWinningNumber();

					if (NumberHeighlight == false && IsNumbComeFromServer == true)
					{
						MarkNumberHighlighted();
					}
					// With the internet up, MarkNumberHighlighted sets this flag and
					// EndWinningNumber clears both flags in this same FixedUpdate step, so
					// ShowBallOnWinningNumber runs once per arrived number.
					if (NumberHeighlight == true)
					{
						EndWinningNumber();

					}
				}
			}

			else
			{

				TimerAnnimation_OnEnableTakebtn();

			}

		}


	}

	public void RequestWinningNumber()
	{
		// Reopens the betting-closed latch and marks the request as made, so the time-over branch
		// does not repeat it.
		NoBet = false;
		requestforwinnmb = true;
		ServerConnection.server.WinningNoOfGame(1);
		ServerConnection.server.GetLastTenNumbers(1);
	}
	public void ShowBallOnWinningNumber()
	{
		InternetAvailability.mInternetAvailability.InternetCheck();
		if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
		{
			// The number is read from the server object at this point; BallComes only receives a
			// copy.
			winnumber = ServerConnection.server.WinningNumber;
			BallComes(winnumber);
			Debug.Log("ShowBallOnWinningNumber number comeeeeeeeeeee!!!!!!!!!!!!!!!!!!!!");
		}
		else
		{
			Debug.Log("Internet was not vailable plzgo for network");
			InternetNotAwailable();
		}


	}
	public void MarkNumberHighlighted()
	{
		Debug.Log("MarkNumberHighlighted NumberHeighlight!!!!!!!!!!!!!!!!!!!!");
		NumberHeighlight = true;
	}

	public void EndWinningNumber()
	{
		// Relies on the result of the check ShowBallOnWinningNumber made in the same step and does
		// not probe again.
		if (InternetAvailability.mInternetAvailability.IsInternetAvailable)
		{
			Debug.Log("EndWinningNumber!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
			IsNumbComeFromServer = false;
			// Disabling the table collider arms the round-end block in FixedUpdate for the next
			// pass beyond 49 seconds.
			mainTable.GetComponent<BoxCollider>().enabled = false;
			NumberHeighlight = false;

			Debug.Log("show 10 number here 1111!!!!!!!!!!!!!!!!!!");
		}
		else
		{
			Debug.Log("Internet was not vailable plzgo for network");
			InternetNotAwailable();
		}

	}
	void InternetNotAwailable()
	{
		// Only the roulette selection resets GameModel; CrownAndAnchor and any other selection
		// keep their values.
		switch (GameModel.mSelectedGame)
		{
			case SelectedGame.roulette:
				GameModel.ResetAllValue();
				break;
			case SelectedGame.CrownAndAnchor:
				break;

		}
		SmartFoxConnection.Connection = null;
		ServerConnection.server.UnregisterSFSSceneCallbacks();
		// Leaves the table for the GameSelection scene once the connection is dropped and the
		// scene callbacks are unregistered.
		Application.LoadLevel("GameSelection");
	}
	void ResetInternetVar()
	{
		checkinternet = true;
	}


	void ClculateTime_SpinRulette()
	{
		// Probes on even whole seconds at most once a second: at gameTime 4.02 the probe runs and
		// the flag stays down for the rest of 4.x; by the time it is raised at about 5.02 the
		// second is odd, so the next probe is at 6.
		if (Mathf.FloorToInt(gameTime) % 2 == 0 && checkinternet == true)
		{
			checkinternet = false;
			InternetAvailability.mInternetAvailability.InternetCheck();
			Invoke("ResetInternetVar", 1);
		}
		// Reached on the step after the clock wraps to 0; parking gameTime at 0.1 with counting
		// stopped keeps both this branch and the wrap below from firing until stopgameTime is
		// cleared.
		if (gameTime <= 0 && requestforwinnmb == false)
		{
			ButtonFunctionality.button.doubleButton.SetActive(false);
			Timer.SetActive(false);
			gameTime = 0.1f;
			stopgameTime = true;
			Debug.Log("Time Over !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
			// count is 0 for this Spin call and 1 for the call HelperBallSpin makes after the ball
			// has landed.
			ButtonFunctionality.button.count = 0;
			ButtonFunctionality.button.Spin();
			RequestWinningNumber();
		}
		if (!stopgameTime)
		{
			gameTime += Time.fixedDeltaTime;
		}
		// A step taking gameTime from 58.99 to 59.01 resets it to 0, and the time-over branch
		// above fires on the following step.
		if (gameTime >= 59 || gameTime == 0) // StartNewGame
		{
			gameTime = 0f;
			requestforwinnmb = false;
			i = 0;
			// While the take animation plays, no new spin starts, even though gameTime has already
			// been reset.
			if (!ButtonFunctionality.button.IsPlayingTakeAnnim)
			{
				Wheel.SetActive(true);
				WheelTransparentBG.SetActive(true);
				StopHeighlight();
				SoundManager.mSoundManager.PlayWheelStartSound();
				// Real or Demo follows whether any coins are staked; the Demo text never reaches
				// the bar.
				if (GameModel.mTotalBetCoin > 0)
				{
					fun.Gameplaymessage("Real");
				}
				else
				{
					fun.Gameplaymessage("Demo");
				}
				GameSpin();
			}
		}
	}

	/// <summary>
	/// Display-only clock used while stopTime is set: gameTime keeps counting and wraps at 60, but
	/// no round logic runs.
	/// </summary>
	void TimerAnnimation_OnEnableTakebtn()
	{

		// Stops the self-rescheduling ServerTime loop and copies the whole seconds into
		// gameServerTime.
		CancelInvoke("ServerTime");
		gameServerTime = Mathf.FloorToInt(gameTime);
		gameTime += Time.fixedDeltaTime;

		if (gameTime >= 60)
		{
			gameTime = 0;
			// Nothing in this class sets ShowTimer back to true, so after one wrap this display
			// shows 0 and the last sprite.
			ShowTimer = false;
		}

		if (ButtonFunctionality.button.StopTimerAnnimation)
		{
			gameTextTime.text = "0";
			TimerImage.sprite = sprites[sprites.Length - 1];
		}
		else if (ShowTimer)
		{
			gameTextTime.text = Mathf.FloorToInt(60 - gameTime).ToString();
			// The sprite index is the elapsed whole second, e.g. gameTime 12.4 shows sprite 12 and
			// text 47; gameTime stays below 60 here, so sprites needs at least 60 entries.
			TimerImage.sprite = sprites[Mathf.FloorToInt(gameTime)];
		}
		else
		{
			Debug.Log("ShowTimer!!!!!!!!!!!!!!!!!!!!!!" + ShowTimer);
			gameTextTime.text = "0";
			TimerImage.sprite = sprites[sprites.Length - 1];
		}

	}
	void TimerAnnimation_OnDisableTakebtn()
	{

		// gameTime is below 59 here because ClculateTime_SpinRulette has just wrapped it.
		TimerImage.sprite = sprites[Mathf.FloorToInt(gameTime)];
		gameTextTime.text = Mathf.FloorToInt(60 - gameTime).ToString();
	}

	/// <summary>
	/// Nothing in this class sets it true; EndWinningNumber clears it once the ball has been
	/// placed.
	/// </summary>
	public bool IsNumbComeFromServer
	{
		get { return NumbComeFromServer; }
		set { NumbComeFromServer = value; }
	}



	/// <summary>
	/// Settles the round from the per-number payout table: the entry for the number that came up is
	/// the total won, so anything above zero is a win. WinningNumb must be a valid index into that
	/// table.
	/// </summary>
	private void CalCulateWinningAmountLocally(int WinningNumb)
	{

		if (PlayerPrefs.GetString("vibrate") == "true")
		{
			SoundManager.mSoundManager.PlayVibrate();
		}
		GameModel.mWinnigAmount = GameModel.TotalSingleNumberWinnigAmt[WinningNumb];

		if (GameModel.mWinnigAmount > 0)
		{
			SoundManager.mSoundManager.PlayWinSound();
			GamePlay.UpdateData();
			ButtonFunctionality.button.EnableTakeButton();
		}
		else
		{
			fun.ClearDoubleData = true;
			GameModel.IsTakeButtonEnable = false;
			ButtonFunctionality.button.IsTakeSessionUpdated = false;
			SoundManager.mSoundManager.PlayloseSound();
			fun.Gameplaymessage("loose");
			ServerConnection.server.UpdateSessionId(1);
			ButtonFunctionality.button.InitializeBet();
			if (OnLooseGameButtonHideData != null)
			{
				OnLooseGameButtonHideData();
			}
			// The first nonzero entry enables rebet and ends the loop; each zero entry before it
			// calls EnableBetButton(false), so an all-zero table only ever takes the bet-button
			// path.
			for (int i = 0; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
			{
				if (GameModel.TotalSingleNumberWinnigAmt[i] != 0)
				{
					ButtonFunctionality.button.clearButton.GetComponent<Button>().interactable = true;
					ButtonFunctionality.button.EnableRebetButton();
					break;
				}
				else
				{
					ButtonFunctionality.button.clearButton.GetComponent<Button>().interactable = true;
					ButtonFunctionality.button.EnableBetButton(false);
				}
			}
			// Three seconds after a loss the server time is requested again.
			StartCoroutine(_TimeCall());

		}

	}


	public IEnumerator _TimeCall()
	{
		yield return new WaitForSeconds(3);
		Debug.Log("ServerTimer!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		ServerConnection.server.GetTime();
	}

	// Calls recursively this method every second
	void ServerTime()
	{
		// Keeps rescheduling itself once a second until TimerAnnimation_OnEnableTakebtn cancels it
		// by name.
		Invoke("ServerTime", 1);
	}

	/// <summary>
	/// Zeros every bet array and the per-number payout table, resets the totals and notifies
	/// listeners through GamePlay.UpdateData.
	/// </summary>
	public void ClearGamePlay()
	{
		Debug.Log("Clear Game Play Call!!!!!!!!!!!!!!!!!!!!!!!!!!");

		GameModel.CanClearLastBet = false;

		for (int i = 0; i < GameModel.mBetAmountSingleNum.Length; i++)
		{
			GameModel.mBetAmountSingleNum[i] = 0;
		}

		for (int i = 0; i < GameModel.mBetAmountColumn.Length; i++)
		{
			GameModel.mBetAmountColumn[i] = 0;
		}
		for (int i = 0; i < GameModel.mBetAmountQuard.Length; i++)
		{
			GameModel.mBetAmountQuard[i] = 0;
		}
		for (int i = 0; i < GameModel.mBetAmountPair.Length; i++)
		{
			GameModel.mBetAmountPair[i] = 0;
		}
		for (int i = 0; i < GameModel.mBetAmountThreeBunch.Length; i++)
		{
			GameModel.mBetAmountThreeBunch[i] = 0;
		}
		for (int i = 0; i < GameModel.mBetAmountSix.Length; i++)
		{
			GameModel.mBetAmountSix[i] = 0;
		}
		for (int i = 0; i < GameModel.mBetAmountEvenOdd.Length; i++)
		{
			GameModel.mBetAmountEvenOdd[i] = 0;
		}
		for (int i = 0; i < GameModel.mBetAmount12Bunch.Length; i++)
		{
			GameModel.mBetAmount12Bunch[i] = 0;
		}
		for (int i = 0; i < GameModel.mBetAmountRed_Black.Length; i++)
		{
			GameModel.mBetAmountRed_Black[i] = 0;
		}
		for (int i = 0; i < GameModel.mBetAmount18Group.Length; i++)
		{
			GameModel.mBetAmount18Group[i] = 0;
		}
		for (int i = 0; i < GameModel.mBetAmountRowBunch.Length; i++)
		{
			GameModel.mBetAmountRowBunch[i] = 0;
		}
		for (int i = 0; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
		{
			GameModel.TotalSingleNumberWinnigAmt[i] = 0;
		}

		// With clearBtn set, the stake is returned before mTotalBetCoin is zeroed below, e.g. 150
		// coins with 50 staked ends as 200 coins and 0 staked.
		if (ButtonFunctionality.button.clearBtn)
		{
			ButtonFunctionality.button.SelectedBetCoin.Clear();
			ButtonFunctionality.button.clearBtn = false;
			GameModel.mTotalCoin += GameModel.mTotalBetCoin;

		}
		GameModel.mTotalBetCoin = 0;
		GameModel.mWinnigAmount = 0;
		GameModel.IsTakeButtonEnable = false;
		GamePlay.UpdateData();
		ClearOldData = false;
	}

	/// <summary>
	/// Counts seconds while ResponseWait_status stays true, and clearing that flag ends the wait.
	/// After 26 one-second waits ResponseTimer exceeds 25 and the slow-network popup is shown and
	/// left on, so the 50-iteration cap is not reached while the flag stays true.
	/// </summary>
	public IEnumerator ResponseWait()
	{
		ResponseWait_status = true;
		ResponseTimer = 0;
		for (int i = 0; i < 50; i++)
		{
			if (ResponseWait_status)
			{
				if (ResponseTimer > 25)
				{
					fun.BetWarnPopup.gameObject.SetActive(true);
					fun.BetWarnPopup.text = "Your Network Is Slow, Please Wait For Response";
					break;
				}
				yield return new WaitForSeconds(1);
				ResponseTimer++;
			}
			else
			{
				break;
			}
		}
	}

	void GameSpin()
	{
		Wheelrotate.Wheel.StartWheelRotation();
		ClearOldData = true;
		ball.SetActive(true);
		// Stopping by name first keeps only one HelperBallSpin running; StopCoroutine with a
		// string only stops coroutines that were started with the same string.
		StopCoroutine("HelperBallSpin");
		StartCoroutine("HelperBallSpin");
	}



	public void NumberHighLights(int WinNumber)
	{
		ButtonFunctionality.button.quitButton.GetComponent<Button>().interactable = true;
		winnumber = WinNumber;
		Debug.Log("WinNumber " + WinNumber);
		IsNumberHeighlighting = true;
		// HeilightNumber's children are ordered by number, so child WinNumber is the winning cell;
		// winnumber set above is what CalCulateWinningAmountLocally reads next.
		GameObject winNumber = HeilightNumber.transform.GetChild(WinNumber).gameObject;
		StartCoroutine("WinningNo");
	}
	public void StopHeighlight()
	{
		IsNumberHeighlighting = false;
		GameObject winNumber = HeilightNumber.transform.GetChild(winnumber).gameObject;
		// Color.white * 0 zeros every channel, so the cell becomes fully transparent.
		winNumber.transform.GetComponent<Image>().color = Color.white * 0;
		StopCoroutine("WinningNo");
	}
	public IEnumerator WinningNo()
	{
		GameObject winNumber = HeilightNumber.transform.GetChild(winnumber).gameObject;

		// Hides the marker (first child) of every cell, then shows only the winner's.
		foreach (Transform child in winNumber.transform.parent)
		{
			child.GetChild(0).gameObject.SetActive(false);
		}
		Debug.Log(Resources.Load("NumberSound/" + winnumber) as AudioClip);
		// The clip is loaded from Resources at NumberSound/ followed by the number.
		NumberSound.clip = Resources.Load("NumberSound/" + winnumber) as AudioClip;
		NumberSound.Play();
		winNumber.transform.GetChild(0).gameObject.SetActive(true);
		winNumber.transform.GetComponent<Image>().color = Color.white;
		yield return null;
	}

	public void BallComes(int winnumber)
	{
		Debug.Log("winnumber " + winnumber);
		// If no object carries the number's tag, the ball stays where it is but trackMainBall is
		// still set.
		if (GameObject.FindGameObjectWithTag(winnumber.ToString()) != null)
		{
			ball.transform.parent = GameObject.FindGameObjectWithTag(winnumber.ToString()).transform.parent;
			ball.transform.position = GameObject.FindGameObjectWithTag(winnumber.ToString()).transform.position;
		}
		trackMainBall = true;
	}


	public IEnumerator stopgameTimewait()
	{
		// winnumber was set by ShowBallOnWinningNumber; NumberHighLights sets it again from the
		// server before the payout is computed.
		fun.wintext.text = string.Empty + fun.winnumber;

		ManageAndShow10Digits.digits.DisplayTenNumbers();
		fun.NumberHighLights(ServerConnection.server.WinningNumber);
		CalCulateWinningAmountLocally(winnumber);
		yield return null;

	}

	/// <summary>
	/// Spins a helper ball round the wheel until it can hand over to the real ball. Mobile spins
	/// for 8 seconds and never snaps early; other views spin for 2 seconds, snap when the balls
	/// come within 0.2 units, and otherwise pull the helper in over 6 more seconds.
	/// </summary>
	IEnumerator HelperBallSpin()
	{
		helperBall.transform.parent.position = ball.transform.parent.position;
		helperBall.transform.position = ball.transform.position;

		helperBall.SetActive(true);
		trackMainBall = false;
		float t = 0, TimeToTravel;
		if(View.name == "Mobile")
		TimeToTravel = 8;
		else
		TimeToTravel = 2;
		while (t < TimeToTravel)
		{
			// Turns the pivot 350 degrees per second, scaled by frame time.
			helperBall.transform.parent.localEulerAngles -= new Vector3(0, 0, 350) * Time.deltaTime;

			if (trackMainBall == true && View.name != "Mobile")
			{
				if (Vector3.Distance(ball.transform.position, helperBall.transform.position) < .2f)
				{
					print("snapped!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
					ball.SetActive(true);
					helperBall.SetActive(false);
					trackMainBall = false;
					// The Web view waits for the wheel to stop and shows the result here; other
					// views show it two seconds after the spin, as the path at the end does.
					if (fun.View.name == "Web")
					{
						yield return new WaitForSeconds(7.3f);
						wheelscript.enabled = true;
						SoundManager.mSoundManager.PlayWheelStopSound();
						StartCoroutine(stopgameTimewait());
					}
					yield return new WaitForSeconds(.5f);
					ButtonFunctionality.button.count = 1;
					ButtonFunctionality.button.Spin();
					if (fun.View.name != "Web")
					{
						yield return new WaitForSeconds(2);
						StartCoroutine(stopgameTimewait());
					}
					yield break;
				}
			}
			t += Time.deltaTime;
			yield return null;
		}
		if (View.name != "Mobile")
		{
			print("did not snap in " + TimeToTravel + " seconds, force snapping");

			t = 0;
			TimeToTravel = 6;
			while (t < TimeToTravel)
			{
				helperBall.transform.parent.localEulerAngles -= new Vector3(0, 0, 350) * Time.deltaTime;
				// The lerp factor rises from 0 towards 1 over six seconds, so the helper closes in
				// faster near the end.
				helperBall.transform.position = Vector3.Lerp(helperBall.transform.position, ball.transform.position, t / TimeToTravel);
				t += Time.deltaTime;
				yield return null;
			}
			if (fun.View.name == "Web")
			{
				wheelscript.enabled = true;
				SoundManager.mSoundManager.PlayWheelStopSound();
				StartCoroutine(stopgameTimewait());
			}
		}
		Debug.Log("BALL ACTive!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		ball.SetActive(true);
		helperBall.SetActive(false);

		yield return new WaitForSeconds(0.5f);

		// Only Web views that did not snap reach this point after the force snap has already shown
		// their result.
		ButtonFunctionality.button.count = 1;
		ButtonFunctionality.button.Spin();
		yield return new WaitForSeconds(2);
		if (fun.View.name != "Web")                // the Web view's force snap has shown the result already
			StartCoroutine(stopgameTimewait());
	}
	void SetAnimatorFalse()
	{
	}

	/// <summary>
	/// Maps a key to bar text; an unknown key leaves msg empty, which still shows an empty bar.
	/// </summary>
	public void Gameplaymessage(string displayMsg)
	{
		string msg = string.Empty;
		switch (displayMsg)
		{
			case "Bet":
				msg = " Bet save successfully ";
				break;
			case "Win":
				msg = " CONGRATULATION !!! YOU WIN ";
				break;
			case "loose":
				msg = "Game Over !!!";
				break;
			case "Demo":
				msg = " Not in Game ";
				break;
			case "Real":

				msg = "Real Game";
				break;
			case "TimeOver":
				msg = " Time Over ! ";
				break;
			case "Amusement":
				msg = "Entertainment Only ! ";
				break;
			case "AmountUpdated":
				msg = "Balance Updated By Agent ! ";
				break;
		}
		// The Demo and TimeOver texts are filtered out here, so those keys never show on the bar.
		if (msg != " Not in Game " && msg != " Time Over ! ")
		{
			ShowNotificationBar(msg);
		}

	}
}
