/*
 * Highlights the selected chip by turning on one object in _coinsSelectLine and turning off the
 * rest. While enabled, it listens to the static CoinSelection.OnClicked event, so each click that
 * sets GameModel.mSelectedCoin is followed by a bet sound and a refresh of the highlight. Start
 * calls ActivateChips, which reads Constants.GamePLay to show a window of chips, makes that
 * window's lowest value the default selection and highlights it. The highlight methods map a chip
 * value to an array index through fixed switch tables, and a value missing from a table leaves the
 * highlights unchanged.
 */
using UnityEngine;
using System;

public class CoinSelectline : MonoBehaviour
{
	/// <summary>
	/// Highlight objects ordered by chip value. ShowCoinSelectLineAndroid pairs index 0 with value
	/// 1, up to index 21 with 50000. Each entry's parent is the object that ActivateChips shows.
	/// </summary>
	public GameObject[] _coinsSelectLine;
	/// <summary>
	/// Unity runs OnEnable before Start, so on the first enable this refresh uses whatever
	/// mSelectedCoin already holds. ActivateChips in Start then replaces it with the mode's
	/// default.
	/// </summary>
	void OnEnable()
	{
		// Subscribing here and unsubscribing in OnDisable keeps one handler per enabled instance,
		// so the static event does not keep calling a disabled panel.
		CoinSelection.OnClicked += ShowCoinSelectLineAndroid;
		ShowCoinSelectLineAndroid();
		Debug.Log("in CoinSelectline");

	}

	void OnDisable()
	{
		CoinSelection.OnClicked -= ShowCoinSelectLineAndroid;
	}
	// Use this for initialization
	void Start()
	{
		// Runs once, after the first OnEnable, and its selection and highlight replace the ones
		// OnEnable just showed.
		ActivateChips();
	}

