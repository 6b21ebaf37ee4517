/*
 * Drives the Bet and Rebet buttons and, for Crown and Anchor, turns a placed-bet array into the
 * strings sent to the server. Awake publishes the static instance and builds the 216 three-symbol
 * outcomes with their starting amounts. A press counts only while CanPlaceBet is true, and the
 * press clears it. It then restyles its button and sends CalculateWinningAmount together with
 * BetForCoinPlace in one update.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class BetRebetFunctionality : MonoBehaviour {

	#region Variable

	//Instance
	public static BetRebetFunctionality mBetRebetFunctionality;

	//For Bet And ReBet Button
	public Button BetButton,ReBetButton;
	public Sprite PrssedBtnImage, NonPressedImage;
	public GameObject SoundHandler;

	//For CrownAndAnchor
	public bool CanPlaceBet = true;
	List<int> PossibleWinningNumberList = new List<int>();
	/// <summary>
	/// Keyed by outcome number; seeded from GameModel.winningAmt by position, then overwritten by
	/// each calculation.
	/// </summary>
	public Dictionary<int,int> WinningAmt = new Dictionary<int, int> ();
	Dictionary<int,int> MultiplyNumb = new Dictionary<int, int>();


	#endregion

	void Awake () {
		mBetRebetFunctionality = this;

		//CrownAndAnchor
		if(GameModel.mSelectedGame == SelectedGame.CrownAndAnchor)
		{
			PossibleWinningNumb();
		}
	}

	#region ReBet Button Function

	/// <summary>
	///    For initialize bet and rebet button
	/// </summary>
	/// <param name="betAmt">Bet Amount.</param>
	/// <param name="winAmt">Win Amount.</param>
	public void InitializeBetAndRebet(int betAmt,int winAmt)
	{
		// With a bet, Bet is hidden and Rebet is shown, pressable only when winAmt is zero or
		// less; with no bet, Bet is shown but unpressable and Rebet is hidden.
		if(betAmt > 0)
		{
			if(winAmt > 0)
			BetAndReButtonState(ReBetButton,false,true); //Rebet Button
			else
			BetAndReButtonState(ReBetButton,true,true); //Rebet Button

			BetAndReButtonState(BetButton,false,false);  //Bet Button
		}else
		{
			BetAndReButtonState(BetButton,false,true);  //Bet Button
			BetAndReButtonState(ReBetButton,false,false); //Rebet Button
		}
	}

	/// <summary> For Bet Button when press
	/// 
	/// 
	/// </summary>
	public void BetButtonAction(int[] BetArray)
	{
		Debug.Log ("BetButtonAction =" + CanPlaceBet);
		if (CanPlaceBet) {
			try
			{
				if(BetButton.interactable)
				{
					SoundHandler.GetComponent<SoundManager>().PlaySound ("BetSound");
					// Cleared before the server call so repeat presses are ignored; if a later
					// step throws, the catch only logs and the flag stays false.
					CanPlaceBet = false;
					BetAndReButtonState(BetButton,false,true);

					//CrownAndAnchor
					if(GameModel.mSelectedGame == SelectedGame.CrownAndAnchor )
					{
						ServerConnection.server.UpdateUserDetailsOnServer( CalculateWinningAmount(BetArray), BetForCoinPlace(BetArray));
					}
				}
			}catch(Exception )
			{
				Debug.Log ("Exception in OnclickBetButton ");
			}
		}
	}

	string BetForCoinPlace(int[] betArray)
	{
		string para = string.Empty;
		try
		{
			for(int i = 0;i < betArray.Length;i++)
			{
				// Each value gets a trailing comma, so [1,0,2] gives "1,0,2,".
				para = para + betArray[i].ToString() + ",";
			}
		}catch(Exception )
		{
			Debug.Log ("Exception in BetForCoinPlace");
		}
		Debug.Log ("coinPlace : " + para);
		return para;
	}

	string BetForCoinPlaceFrMagical(int[] betArray)
	{
		string para = string.Empty;
		try
		{
			for(int i = 0;i < betArray.Length;i++)
			{
				para = para + betArray[i].ToString() + ",";
			}
		}catch(Exception )
		{
			Debug.Log ("Exception in BetForCoinPlace");
		}
		return para;
	}

	/// <summary> For Rebet Button when press
	/// 
	/// 
	/// </summary>
	public void ReBetButtonAction(int[] BetArray,int totalcoin,int betAmt)
	{
		if(CanPlaceBet)
		{
			try{
				if(ReBetButton.interactable)
				{
					SoundHandler.GetComponent<SoundManager>().PlaySound ("BetSound");
					CanPlaceBet = false;
					BetAndReButtonState(ReBetButton,false,true);

					//CrownAndAnchor
					if(GameModel.mSelectedGame == SelectedGame.CrownAndAnchor)
					{
						// Each label is found by tag and skipped if no object carries that tag.
						if (GameObject.FindGameObjectWithTag("BetText") != null) {
							GameObject.FindGameObjectWithTag ("BetText").GetComponent<Text> ().text = betAmt.ToString ();
						}
						
						if (GameObject.FindGameObjectWithTag ("ScoreText") != null) {
							GameObject.FindGameObjectWithTag ("ScoreText").GetComponent<Text> ().text = totalcoin.ToString ();
						}

						if(CrownAndAnchorGamePlay.mCrownAndAnchorGamePlay.IsHeighlightStart )
						{
							CrownAndAnchorGamePlay.mCrownAndAnchorGamePlay.StopWinningNumHeighLight();
						}
						ServerConnection.server.UpdateUserDetailsOnServer( CalculateWinningAmount(BetArray), BetForCoinPlace(BetArray));
					}
					Debug.Log ("On click ReBetButtonAction");
				}
			}catch(Exception ){
				Debug.Log ("Exception in OnclickReBetButton ");
			}
		}
	}

	/// <summary>
	/// Button State
	/// </summary>
	/// <param name="myButton">My button.</param>
	/// <param name="pressAble">If set to <c>true</c> press able.</param>
	/// <param name="buttonVisible">If set to <c>true</c> button visible.</param>
	public void BetAndReButtonState(Button myButton,bool pressAble,bool buttonVisible)
	{
		try{
			// Enabled means label colour #59238c and the non-pressed sprite; disabled means
			// #fffc00 and the pressed sprite. The label is the Text on the button's first child.
			if (pressAble) {
				Color tempcolor;
				ColorUtility.TryParseHtmlString ("#59238c",out tempcolor);

				myButton.transform.GetChild (0).gameObject.GetComponent<Text> ().color = tempcolor;
				myButton.image.sprite = NonPressedImage;
				myButton.interactable = pressAble;
				myButton.gameObject.SetActive (buttonVisible);
			} else {
				Color ctempcolor;
				ColorUtility.TryParseHtmlString ("#fffc00",out ctempcolor);
				
				myButton.transform.GetChild (0).gameObject.GetComponent<Text> ().color = ctempcolor;
				myButton.image.sprite = PrssedBtnImage;
				myButton.interactable = pressAble;
				myButton.gameObject.SetActive (buttonVisible);
			}
		}catch(Exception )
		{
			Debug.Log ("Exception in ButtonState");
		}
	}

	#endregion

	#region Calculate Winningamount

	public string CalculateWinningAmountFrMagical(int[] placedBet)
	{
		string savewinAmt =  string.Empty;
		Debug.Log (placedBet.Length);
		// Reads exactly nine bets and pays ten times each, so [2,0,...] starts "20,0,"; a shorter
		// array throws and nothing here catches it.
		for(int i = 0; i < 9;i++)
		{
			int fWinningAmt = placedBet[i] * 10;
			savewinAmt = savewinAmt + fWinningAmt.ToString()+",";
		}

		return savewinAmt;
	}

	public string CalculateWinningAmount(int[] placedBet)
	{
		string savewinAmt =  string.Empty;
		
		
		for (int i = 0; i < PossibleWinningNumberList.Count; i++)
		{
			// Caches each payout in WinningAmt and appends it as bet_<outcome>$<amount>, e.g.
			// "bet_112$40,".
			int fWinningAmt = WinAmt(PossibleWinningNumberList[i],placedBet);
			WinningAmt[PossibleWinningNumberList[i]] = fWinningAmt;
			savewinAmt = savewinAmt + "bet_" + PossibleWinningNumberList[i].ToString() +"$"+fWinningAmt.ToString() + ",";
		}
		return savewinAmt;
	}

	int WinAmt(int winNmb,int[] BetArray)
	{
		int tempWinAmt = 0;
		// Outcome 112 with bets [10,5,0,0,0,0]: symbol 1 appears twice (x3 = 30), symbol 2 once
		// (x2 = 10), total 40. Needs at least six bets.
		for(int i = 0;i < 6;i++)
		{
			tempWinAmt = tempWinAmt + (BetArray[i] * MultiplyNumber(winNmb,(i+1)) );
		}
		return tempWinAmt;
		
	}

	void PossibleWinningNumb()
	{
		List<int> tempList = new List<int>();
		
		// j sets the hundreds, i runs 111 to 161 for the tens and k adds 0..5, so every digit is
		// 1..6, e.g. 100+121+3 = 224; this gives 216 numbers in ascending order.
		for(int j = 0;j < 600;j += 100)
		{
			for(int i = 111; i < 167;i += 10)
			{
				for(int k = 0; k < 6;k++)
				{
					int winNmb = i + k + j;
					
					tempList.Add(winNmb);
				}
				
			}
			
		}					
		
		PossibleWinningNumberList = tempList;

		for(int i = 0; i < PossibleWinningNumberList.Count; i++)
		{
			// Pairs outcomes with GameModel.winningAmt by index, so that array needs 216 or more
			// entries.
			WinningAmt.Add(PossibleWinningNumberList[i],GameModel.winningAmt[i]);
		}
		
		
	}

	int MultiplyNumber(int Value,int numb)
	{
		int count = 0;
		string tempVal = Value.ToString();
		string tempnum = numb.ToString();
		
		for(int i = 0;i < tempVal.Length; i++)
		{
			// Compares each decimal digit with numb as a string, so only a single-digit numb can
			// match.
			if(tempVal[i]+string.Empty == tempnum)
			count = count + 1;
		}
		
		// One match returns 2, two return 3, three return 4; no match returns 0.
		if(count > 0)
		{
			return count+1;
		}
		return 0;
	}

	#endregion

}