	/// <summary>
	/// Maps the full chip list to indices. The values 1, 5, 10, 25, 50, 100, 500, 1000, 2000, 2250,
	/// 2500, 3000, 4000, 5000, 6000, 7000, 8000, 10000, 15000, 20000, 25000 and 50000 go to 0
	/// through 21 in that order. For example, mSelectedCoin 2250 activates entry 9 and deactivates
	/// every other entry.
	/// </summary>
	void ShowCoinSelectLineAndroid()
	{
		// The sound call is guarded so that any exception from it, such as one thrown when
		// SoundManager.mSoundManager is unset, is logged and the highlight update still runs.
		try{
			SoundManager.mSoundManager.PlayBetSound ();
		}
		catch(Exception e){
			Debug.Log ("Exception in sound handler");
		}
		// There is no default branch. A value outside the table plays the sound but changes no
		// highlight, so the previous one stays on.
		switch (GameModel.mSelectedCoin)
		{
		case 1:
			// Each case walks the whole array so that only one entry ends up active. If the case's
			// index is at or past the array length, every entry is switched off.
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 0 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 5:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 1 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 10:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 2 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 25:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 3)
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 50:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 4 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 100:
			
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 5)
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 500:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 6)
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 1000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 7) 
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 2000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 8) 
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 2250:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 9) 
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 2500:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 10) 
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 3000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 11 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 4000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 12 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 5000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 13)
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 6000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 14)
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 7000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 15)
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 8000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 16) 
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 10000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 17) 
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 15000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 18) 
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 20000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 19) 
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 25000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 20) 
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		// This is the last entry of the full table, index 21, so the array needs 22 entries for
		// 50000 to show a highlight.
		case 50000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 21) 
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Works like ShowCoinSelectLineAndroid but is limited to the nine values 1 through 2000, which
	/// keep the same indices 0 to 8. Any higher value plays the sound and changes nothing.
	/// </summary>
	void ShowCoinSelectLineAndroidplaynow()
	{
		try{
			SoundManager.mSoundManager.PlayBetSound ();
		}
		catch(Exception e){
			Debug.Log ("Exception in sound handler");
		}
		switch (GameModel.mSelectedCoin)
		{
		case 1:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 0 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 5:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 1 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 10:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 2 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 25:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 3)
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 50:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 4 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 100:

			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 5)
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 500:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 6)
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 1000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 7) 
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 2000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 8) 
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;	
	}
}


	/// <summary>
	/// Table starting at 500: the values 500, 1000, 2000, 2250, 2500, 3000, 4000, 5000 and 6000 go
	/// to indices 0 to 8. These indices count from 0 rather than following the full table, where
	/// 500 sits at index 6, so here 500 lights entry 0.
	/// </summary>
	void ShowCoinSelectLineAndroid500()
	{
		try{
			SoundManager.mSoundManager.PlayBetSound ();
		}
		catch(Exception e){
			Debug.Log ("Exception in sound handler");
		}
		switch (GameModel.mSelectedCoin)
		{
		case 500:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 0 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 1000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 1 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 2000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 2 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 2250:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 3 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 2500:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 4 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 3000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 5 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 4000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 6 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 5000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 7 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 6000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 8 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		}
	}


	/// <summary>
	/// Table starting at 2000: the values 2000, 2250, 2500, 3000, 4000, 5000, 6000, 7000 and 8000
	/// map to indices 0 to 8. For example, 3000 lights entry 3 here but entry 11 in
	/// ShowCoinSelectLineAndroid.
	/// </summary>
	void ShowCoinSelectLineAndroid2000()
	{
		try{
			SoundManager.mSoundManager.PlayBetSound ();
		}
		catch(Exception e){
			Debug.Log ("Exception in sound handler");
		}
		switch (GameModel.mSelectedCoin)
		{
		case 2000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 0 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 2250:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 1 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 2500:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 2 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 3000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 3 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 4000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 4 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 5000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 5 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 6000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 6 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 7000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 7 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 8000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 8 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;

		}
	}



	/// <summary>
	/// Table starting at 5000: the values 5000, 6000, 7000, 8000, 10000, 15000, 20000, 25000 and
	/// 50000 map to indices 0 to 8. So 50000 lights entry 8 here, against entry 21 in the full
	/// table.
	/// </summary>
	void ShowCoinSelectLineAndroid5000()
	{
		try{
			SoundManager.mSoundManager.PlayBetSound ();
		}
		catch(Exception e){
			Debug.Log ("Exception in sound handler");
		}
		switch (GameModel.mSelectedCoin)
		{
		case 5000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 0 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 6000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 1 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 7000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 2 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 8000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 3 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 10000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 4 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 15000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 5 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 20000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 6 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 25000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 7 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		case 50000:
			for (int t = 0; t < _coinsSelectLine.Length; t++)
			{
				if (t == 8 )
				{
					_coinsSelectLine[t].SetActive(true);
				}
				else
				{
					_coinsSelectLine[t].SetActive(false);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Shows a window of chips for the current game mode, makes the window's first chip the
	/// selected one and highlights only that chip. The window starts line up with
	/// ShowCoinSelectLineAndroid: index 0 holds 1, 6 holds 500, 8 holds 2000 and 13 holds 5000, so
	/// later clicks refresh the highlight in the same index space.
	/// </summary>
	public void ActivateChips()
	{
		// A mode that matches no case leaves mSelectedCoin and every chip as they were.
		switch (Constants.GamePLay)
		{
		case Constants.GamePlay_PlayNow:
			// Needs at least 9 entries, or an IndexOutOfRangeException is thrown. Parents outside
			// the window are not touched, so they keep whatever active state they had.
			for (int t = 0; t < 9; t++) {
				_coinsSelectLine[t].transform.parent.gameObject.SetActive (true);
				if (t == 0) {
					// The selection is set directly, and OnClicked is not raised for this default.
					GameModel.mSelectedCoin =1;
					_coinsSelectLine [t].SetActive (true);
				} else {

					_coinsSelectLine [t].SetActive (false);
				}	
			}
			break;
		case Constants.GamePlay_500:
			// The window 6 to 14 covers 500 up to 6000 in the full table, with 500 as the default.
			// The array needs at least 15 entries.
			for (int t = 6; t < 15; t++) {
				_coinsSelectLine[t].transform.parent.gameObject.SetActive (true);
				if (t == 6) {
					GameModel.mSelectedCoin = 500;
					_coinsSelectLine [t].SetActive (true);
				} else {
					_coinsSelectLine [t].SetActive (false);
				}
			}
			break;
		case Constants.GamePlay_2000:

			// The window 8 to 16 covers 2000 up to 8000, with 2000 selected. The array needs at
			// least 17 entries.
			for (int t = 8; t < 17; t++) {
				_coinsSelectLine[t].transform.parent.gameObject.SetActive (true);
				if (t == 8) {
					GameModel.mSelectedCoin = 2000;
					_coinsSelectLine [t].SetActive (true);
				} else {
					_coinsSelectLine [t].SetActive (false);
				}
			}
			break;
		case Constants.GamePlay_5000:

			// Runs to the array's end instead of a fixed bound, so with 22 entries it shows
			// indices 13 to 21, which are 5000 up to 50000. An array of 13 or fewer entries shows
			// nothing and leaves mSelectedCoin unchanged.
			for (int t = 13; t < _coinsSelectLine.Length; t++) {
				_coinsSelectLine[t].transform.parent.gameObject.SetActive (true);
				if (t == 13) {
					GameModel.mSelectedCoin = 5000;
					_coinsSelectLine [t].SetActive (true);
				} else {
					_coinsSelectLine [t].SetActive (false);
				}
			}
			break;
		}
	}
}
