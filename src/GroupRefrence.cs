/*
 * Turns one cell of a roulette betting layout into a bet spot for a group of numbers or an outside
 * bet. A left press runs PressedIncrementCoins, which adds the selected chip value to this cell's
 * slot in a GameModel stake array. It then shows the chip, lists the cell in SelectedBetCoin,
 * raises OnGroupNumPress and reports the increment to the server. A right click, detected in
 * Update, runs RightClickRemove, which reads the stake back from the chip text, refunds it and
 * clears the same shared state. The parent's name picks the bet family, the cell's own name,
 * parsed as an integer, picks the slot, and the data-load events rebuild the chip from the stored
 * stakes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Each instance is one bet cell. Its GameObject name must parse as an integer, since every handler
/// calls int.Parse on it and gets a FormatException otherwise. The parsed value indexes the
/// family's GameModel array, so it must also lie inside that array's bounds. The parent name must
/// match one of the switch labels: Column3Group, 4Group, 2Group, 3Group, 6Group, Even_&amp;_Odd,
/// 12Bunch, Red_&amp;_Black, 18Group or RowBunch. Otherwise the family-specific switches in the
/// press, removal and data-load handlers match no case.
/// </summary>
public class GroupRefrence : MonoBehaviour {
	/// <summary>
	/// Each entry's GameObject name is parsed as an integer board number. That number goes to the
	/// server, into the list passed to OnGroupNumPress, and into
	/// GameModel.TotalSingleNumberWinnigAmt as an index. Each entry also needs an Image, because
	/// hover and Update recolour it. For the inside families the entry count must not exceed the
	/// fixed array size used for that family (2, 3, 4 or 6), or the copy loops throw
	/// IndexOutOfRangeException.
	/// </summary>
	public GameObject[] Number;//calculate number for group positions
	/// <summary>
	/// Chip marker for this cell; the rest of the class treats its active state as "a bet is placed
	/// here". Its first child carries a Coin component whose CoinText shows the stake.
	/// RightClickRemove parses that text back to learn how much to refund, so while the chip is
	/// showing the text must stay a plain integer that matches the GameModel slot.
	/// </summary>
	public GameObject Coin;
	/// <summary>
	/// Raised on each accepted chip with the chip amount, the covered numbers and a per-family
	/// figure (12 for columns and three-number groups, 9 for corners, 18 for splits, 6 for lines, 3
	/// for dozens and rows, 2 for the even-money families).
	/// </summary>
	public delegate void GroupNumPressAction (int amount,List<int> Numbers,int X_number);
	public static event GroupNumPressAction OnGroupNumPress;

	/// <summary>
	/// Raised with the parent name and this cell's parsed index while the pointer is over the cell,
	/// and with "None" and 0 when it leaves. Listeners can therefore treat "None" as "nothing
	/// hovered". The event is static, so every cell in the scene shares one invocation list.
	/// </summary>
	public delegate void GroupNumHoverAction (string SelectedCell,int Index);
	public static event GroupNumHoverAction OnGroupNumHover;

	/// <summary>
	/// Found by the "SoundHandler" tag in OnEnable and RightClickRemove, and looked up again before
	/// each bet sound if it is still null. A handler object created after this cell was enabled is
	/// therefore still picked up on the next successful press.
	/// </summary>
	private GameObject SoundHandler;
	/// <summary>
	/// Scratch raycast state. Update overwrites both fields every frame and reads them only within
	/// that frame, so no value carries meaning from one frame to the next.
	/// </summary>
	RaycastHit hit;
	Ray ray;
    void Start()
    {
	  
    }
    /// <summary>
    /// Runs on every cell each frame; every cell raycasts, but only the cell that was hit removes
    /// its own chip, once per right click.
    /// </summary>
    void Update()
    {
        // Camera.main is the first enabled camera tagged MainCamera. The ray starts at the
        // pointer's screen position and points into the scene, so the table cells must be visible
        // to that camera for right clicks to register.
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Physics.Raycast reports only 3D colliders and fills hit with the nearest one. The cell
        // therefore needs a Collider, which the OnMouse callbacks below also depend on, and it
        // must be the frontmost collider under the pointer for a right click to reach it.
        if (Physics.Raycast(ray, out hit))
        {
            // GetMouseButtonDown(1) is true only in the frame the right button goes down. Holding
            // the button therefore removes the chip once, not every frame, and the chip has to be
            // placed again before another removal can happen.
            if (Input.GetMouseButtonDown(1))
            {
                // Only the cell under the pointer reacts; other cells and colliders are ignored.
                if (hit.collider.gameObject == gameObject)
                {
                    // Removal only applies where this cell's chip is showing.
                    if (Coin.activeInHierarchy)
                    {
                        // The hit object was just shown to be this GameObject, so the component
                        // lookup runs on this cell's own object. The chip-visibility check above
                        // keeps an empty cell from refunding anything or sending a removal to the
                        // server.
                        hit.collider.gameObject.GetComponent<GroupRefrence>().RightClickRemove();
                    }
                }
            }
        }
        // While a chip is showing, the covered numbers are repainted white each frame. That keeps
        // the highlight on after the pointer leaves; OnMouseExit also skips its clearing step in
        // that case, so the two work together to mark placed bets.
        if (Coin.activeInHierarchy)
        {
            for (int a = 0; a < Number.Length; a++)
            {
                Number[a].GetComponent<Image>().color = Color.white;
            }
        }
        // Runs after the white repaint above. In a frame where Endhover is set, the covered
        // numbers therefore end up transparent even if a chip is showing, because the later write
        // wins.
        if (FunRouletteGameScript.fun.Endhover)
        {
            for (int a = 0; a < Number.Length; a++)
            {
                // Color.white * 0 multiplies every channel, alpha included, giving (0, 0, 0, 0), a
                // fully transparent colour. The same expression hides highlights in OnMouseExit
                // and RightClickRemove.
                Number[a].GetComponent<Image>().color = Color.white * 0;
            }
        }
    }
    /// <summary>
    /// Called each time the cell becomes active. The four subscriptions here are paired one-for-one
    /// with the removals in OnDisable. If either side changes without the other, each re-enable
    /// adds another copy of a handler, and that handler then runs more than once per event.
    /// </summary>
    void OnEnable ()
	{
		// The chip starts hidden. It reappears only when a press passes every check or a data-load
		// handler finds a positive stake for this cell.
		if (Coin != null) {
			Coin.SetActive (false);
		}
		SoundHandler = GameObject.FindGameObjectWithTag ("SoundHandler");
		GamePlay.OnloadPlayerRebetData += UpdatePlayerRebetData;	// LoadPlayerData event call from srver
		GamePlay.OnloadPlayerData += UpdatePlayerData;//  playerdata event call from server
		// The take-button and loose-game events both route to HideGroupNumberCoin, which
		// deactivates the chip but leaves the GameModel stakes and SelectedBetCoin as they are.
		ButtonFunctionality.OnTakeButtonHideData += HideGroupNumberCoin;
		FunRouletteGameScript.OnLooseGameButtonHideData+=HideGroupNumberCoin;
	}
	

	/// <summary>
	/// Removes this cell's whole stake at once, not a single chip. The refund comes from the chip
	/// text rather than the GameModel array, so the two must agree. If the text is empty or not an
	/// integer, int.Parse throws before any state changes. After the balance and display update,
	/// the switch clears the family slot, zeroes the per-number winning amounts, removes the
	/// SelectedBetCoin entry and tells the server the amount removed.
	/// </summary>
	public void RightClickRemove()
    {
        if (transform.GetComponent<Image>() != null)
        {
            // Makes this cell's own Image transparent. The covered numbers' Images are not touched
            // here, but once the chip is hidden below, Update stops forcing them white and hover
            // exit can clear them.
            transform.GetComponent<Image>().color = Color.white * 0;
        }
        // Example: with a chip showing "50", the total coin grows by 50, the total bet shrinks by
        // 50 and the server is told 50 were removed. The text is read before it is reset to "0".
        int amount = int.Parse(Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text);
        GameModel.mTotalCoin += amount;
        GameModel.mTotalBetCoin -= amount;
        // The text is reset to "0" rather than emptied, so a later int.Parse of it still succeeds
        // and yields 0.
        Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = "0";
        // Score is told to refresh only after both totals have changed, so it reads the balance
        // with the refund already applied.
        Score.instance.UpdatePlayerData();
        if (Coin != null)
        {
            // Hiding the chip stops Update from repainting the covered numbers white each frame.
            // Update's chip check also blocks a second right click from refunding again.
            Coin.SetActive(false);
        }
        SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
        if (Coin != null)
        {
            // The parent name selects which GameModel array holds this cell's stake and which
            // server command is sent. A parent name with no matching case still keeps the refund,
            // the zeroed text and the hidden chip from above, but clears no family slot and sends
            // nothing to the server.
            switch (transform.parent.name)
            {
                case "Column3Group":
                    {
                        string Name = gameObject.name;
                        int NumIndex = int.Parse(Name);
                        // Clears the slot outright, because the refunded amount is the whole stake
                        // shown on the chip, which may be several chips added together. Example: a
                        // Column3Group cell named "1" clears mBetAmountColumn[1].
                        GameModel.mBetAmountColumn[NumIndex] = 0;

                        // The array size is fixed per family. A column covers 3 numbers, so Number
                        // may hold at most 3 entries here or the copy throws
                        // IndexOutOfRangeException.
                        int[] num_3 = new int[3];
                        for (int a = 0; a < Number.Length; a++)
                        {
                            num_3[a] = int.Parse(Number[a].gameObject.name);
                            // Each covered number's entry in TotalSingleNumberWinnigAmt is set to
                            // 0 outright, not reduced by this cell's amount.
                            GameModel.TotalSingleNumberWinnigAmt[int.Parse(Number[a].gameObject.name)] = 0;
                        }
                        // The press path adds this cell only when FindAll finds no match, so a
                        // single Remove, which drops the first reference-equal match, takes it out
                        // again.
                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                        if (List.Count > 0)
                        {
                            ButtonFunctionality.button.SelectedBetCoin.Remove(gameObject);
                        }
                        // The server receives the same command and number array used when the chip
                        // was placed, with the full refunded amount. Example: a column stake of 30
                        // built from three chips of 10 is removed with one message carrying 30,
                        // not three messages of 10.
                        ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_GROUP_3, num_3, amount);
                    }
                    break;
                // Four-number group: the same steps as the column case, with mBetAmountQuard and a
                // 4-element array, so Number may hold at most 4 entries.
                case "4Group":
                    {
                        string Name = gameObject.name;
                        int NumIndex = int.Parse(Name);
                        GameModel.mBetAmountQuard[NumIndex] = 0;

                        int[] num_4 = new int[4];
                        for (int a = 0; a < Number.Length; a++)
                        {
                            num_4[a] = int.Parse(Number[a].gameObject.name);
                            GameModel.TotalSingleNumberWinnigAmt[int.Parse(Number[a].gameObject.name)] = 0;
                        }
                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                        if (List.Count > 0)
                        {
                            ButtonFunctionality.button.SelectedBetCoin.Remove(gameObject);
                        }
                        ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_GROUP_4, num_4, amount);
                    }
                    break;
                // Two-number group: clears mBetAmountPair and sends a 2-element array under
                // COMMAND_GROUP_2; Number may hold at most 2 entries.
                case "2Group":
                    {
                        string Name = gameObject.name;
                        int NumIndex = int.Parse(Name);
                        GameModel.mBetAmountPair[NumIndex] = 0;

                        int[] num_2 = new int[2];
                        for (int a = 0; a < Number.Length; a++)
                        {
                            num_2[a] = int.Parse(Number[a].gameObject.name);
                            GameModel.TotalSingleNumberWinnigAmt[int.Parse(Number[a].gameObject.name)] = 0;
                        }
                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                        if (List.Count > 0)
                        {
                            ButtonFunctionality.button.SelectedBetCoin.Remove(gameObject);
                        }
                        ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_GROUP_2, num_2, amount);
                    }
                    break;
                // Three-number group stored in mBetAmountThreeBunch. It sends COMMAND_GROUP_3
                // exactly as Column3Group does, so the message carries only the numbers; the local
                // arrays are what keep the two families apart.
                case "3Group":
                    {
                        string Name = gameObject.name;
                        int NumIndex = int.Parse(Name);
                        GameModel.mBetAmountThreeBunch[NumIndex] = 0;

                        int[] num_3 = new int[3];
                        for (int a = 0; a < Number.Length; a++)
                        {
                            num_3[a] = int.Parse(Number[a].gameObject.name);
                            GameModel.TotalSingleNumberWinnigAmt[int.Parse(Number[a].gameObject.name)] = 0;
                        }
                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                        if (List.Count > 0)
                        {
                            ButtonFunctionality.button.SelectedBetCoin.Remove(gameObject);
                        }
                        ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_GROUP_3, num_3, amount);
                    }
                    break;
                // Six-number group: clears mBetAmountSix and sends COMMAND_GROUP_6 with a
                // 6-element array built from the Number entries.
                case "6Group":
                    {
                        string Name = gameObject.name;
                        int NumIndex = int.Parse(Name);
                        GameModel.mBetAmountSix[NumIndex] = 0;
                        int[] num_6 = new int[6];
                        for (int a = 0; a < Number.Length; a++)
                        {
                            num_6[a] = int.Parse(Number[a].gameObject.name);
                            GameModel.TotalSingleNumberWinnigAmt[int.Parse(Number[a].gameObject.name)] = 0;
                        }
                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                        if (List.Count > 0)
                        {
                            ButtonFunctionality.button.SelectedBetCoin.Remove(gameObject);
                        }
                        ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_GROUP_6, num_6, amount);
                    }
                    break;
                // From this case on, the outside bets send no number array: the command alone
                // names the bet, and 0 fills the number argument. Number still lists the covered
                // cells so that their winning totals can be zeroed.
                case "Even_&_Odd":
                    {
                        string Name = gameObject.name;
                        int NumIndex = int.Parse(Name);
                        GameModel.mBetAmountEvenOdd[NumIndex] = 0;
                        for (int a = 0; a < Number.Length; a++)
                        {
                            GameModel.TotalSingleNumberWinnigAmt[int.Parse(Number[a].gameObject.name)] = 0;
                        }
                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                        if (List.Count > 0)
                        {
                            ButtonFunctionality.button.SelectedBetCoin.Remove(gameObject);
                        }
                        // Index 0 is treated as even and any other index as odd. A cell named "1"
                        // therefore sends COMMAND_ODD_NUMBER, matching the mapping in
                        // PressedIncrementCoins.
                        if (NumIndex == 0)
                        {
                            ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_EVEN_NUMBER, 0, amount);
                        }
                        else
                        {
                            ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_ODD_NUMBER, 0, amount);
                        }

                    }
                    break;
                // Dozens: index 0 maps to the first, 1 to the second, and any other value to the
                // third. The slot mBetAmount12Bunch[NumIndex] is written before the command is
                // chosen, so the index must still lie inside that array.
                case "12Bunch":
                    {
                        string Name = gameObject.name;
                        int NumIndex = int.Parse(Name);
                        GameModel.mBetAmount12Bunch[NumIndex] = 0;
                        for (int a = 0; a < Number.Length; a++)
                        {
                            GameModel.TotalSingleNumberWinnigAmt[int.Parse(Number[a].gameObject.name)] = 0;
                        }
                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                        if (List.Count > 0)
                        {
                            ButtonFunctionality.button.SelectedBetCoin.Remove(gameObject);
                        }
                        if (NumIndex == 0)
                        {
                            ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_FIRST_12, 0, amount);
                        }
                        else if (NumIndex == 1)
                        {
                            ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_SECOND_12, 0, amount);
                        }
                        else
                        {
                            ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_THIRD_12, 0, amount);
                        }
                    }
                    break;
                // Colour bets: index 0 sends COMMAND_BLACK_NUMBER and any other index
                // COMMAND_RED_NUMBER, the same mapping the press and rebet paths use.
                case "Red_&_Black":
                    {
                        string Name = gameObject.name;
                        int NumIndex = int.Parse(Name);
                        GameModel.mBetAmountRed_Black[NumIndex] = 0;
                        for (int a = 0; a < Number.Length; a++)
                        {
                            GameModel.TotalSingleNumberWinnigAmt[int.Parse(Number[a].gameObject.name)] = 0;
                        }
                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                        if (List.Count > 0)
                        {
                            ButtonFunctionality.button.SelectedBetCoin.Remove(gameObject);
                        }
                        if (NumIndex == 0)
                        {
                            ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_BLACK_NUMBER, 0, amount);
                        }
                        else
                        {
                            ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_RED_NUMBER, 0, amount);
                        }
                    }
                    break;
                // Halves: index 0 sends COMMAND_FIRST_18 and any other index COMMAND_SECOND_18.
                case "18Group":
                    {
                        string Name = gameObject.name;
                        int NumIndex = int.Parse(Name);
                        GameModel.mBetAmount18Group[NumIndex] = 0;
                        for (int a = 0; a < Number.Length; a++)
                        {
                            GameModel.TotalSingleNumberWinnigAmt[int.Parse(Number[a].gameObject.name)] = 0;
                        }
                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                        if (List.Count > 0)
                        {
                            ButtonFunctionality.button.SelectedBetCoin.Remove(gameObject);
                        }
                        if (NumIndex == 0)
                        {
                            ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_FIRST_18, 0, amount);
                        }
                        else
                        {
                            ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_SECOND_18, 0, amount);
                        }

                    }
                    break;
                // Rows: indices 0 and 1 pick the first and second row commands, and any other
                // value picks the third.
                case "RowBunch":
                    {
                        string Name = gameObject.name;
                        int NumIndex = int.Parse(Name);
                        GameModel.mBetAmountRowBunch[NumIndex] = 0;
                        for (int a = 0; a < Number.Length; a++)
                        {
                            GameModel.TotalSingleNumberWinnigAmt[int.Parse(Number[a].gameObject.name)] = 0;
                        }
                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                        if (List.Count > 0)
                        {
                            ButtonFunctionality.button.SelectedBetCoin.Remove(gameObject);
                        }
                        if (NumIndex == 0)
                        {
                            ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_FIRST_ROW, 0, amount);
                        }
                        else if (NumIndex == 1)
                        {
                            ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_SECOND_ROW, 0, amount);
                        }
                        else
                        {
                            ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_THIRD_ROW, 0, amount);
                        }
                    }
                    break;
            }
        }
    }
	/// <summary>
	/// Unity calls this once when the pointer first enters the collider. Hovering is ignored while
	/// the take button is enabled or its animation is playing, the same guard every mouse handler
	/// here uses.
	/// </summary>
	void OnMouseEnter ()
	{
		if (!GameModel.IsTakeButtonEnable && !ButtonFunctionality.button.IsPlayingTakeAnnim) {
			HoverCellInfo ();
		}
	}
	/// <summary>
	/// Runs every frame the pointer stays over the collider, so the covered numbers are repainted
	/// white and the hover event fires repeatedly, not only once on entry.
	/// </summary>
	void OnMouseOver(){
		if (!GameModel.IsTakeButtonEnable && !ButtonFunctionality.button.IsPlayingTakeAnnim) {
			ChangeColor ();
			HoverCellInfo ();
		}
	}

	/// <summary>
	/// StopCoroutine with a string here and in OnMouseUp affects only runs started with the string
	/// overload, as OnMouseDown does.
	/// </summary>
	void OnMouseExit ()
	{
		if (!GameModel.IsTakeButtonEnable && !ButtonFunctionality.button.IsPlayingTakeAnnim) {
			StopCoroutine ("PressedIncrementCoins");
			for (int a = 0; a < Number.Length; a++) {
				// Highlights are cleared only while no chip is showing; with a chip, Update keeps
				// them white anyway.
				if (!Coin.activeInHierarchy) {
					Number [a].GetComponent<Image> ().color = Color.white * 0;
				}
			}

			if (OnGroupNumHover != null) {
				// "None" with index 0 tells hover listeners that no cell is under the pointer.
				OnGroupNumHover.Invoke ("None", 0);
			}
		}
	}

	/// <summary>
	/// Starts a placement. Before placing, leftover state from the previous round is dealt with.
	/// ClearOldData makes the game reset the table through ClearGamePlay. ClearDoubleData empties
	/// SelectedBetCoin of every previously selected cell.
	/// </summary>
	void OnMouseDown () {
        
        if (!GameModel.IsTakeButtonEnable && !ButtonFunctionality.button.IsPlayingTakeAnnim)
        {
			if (FunRouletteGameScript.fun.ClearOldData)
            {
				FunRouletteGameScript.fun.ClearGamePlay ();
				Debug.Log("Enable Bet Button In group");
			}
			if (FunRouletteGameScript.fun.ClearDoubleData)
            {
				// The flag is lowered before the list is cleared, so only the first press after it
				// was set empties SelectedBetCoin. Cells added by later presses in the same round
				// stay in the list.
				FunRouletteGameScript.fun.ClearDoubleData = false;
				ButtonFunctionality.button.SelectedBetCoin.Clear();
			}
			// Started by name so that the StopCoroutine(string) calls in OnMouseUp and OnMouseExit
			// can stop it. Unity's string overload stops only coroutines started the same way.
			StartCoroutine ("PressedIncrementCoins");
		}
	}

	/// <summary>
	/// Releasing the button stops a placement that is still running. PressedIncrementCoins does all
	/// its work before its first yield, so stopping it here only skips the final frame wait and
	/// cannot undo a chip already placed.
	/// </summary>
	void OnMouseUp ()
	{
		if (!GameModel.IsTakeButtonEnable && !ButtonFunctionality.button.IsPlayingTakeAnnim)
        {
            StopCoroutine ("PressedIncrementCoins");
		}
	}

    /// <summary>
    /// Although it is a coroutine, the body does all its work before its single yield, so each
    /// press places at most one chip of GameModel.mSelectedCoin, not a stream while held. Every
    /// family keeps the same order. It computes the new total and checks the balance, the table
    /// total and, for inside bets, the maximum. Then it stores and displays the total and checks
    /// the minimum. Last come the sound, bet controls, chip, list entry, event and server message.
    /// The method changes neither mTotalCoin nor mTotalBetCoin.
    /// </summary>
    public IEnumerator PressedIncrementCoins()
    {
        // A balance of 0 or less stops the press at once and only shows the low-balance popup. The
        // body below does not run, and the coroutine ends without yielding.
        if (GameModel.mTotalCoin > 0)
        {
            if (Coin != null)
            {
                // This is the same parent-name switch as in RightClickRemove and the data-load
                // handlers. The case labels must stay in step across all four methods, or a family
                // will place chips that cannot be removed or rebuilt.
                switch (transform.parent.name)
                {
                    case "Column3Group":
                        {
                            string Name = gameObject.name;
                            int NumIndex = int.Parse(Name);
                            // Worked example: mBetAmountColumn[1] is 20 and the selected chip is
                            // 10, so TempScore is 30. If every check passes, the slot and the chip
                            // text become 30, while OnGroupNumPress and the server receive 10, the
                            // increment, not the total.
                            int TempScore = GameModel.mBetAmountColumn[NumIndex] + GameModel.mSelectedCoin;
                            Debug.Log("TempScore!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + TempScore);
                            // The chip value must fit in the balance. With a balance of 5 and a
                            // chip of 10, the low-balance popup shows and nothing is stored. A
                            // balance above 0 but below the chip value reaches the else branch
                            // here rather than the outer one.
                            if (GameModel.mSelectedCoin <= GameModel.mTotalCoin)
                            {
                                // When CheckTotalAmount returns false the press ends silently,
                                // with no popup and no change to any stake.
                                if (ButtonFunctionality.button.CheckTotalAmount())
                                {
                                    Debug.Log(TempScore + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                                    // CheckMaxAmountInSide is given the would-be total for this
                                    // cell, not the chip value, so its limit applies to the
                                    // accumulated stake. The even-money, dozen and row cases
                                    // further down skip this call.
                                    if (ButtonFunctionality.button.CheckMaxAmountInSide(TempScore))
                                    {
                                        // The total is stored before the minimum check. If that
                                        // check rejects it, the else branch at the end of this
                                        // case sets the slot to 0.
                                        GameModel.mBetAmountColumn[NumIndex] = TempScore;
                                        Debug.Log(Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text + "!!!!!!!!!!!!!!!!!!!!!!!!!!");
                                        Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountColumn[NumIndex].ToString();
                                        // The minimum is checked on the integer parsed back from
                                        // the text just written, which equals TempScore.
                                        if (ButtonFunctionality.button.CheckMinAmountOutSide(int.Parse(Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text)))
                                        {

                                            // The sound handler is fetched lazily because the tag
                                            // lookup in OnEnable may find nothing. When no tagged
                                            // object exists, the sound is skipped and the
                                            // placement continues.
                                            if (SoundHandler == null)
                                            {
                                                SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
                                            }
                                            if (SoundHandler != null)
                                            {
                                                SoundHandler.GetComponent<SoundManager>().PlaySound("BetSound");
                                            }
                                            // The bet button is enabled only while it is not
                                            // already interactable, and CanLockBet is raised only
                                            // if it is still false. Repeated presses leave both as
                                            // they are.
                                            if (!ButtonFunctionality.button.IsBetButtonIntractable)
                                            {
                                                ButtonFunctionality.button.EnableBetButton(true);
                                            }
                                            if (!ButtonFunctionality.button.CanLockBet)
                                            {
                                                ButtonFunctionality.button.CanLockBet = true;
                                            }
                                            // Placing a chip stops any number highlighting
                                            // currently running on the board.
                                            if (FunRouletteGameScript.fun.IsNumberHeighlighting)
                                            {
                                                FunRouletteGameScript.fun.StopHeighlight();
                                            }

                                            // Showing the chip also makes Update keep the covered
                                            // numbers white from the next frame, and it arms the
                                            // right-click removal.
                                            Coin.SetActive(true);

                                            // The cell is added to SelectedBetCoin only if it is
                                            // not there yet. Stacking several chips on one cell
                                            // therefore leaves a single entry, which the single
                                            // Remove in RightClickRemove relies on.
                                            List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                                            if (List.Count == 0)
                                            {
                                                ButtonFunctionality.button.SelectedBetCoin.Add(gameObject);
                                            }
                                            if (OnGroupNumPress != null)
                                            {
                                                // The board numbers are read from the Number
                                                // entries' names twice, once into a list for
                                                // listeners and once into a fixed array for the
                                                // server, both in Number's order.
                                                List<int> num_Indecise = new List<int>();
                                                int[] num_3 = new int[3];
                                                for (int a = 0; a < Number.Length; a++)
                                                {
                                                    num_Indecise.Add(int.Parse(Number[a].gameObject.name));
                                                    num_3[a] = int.Parse(Number[a].gameObject.name);
                                                }
                                                OnGroupNumPress.Invoke(GameModel.mSelectedCoin, num_Indecise, 12);//Here 12 mean 12-36
                                                ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_GROUP_3, num_3, GameModel.mSelectedCoin);
                                            }
                                        }
                                        else
                                        {
                                            // A rejected minimum leaves the slot at 0. None of the
                                            // sound, chip, list, event or server steps above run
                                            // for this press.
                                            GameModel.mBetAmountColumn[NumIndex] = 0;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Low-balance popup for a chip larger than the balance.
                                // BetPopupWait runs as a coroutine on this component, so it stops
                                // if this cell's GameObject is deactivated.
                                StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
                            }
                        }
                        break;
                    // Four-number group, with the same flow as the column case using
                    // mBetAmountQuard. Example: slot 0 holds 0 and the chip is 25, so TempScore is
                    // 25. After the checks the chip shows 25, listeners get 25 with figure 9, and
                    // the server gets COMMAND_GROUP_4 with the four board numbers.
                    case "4Group":
                        {
                            string Name = gameObject.name;
                            int NumIndex = int.Parse(Name);
                            int TempScore = GameModel.mBetAmountQuard[NumIndex] + GameModel.mSelectedCoin;
                            Debug.Log("TempScore!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + TempScore);
                            if (GameModel.mSelectedCoin <= GameModel.mTotalCoin)
                            {
                                if (ButtonFunctionality.button.CheckTotalAmount())
                                {
                                    Debug.Log(TempScore + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                                    if (ButtonFunctionality.button.CheckMaxAmountInSide(TempScore))
                                    {
                                        GameModel.mBetAmountQuard[NumIndex] = TempScore;
                                        Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountQuard[NumIndex].ToString();
                                        if (ButtonFunctionality.button.CheckMinAmountOutSide(int.Parse(Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text)))
                                        {

                                            if (SoundHandler == null)
                                            {
                                                SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
                                            }
                                            if (SoundHandler != null)
                                            {
                                                SoundHandler.GetComponent<SoundManager>().PlaySound("BetSound");
                                            }
                                            if (!ButtonFunctionality.button.IsBetButtonIntractable)
                                            {
                                                ButtonFunctionality.button.EnableBetButton(true);
                                            }
                                            if (!ButtonFunctionality.button.CanLockBet)
                                            {
                                                ButtonFunctionality.button.CanLockBet = true;
                                            }
                                            if (FunRouletteGameScript.fun.IsNumberHeighlighting)
                                            {
                                                FunRouletteGameScript.fun.StopHeighlight();
                                            }
                                            Coin.SetActive(true);
                                            List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                                            if (List.Count == 0)
                                            {
                                                ButtonFunctionality.button.SelectedBetCoin.Add(gameObject);
                                            }
                                            if (OnGroupNumPress != null)
                                            {
                                                List<int> num_Indecise = new List<int>();
                                                int[] num_4 = new int[4];
                                                for (int a = 0; a < Number.Length; a++)
                                                {
                                                    num_4[a] = int.Parse(Number[a].gameObject.name);
                                                    num_Indecise.Add(int.Parse(Number[a].gameObject.name));
                                                }
                                                OnGroupNumPress.Invoke(GameModel.mSelectedCoin, num_Indecise, 9);//Here 9 mean 9-36
                                                ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_GROUP_4, num_4, GameModel.mSelectedCoin);
                                            }
                                        }
                                        else
                                        {
                                            GameModel.mBetAmountQuard[NumIndex] = 0;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
                            }
                        }
                        break;
                    // Two-number group: uses mBetAmountPair, figure 18 and COMMAND_GROUP_2 with a
                    // 2-element array, so Number must hold no more than 2 entries.
                    case "2Group":
                        {
                            string Name = gameObject.name;
                            int NumIndex = int.Parse(Name);
                            int TempScore = GameModel.mBetAmountPair[NumIndex] + GameModel.mSelectedCoin;
                            Debug.Log("TempScore!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + TempScore);
                            if (GameModel.mSelectedCoin <= GameModel.mTotalCoin)
                            {
                                if (ButtonFunctionality.button.CheckTotalAmount())
                                {
                                    Debug.Log(TempScore + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                                    if (ButtonFunctionality.button.CheckMaxAmountInSide(TempScore))
                                    {
                                        GameModel.mBetAmountPair[NumIndex] = TempScore;
                                        Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountPair[NumIndex].ToString();
                                        if (ButtonFunctionality.button.CheckMinAmountOutSide(int.Parse(Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text)))
                                        {

                                            if (SoundHandler == null)
                                            {
                                                SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
                                            }
                                            if (SoundHandler != null)
                                            {
                                                SoundHandler.GetComponent<SoundManager>().PlaySound("BetSound");
                                            }
                                            if (!ButtonFunctionality.button.IsBetButtonIntractable)
                                            {
                                                ButtonFunctionality.button.EnableBetButton(true);
                                            }
                                            if (!ButtonFunctionality.button.CanLockBet)
                                            {
                                                ButtonFunctionality.button.CanLockBet = true;
                                            }
                                            if (FunRouletteGameScript.fun.IsNumberHeighlighting)
                                            {
                                                FunRouletteGameScript.fun.StopHeighlight();
                                            }
                                            Coin.SetActive(true);
                                            List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                                            if (List.Count == 0)
                                            {
                                                ButtonFunctionality.button.SelectedBetCoin.Add(gameObject);
                                            }
                                            if (OnGroupNumPress != null)
                                            {
                                                List<int> num_Indecise = new List<int>();
                                                int[] num_2 = new int[2];
                                                for (int a = 0; a < Number.Length; a++)
                                                {
                                                    num_2[a] = int.Parse(Number[a].gameObject.name);
                                                    num_Indecise.Add(int.Parse(Number[a].gameObject.name));
                                                }
                                                OnGroupNumPress.Invoke(GameModel.mSelectedCoin, num_Indecise, 18);//Here 18 mean 18-36
                                                ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_GROUP_2, num_2, GameModel.mSelectedCoin);
                                            }
                                        }
                                        else
                                        {
                                            GameModel.mBetAmountPair[NumIndex] = 0;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
                            }
                        }
                        break;
                    // Three-number group kept in mBetAmountThreeBunch. It reports figure 12 and
                    // COMMAND_GROUP_3 just like a column, so only the local array distinguishes
                    // the two.
                    case "3Group":
                        {
                            string Name = gameObject.name;
                            int NumIndex = int.Parse(Name);
                            int TempScore = GameModel.mBetAmountThreeBunch[NumIndex] + GameModel.mSelectedCoin;
                            Debug.Log("TempScore!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + TempScore);
                            if (GameModel.mSelectedCoin <= GameModel.mTotalCoin)
                            {
                                if (ButtonFunctionality.button.CheckTotalAmount())
                                {
                                    Debug.Log(TempScore + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                                    if (ButtonFunctionality.button.CheckMaxAmountInSide(TempScore))
                                    {
                                        GameModel.mBetAmountThreeBunch[NumIndex] = TempScore;
                                        Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountThreeBunch[NumIndex].ToString();
                                        if (ButtonFunctionality.button.CheckMinAmountOutSide(int.Parse(Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text)))
                                        {

                                            if (SoundHandler == null)
                                            {
                                                SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
                                            }
                                            if (SoundHandler != null)
                                            {
                                                SoundHandler.GetComponent<SoundManager>().PlaySound("BetSound");
                                            }
                                            if (!ButtonFunctionality.button.IsBetButtonIntractable)
                                            {
                                                ButtonFunctionality.button.EnableBetButton(true);
                                            }
                                            if (!ButtonFunctionality.button.CanLockBet)
                                            {
                                                ButtonFunctionality.button.CanLockBet = true;
                                            }
                                            if (FunRouletteGameScript.fun.IsNumberHeighlighting)
                                            {
                                                FunRouletteGameScript.fun.StopHeighlight();
                                            }
                                            Coin.SetActive(true);
                                            List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                                            if (List.Count == 0)
                                            {
                                                ButtonFunctionality.button.SelectedBetCoin.Add(gameObject);
                                            }
                                            if (OnGroupNumPress != null)
                                            {
                                                List<int> num_Indecise = new List<int>();
                                                int[] num_3 = new int[3];
                                                for (int a = 0; a < Number.Length; a++)
                                                {
                                                    num_3[a] = int.Parse(Number[a].gameObject.name);
                                                    num_Indecise.Add(int.Parse(Number[a].gameObject.name));
                                                }
                                                OnGroupNumPress.Invoke(GameModel.mSelectedCoin, num_Indecise, 12);//Here 12 mean 12-36
                                                ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_GROUP_3, num_3, GameModel.mSelectedCoin);
                                            }
                                        }
                                        else
                                        {
                                            GameModel.mBetAmountThreeBunch[NumIndex] = 0;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
                            }
                        }
                        break;
                    // Six-number group: uses mBetAmountSix, figure 6 and COMMAND_GROUP_6 with a
                    // 6-element array. Example: 10 staked plus a chip of 5 stores and shows 15,
                    // while 5 is reported.
                    case "6Group":
                        {
                            string Name = gameObject.name;
                            int NumIndex = int.Parse(Name);
                            int TempScore = GameModel.mBetAmountSix[NumIndex] + GameModel.mSelectedCoin;
                            if (GameModel.mSelectedCoin <= GameModel.mTotalCoin)
                            {
                                if (ButtonFunctionality.button.CheckTotalAmount())
                                {
                                    Debug.Log(TempScore + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                                    if (ButtonFunctionality.button.CheckMaxAmountInSide(TempScore))
                                    {
                                        GameModel.mBetAmountSix[NumIndex] = TempScore;
                                        Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountSix[NumIndex].ToString();
                                        if (ButtonFunctionality.button.CheckMinAmountOutSide(int.Parse(Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text)))
                                        {

                                            if (SoundHandler == null)
                                            {
                                                SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
                                            }
                                            if (SoundHandler != null)
                                            {
                                                SoundHandler.GetComponent<SoundManager>().PlaySound("BetSound");
                                            }
                                            if (!ButtonFunctionality.button.IsBetButtonIntractable)
                                            {
                                                ButtonFunctionality.button.EnableBetButton(true);
                                            }
                                            if (!ButtonFunctionality.button.CanLockBet)
                                            {
                                                ButtonFunctionality.button.CanLockBet = true;
                                            }
                                            if (FunRouletteGameScript.fun.IsNumberHeighlighting)
                                            {
                                                FunRouletteGameScript.fun.StopHeighlight();
                                            }
                                            Coin.SetActive(true);
                                            List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                                            if (List.Count == 0)
                                            {
                                                ButtonFunctionality.button.SelectedBetCoin.Add(gameObject);
                                            }
                                            if (OnGroupNumPress != null)
                                            {
                                                List<int> num_Indecise = new List<int>();
                                                int[] num_6 = new int[6];
                                                for (int a = 0; a < Number.Length; a++)
                                                {
                                                    num_6[a] = int.Parse(Number[a].gameObject.name);
                                                    num_Indecise.Add(int.Parse(Number[a].gameObject.name));
                                                }
                                                OnGroupNumPress.Invoke(GameModel.mSelectedCoin, num_Indecise, 6);//Here 6 mean 6-36
                                                ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_GROUP_6, num_6, GameModel.mSelectedCoin);
                                            }
                                        }
                                        else
                                        {
                                            GameModel.mBetAmountSix[NumIndex] = 0;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
                            }
                        }
                        break;
                    // Even-money case. There is no CheckMaxAmountInSide call, so only the balance,
                    // table-total and minimum checks apply. The server message sits outside the
                    // listener check and is sent whether or not OnGroupNumPress has subscribers.
                    case "Even_&_Odd":
                        {
                            string Name = gameObject.name;
                            int NumIndex = int.Parse(Name);
                            int TempScore = GameModel.mBetAmountEvenOdd[NumIndex] + GameModel.mSelectedCoin;
                            if (GameModel.mSelectedCoin <= GameModel.mTotalCoin)
                            {
                                if (ButtonFunctionality.button.CheckTotalAmount())
                                {
                                    GameModel.mBetAmountEvenOdd[NumIndex] = TempScore;
                                    Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountEvenOdd[NumIndex].ToString();
                                    if (ButtonFunctionality.button.CheckMinAmountOutSide(int.Parse(Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text)))
                                    {

                                        if (SoundHandler == null)
                                        {
                                            SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
                                        }
                                        if (SoundHandler != null)
                                        {
                                            SoundHandler.GetComponent<SoundManager>().PlaySound("BetSound");
                                        }
                                        if (!ButtonFunctionality.button.IsBetButtonIntractable)
                                        {
                                            ButtonFunctionality.button.EnableBetButton(true);
                                        }
                                        if (!ButtonFunctionality.button.CanLockBet)
                                        {
                                            ButtonFunctionality.button.CanLockBet = true;
                                        }
                                        if (FunRouletteGameScript.fun.IsNumberHeighlighting)
                                        {
                                            FunRouletteGameScript.fun.StopHeighlight();
                                        }
                                        Coin.SetActive(true);
                                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                                        if (List.Count == 0)
                                        {
                                            ButtonFunctionality.button.SelectedBetCoin.Add(gameObject);
                                        }
                                        if (OnGroupNumPress != null)
                                        {
                                            List<int> num_Indecise = new List<int>();
                                            for (int a = 0; a < Number.Length; a++)
                                            {
                                                num_Indecise.Add(int.Parse(Number[a].gameObject.name));
                                            }
                                            OnGroupNumPress.Invoke(GameModel.mSelectedCoin, num_Indecise, 2);//Here 2 mean Even Odd
                                        }
                                        // Index 0 sends the even command and any other index the
                                        // odd command, mirroring RightClickRemove.
                                        if (NumIndex == 0)
                                        {
                                            ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_EVEN_NUMBER, 0, GameModel.mSelectedCoin);
                                        }
                                        else
                                        {
                                            ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_ODD_NUMBER, 0, GameModel.mSelectedCoin);

                                        }
                                    }
                                    else
                                    {
                                        GameModel.mBetAmountEvenOdd[NumIndex] = 0;
                                    }
                                }
                            }
                            else
                            {
                                StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
                            }
                        }
                        break;
                    // Dozens: no maximum check, and listeners get figure 3. Example: a cell named
                    // "1" with 0 staked and a chip of 50 stores 50 in mBetAmount12Bunch[1] and
                    // sends COMMAND_SECOND_12 with 50.
                    case "12Bunch":
                        {
                            string Name = gameObject.name;
                            int NumIndex = int.Parse(Name);
                            int TempScore = GameModel.mBetAmount12Bunch[NumIndex] + GameModel.mSelectedCoin;
                            if (GameModel.mSelectedCoin <= GameModel.mTotalCoin)
                            {
                                if (ButtonFunctionality.button.CheckTotalAmount())
                                {
                                    GameModel.mBetAmount12Bunch[NumIndex] = TempScore;
                                    Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmount12Bunch[NumIndex].ToString();
                                    if (ButtonFunctionality.button.CheckMinAmountOutSide(int.Parse(Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text)))
                                    {

                                        if (SoundHandler == null)
                                        {
                                            SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
                                        }
                                        if (SoundHandler != null)
                                        {
                                            SoundHandler.GetComponent<SoundManager>().PlaySound("BetSound");
                                        }
                                        if (!ButtonFunctionality.button.IsBetButtonIntractable)
                                        {
                                            ButtonFunctionality.button.EnableBetButton(true);
                                        }
                                        if (!ButtonFunctionality.button.CanLockBet)
                                        {
                                            ButtonFunctionality.button.CanLockBet = true;
                                        }
                                        if (FunRouletteGameScript.fun.IsNumberHeighlighting)
                                        {
                                            FunRouletteGameScript.fun.StopHeighlight();
                                        }
                                        Coin.SetActive(true);
                                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                                        if (List.Count == 0)
                                        {
                                            ButtonFunctionality.button.SelectedBetCoin.Add(gameObject);
                                        }
                                        if (OnGroupNumPress != null)
                                        {
                                            List<int> num_Indecise = new List<int>();
                                            for (int a = 0; a < Number.Length; a++)
                                            {
                                                num_Indecise.Add(int.Parse(Number[a].gameObject.name));
                                            }
                                            OnGroupNumPress.Invoke(GameModel.mSelectedCoin, num_Indecise, 3);//Here 3 mean First-Second-Third 12
                                        }
                                        if (NumIndex == 0)
                                        {
                                            ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_FIRST_12, 0, GameModel.mSelectedCoin);
                                        }
                                        else if (NumIndex == 1)
                                        {
                                            ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_SECOND_12, 0, GameModel.mSelectedCoin);
                                        }
                                        else
                                        {
                                            ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_THIRD_12, 0, GameModel.mSelectedCoin);
                                        }
                                    }
                                    else
                                    {
                                        GameModel.mBetAmount12Bunch[NumIndex] = 0;
                                    }
                                }
                            }
                            else
                            {
                                StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
                            }
                        }
                        break;
                    // Colour bets: no maximum check. Index 0 goes to the server as black and any
                    // other index as red, and listeners get figure 2.
                    case "Red_&_Black":
                        {
                            string Name = gameObject.name;
                            int NumIndex = int.Parse(Name);
                            int TempScore = GameModel.mBetAmountRed_Black[NumIndex] + GameModel.mSelectedCoin;
                            Debug.Log("TEmp!!!!!!!!!!!!!!!" + TempScore);
                            if (GameModel.mSelectedCoin <= GameModel.mTotalCoin)
                            {
                                if (ButtonFunctionality.button.CheckTotalAmount())
                                {
                                    GameModel.mBetAmountRed_Black[NumIndex] = TempScore;
                                    Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountRed_Black[NumIndex].ToString();
                                    if (ButtonFunctionality.button.CheckMinAmountOutSide(int.Parse(Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text)))
                                    {

                                        if (SoundHandler == null)
                                        {
                                            SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
                                        }
                                        if (SoundHandler != null)
                                        {
                                            SoundHandler.GetComponent<SoundManager>().PlaySound("BetSound");
                                        }
                                        if (!ButtonFunctionality.button.IsBetButtonIntractable)
                                        {
                                            ButtonFunctionality.button.EnableBetButton(true);
                                        }
                                        if (!ButtonFunctionality.button.CanLockBet)
                                        {
                                            ButtonFunctionality.button.CanLockBet = true;
                                        }
                                        if (FunRouletteGameScript.fun.IsNumberHeighlighting)
                                        {
                                            FunRouletteGameScript.fun.StopHeighlight();
                                        }
                                        Coin.SetActive(true);
                                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                                        if (List.Count == 0)
                                        {
                                            ButtonFunctionality.button.SelectedBetCoin.Add(gameObject);
                                        }
                                        if (OnGroupNumPress != null)
                                        {
                                            List<int> num_Indecise = new List<int>();
                                            for (int a = 0; a < Number.Length; a++)
                                            {
                                                num_Indecise.Add(int.Parse(Number[a].gameObject.name));
                                            }
                                            OnGroupNumPress.Invoke(GameModel.mSelectedCoin, num_Indecise, 2);//Here 2 mean Red-Black
                                        }
                                        if (NumIndex == 0)
                                        {
                                            ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_BLACK_NUMBER, 0, GameModel.mSelectedCoin);
                                        }
                                        else
                                        {
                                            ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_RED_NUMBER, 0, GameModel.mSelectedCoin);
                                        }
                                    }
                                    else
                                    {
                                        GameModel.mBetAmountRed_Black[NumIndex] = 0;
                                    }
                                }
                            }
                            else
                            {
                                StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
                            }
                        }
                        break;
                    // Halves: no maximum check. Index 0 sends COMMAND_FIRST_18 and any other index
                    // COMMAND_SECOND_18, and listeners get figure 2.
                    case "18Group":
                        {
                            string Name = gameObject.name;
                            int NumIndex = int.Parse(Name);
                            int TempScore = GameModel.mBetAmount18Group[NumIndex] + GameModel.mSelectedCoin;
                            if (GameModel.mSelectedCoin <= GameModel.mTotalCoin)
                            {
                                if (ButtonFunctionality.button.CheckTotalAmount())
                                {
                                    GameModel.mBetAmount18Group[NumIndex] = TempScore;
                                    Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmount18Group[NumIndex].ToString();
                                    if (ButtonFunctionality.button.CheckMinAmountOutSide(int.Parse(Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text)))
                                    {

                                        if (SoundHandler == null)
                                        {
                                            SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
                                        }
                                        if (SoundHandler != null)
                                        {
                                            SoundHandler.GetComponent<SoundManager>().PlaySound("BetSound");
                                        }
                                        if (!ButtonFunctionality.button.IsBetButtonIntractable)
                                        {
                                            ButtonFunctionality.button.EnableBetButton(true);
                                        }
                                        if (!ButtonFunctionality.button.CanLockBet)
                                        {
                                            ButtonFunctionality.button.CanLockBet = true;
                                        }
                                        if (FunRouletteGameScript.fun.IsNumberHeighlighting)
                                        {
                                            FunRouletteGameScript.fun.StopHeighlight();
                                        }
                                        Coin.SetActive(true);
                                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                                        if (List.Count == 0)
                                        {
                                            ButtonFunctionality.button.SelectedBetCoin.Add(gameObject);
                                        }
                                        if (OnGroupNumPress != null)
                                        {
                                            List<int> num_Indecise = new List<int>();
                                            for (int a = 0; a < Number.Length; a++)
                                            {
                                                num_Indecise.Add(int.Parse(Number[a].gameObject.name));
                                            }
                                            OnGroupNumPress.Invoke(GameModel.mSelectedCoin, num_Indecise, 2);//Here 2 mean 18/36
                                        }
                                        if (NumIndex == 0)
                                        {
                                            ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_FIRST_18, 0, GameModel.mSelectedCoin);
                                        }
                                        else
                                        {
                                            ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_SECOND_18, 0, GameModel.mSelectedCoin);

                                        }
                                    }
                                    else
                                    {
                                        GameModel.mBetAmount18Group[NumIndex] = 0;
                                    }

                                }
                            }
                            else
                            {
                                StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
                            }
                        }
                        break;
                    // Rows: no maximum check. Indices 0 and 1 choose the first and second row
                    // commands and anything else the third, and listeners get figure 3.
                    case "RowBunch":
                        {
                            string Name = gameObject.name;
                            int NumIndex = int.Parse(Name);
                            int TempScore = GameModel.mBetAmountRowBunch[NumIndex] + GameModel.mSelectedCoin;
                            if (GameModel.mSelectedCoin <= GameModel.mTotalCoin)
                            {
                                if (ButtonFunctionality.button.CheckTotalAmount())
                                {
                                    GameModel.mBetAmountRowBunch[NumIndex] = TempScore;
                                    Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountRowBunch[NumIndex].ToString();
                                    if (ButtonFunctionality.button.CheckMinAmountOutSide(int.Parse(Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text)))
                                    {

                                        if (SoundHandler == null)
                                        {
                                            SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
                                        }
                                        if (SoundHandler != null)
                                        {
                                            SoundHandler.GetComponent<SoundManager>().PlaySound("BetSound");
                                        }
                                        if (!ButtonFunctionality.button.IsBetButtonIntractable)
                                        {
                                            ButtonFunctionality.button.EnableBetButton(true);
                                        }
                                        if (!ButtonFunctionality.button.CanLockBet)
                                        {
                                            ButtonFunctionality.button.CanLockBet = true;
                                        }
                                        if (FunRouletteGameScript.fun.IsNumberHeighlighting)
                                        {
                                            FunRouletteGameScript.fun.StopHeighlight();
                                        }
                                        Coin.SetActive(true);
                                        List<GameObject> List = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                                        if (List.Count == 0)
                                        {
                                            ButtonFunctionality.button.SelectedBetCoin.Add(gameObject);
                                        }
                                        if (OnGroupNumPress != null)
                                        {
                                            List<int> num_Indecise = new List<int>();
                                            for (int a = 0; a < Number.Length; a++)
                                            {
                                                num_Indecise.Add(int.Parse(Number[a].gameObject.name));
                                            }
                                            OnGroupNumPress.Invoke(GameModel.mSelectedCoin, num_Indecise, 3);//Here 3 mean First-Second-Third Row
                                        }
                                        if (NumIndex == 0)
                                        {
                                            ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_FIRST_ROW, 0, GameModel.mSelectedCoin);
                                        }
                                        else if (NumIndex == 1)
                                        {
                                            ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_SECOND_ROW, 0, GameModel.mSelectedCoin);
                                        }
                                        else
                                        {
                                            ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_THIRD_ROW, 0, GameModel.mSelectedCoin);

                                        }
                                    }
                                    else
                                    {
                                        GameModel.mBetAmountRowBunch[NumIndex] = 0;
                                    }

                                }
                            }
                            else
                            {
                                StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
                            }
                        }
                        break;
                }
            }
            // A single frame wait that ends the coroutine. Stopping it from OnMouseUp or
            // OnMouseExit after this point has no further effect.
            yield return null;
        }
        else
        {
            // Reached when the balance is 0 or below; the popup is the only effect, and no stake,
            // chip or list changes.
            StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
        }
    }
    /// <summary>
    /// Removes exactly the four handlers added in OnEnable, so a disabled cell no longer reacts to
    /// data loads or hide events.
    /// </summary>
    void OnDisable ()
	{
		GamePlay.OnloadPlayerRebetData -= UpdatePlayerRebetData;
		GamePlay.OnloadPlayerData -= UpdatePlayerData;
		ButtonFunctionality.OnTakeButtonHideData -= HideGroupNumberCoin;
		FunRouletteGameScript.OnLooseGameButtonHideData -= HideGroupNumberCoin;
	}


	/// <summary>
	/// Handler for GamePlay.OnloadPlayerData. It makes the chip match the stored stake for this
	/// cell without contacting the server or raising any event. A positive stake shows the chip
	/// with that amount as text, and zero or below hides it. Example: mBetAmountSix[2] at 40 makes
	/// a 6Group cell named "2" show "40".
	/// </summary>
	void UpdatePlayerData ()
	{
		if (Coin != null) {
			switch (transform.parent.name) {
			case "Column3Group":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);

					if (GameModel.mBetAmountColumn [NumIndex] > 0) {

						Coin.SetActive (true);
						// SetActive(true) updates activeSelf at once, and activeSelf ignores
						// inactive parents, so in this branch the text is written even when the
						// table itself is hidden.
						if (Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountColumn [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountColumn [NumIndex].ToString ();
						}
					}
				}
				break;
			case "4Group":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountQuard [NumIndex] > 0) {
						
						Coin.SetActive (true);
						if (Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountQuard [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountQuard [NumIndex].ToString ();
						}
					}
				}
				break;
			case "2Group":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountPair [NumIndex] > 0) {
						
						Coin.SetActive (true);
						// From this family on, the text is written only when the chip has at least
						// one child, so GetChild(0) cannot throw for a chip with no children.
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountPair [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountPair [NumIndex].ToString ();
						}
					}
				}
				break;
			case "3Group":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountThreeBunch [NumIndex] > 0) {
						
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountThreeBunch [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountThreeBunch [NumIndex].ToString ();
						}
					}
				}
				break;
			case "6Group":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountSix [NumIndex] > 0) {
						
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountSix [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountSix [NumIndex].ToString ();
						}
					}
				}
				break;
			case "Even_&_Odd":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountEvenOdd [NumIndex] > 0) {
						
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountEvenOdd [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountEvenOdd [NumIndex].ToString ();
						}
					}
				}
				break;
			case "12Bunch":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmount12Bunch [NumIndex] > 0) {
						
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmount12Bunch [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmount12Bunch [NumIndex].ToString ();
						}
					}
				}
				break;
			case "Red_&_Black":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountRed_Black [NumIndex] > 0) {
						
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountRed_Black [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountRed_Black [NumIndex].ToString ();
						}
					}
				}
				break;
			case "18Group":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmount18Group [NumIndex] > 0) {
						
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmount18Group [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmount18Group [NumIndex].ToString ();
						}
					}
				}
				break;
			case "RowBunch":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountRowBunch [NumIndex] > 0) {
						
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountRowBunch [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountRowBunch [NumIndex].ToString ();
						}
					}
				}
				break;
			}
		}
	}
	/// <summary>
	/// Like UpdatePlayerData, but it also re-sends every positive stake to the server for a rebet.
	/// </summary>
	void UpdatePlayerRebetData ()
	{
		// The rebet path raises no OnGroupNumPress event; it only re-sends stakes to the server
		// and refreshes the chip.
		if (Coin != null) {
			switch (transform.parent.name) {
			case "Column3Group":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);

					// A positive stored stake is sent with its full value rather than as a chip
					// increment. Example: a column slot holding 40 sends COMMAND_GROUP_3 with the
					// three board numbers and 40, then shows the chip with "40".
					if (GameModel.mBetAmountColumn [NumIndex] > 0) {
						List<int> num_Indecise = new List<int> ();
						int[] num_3= new int [3];
						for (int a=0; a<Number.Length ;a++) {
							num_Indecise.Add (int.Parse (Number [a].gameObject.name));
							num_3 [a] = int.Parse (Number [a].gameObject.name);
						}
						ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_GROUP_3, num_3, GameModel.mBetAmountColumn [NumIndex]);
						Coin.SetActive (true);
						if (Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountColumn [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountColumn [NumIndex].ToString ();
						}
					}
				}
				break;
			case "4Group":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountQuard [NumIndex] > 0) {
						if (OnGroupNumPress != null) {
							List<int> num_Indecise = new List<int> ();
							int[] num_4= new int [4];
							for (int a=0; a<Number.Length ;a++) {
								num_4 [a] = int.Parse (Number [a].gameObject.name);
								num_Indecise.Add (int.Parse (Number [a].gameObject.name));

							}
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_GROUP_4, num_4, GameModel.mBetAmountQuard [NumIndex]);
						}
						Coin.SetActive (true);
						if (Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountQuard [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountQuard [NumIndex].ToString ();
						}
					}
				}
				break;
			case "2Group":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountPair [NumIndex] > 0) {
						if (OnGroupNumPress != null) {
							List<int> num_Indecise = new List<int> ();
							int[] num_2= new int [2];
							for (int a=0; a<Number.Length ;a++) {
								num_2 [a] = int.Parse (Number [a].gameObject.name);
								num_Indecise.Add (int.Parse (Number [a].gameObject.name));
							}
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_GROUP_2, num_2, GameModel.mBetAmountPair [NumIndex]);
						}
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountPair [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountPair [NumIndex].ToString ();
						}
					}
				}
				break;
			case "3Group":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountThreeBunch [NumIndex] > 0) {
						if (OnGroupNumPress != null) {
							List<int> num_Indecise = new List<int> ();
							int[] num_3= new int [3];
							for (int a=0; a<Number.Length ;a++) {
								num_3 [a] = int.Parse (Number [a].gameObject.name);
								num_Indecise.Add (int.Parse (Number [a].gameObject.name));
							}
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_GROUP_3, num_3, GameModel.mBetAmountThreeBunch [NumIndex]);
						}
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountThreeBunch [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountThreeBunch [NumIndex].ToString ();
						}
					}
				}
				break;
			case "6Group":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountSix [NumIndex] > 0) {
						if (OnGroupNumPress != null) {
							List<int> num_Indecise = new List<int> ();
							int[] num_6= new int [6];
							for (int a=0; a<Number.Length ;a++) {
								num_6 [a] = int.Parse (Number [a].gameObject.name);
								num_Indecise.Add (int.Parse (Number [a].gameObject.name));
							}
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_GROUP_6, num_6, GameModel.mBetAmountSix [NumIndex]);
						}
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountSix [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountSix [NumIndex].ToString ();
						}
					}
				}
				break;
			case "Even_&_Odd":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountEvenOdd [NumIndex] > 0) {
						if (OnGroupNumPress != null) {
							List<int> num_Indecise = new List<int> ();
							for (int a=0; a<Number.Length ;a++) {
								num_Indecise.Add (int.Parse (Number [a].gameObject.name));
							}
						}
						// Even-money rebet: index 0 is re-sent as even and any other index as odd,
						// carrying the whole stored stake.
						if (NumIndex == 0) {
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_EVEN_NUMBER, 0, GameModel.mBetAmountEvenOdd [NumIndex]);
						} else {
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_ODD_NUMBER, 0, GameModel.mBetAmountEvenOdd [NumIndex]);

						}
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountEvenOdd [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountEvenOdd [NumIndex].ToString ();
						}
					}
				}
				break;
			case "12Bunch":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmount12Bunch [NumIndex] > 0) {
						if (OnGroupNumPress != null) {
							List<int> num_Indecise = new List<int> ();
							for (int a=0; a<Number.Length ;a++) {
								num_Indecise.Add (int.Parse (Number [a].gameObject.name));
							}
						}
						// The dozen rebet uses the same 0, 1 and other mapping as the press and
						// removal paths.
						if (NumIndex == 0) {
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_FIRST_12, 0, GameModel.mBetAmount12Bunch [NumIndex]);
						} else if (NumIndex == 1) {
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_SECOND_12, 0, GameModel.mBetAmount12Bunch [NumIndex]);
						} else {
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_THIRD_12, 0, GameModel.mBetAmount12Bunch [NumIndex]);
						}
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmount12Bunch [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmount12Bunch [NumIndex].ToString ();
						}
					}
				}
				break;
			case "Red_&_Black":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountRed_Black [NumIndex] > 0) {
						if (OnGroupNumPress != null) {
							List<int> num_Indecise = new List<int> ();
							for (int a=0; a<Number.Length ;a++) {
								num_Indecise.Add (int.Parse (Number [a].gameObject.name));
							}
						}
						// The colour rebet maps index 0 to black and any other index to red, as
						// elsewhere.
						if (NumIndex == 0) {
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_BLACK_NUMBER, 0, GameModel.mBetAmountRed_Black [NumIndex]);
						} else {
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_RED_NUMBER, 0, GameModel.mBetAmountRed_Black [NumIndex]);
						}
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountRed_Black [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountRed_Black [NumIndex].ToString ();
						}
					}
				}
				break;
			case "18Group":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmount18Group [NumIndex] > 0) {
						if (OnGroupNumPress != null) {
							List<int> num_Indecise = new List<int> ();
							for (int a=0; a<Number.Length ;a++) {
								num_Indecise.Add (int.Parse (Number [a].gameObject.name));
							}
						}
						// Halves rebet: index 0 is the first half and any other index the second.
						if (NumIndex == 0) {
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_FIRST_18, 0, GameModel.mBetAmount18Group [NumIndex]);
						} else {
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_SECOND_18, 0, GameModel.mBetAmount18Group [NumIndex]);

						}
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmount18Group [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmount18Group [NumIndex].ToString ();
						}
					}
				}
				break;
			case "RowBunch":
				{
					string Name = gameObject.name;
					int NumIndex = int.Parse (Name);
					if (GameModel.mBetAmountRowBunch [NumIndex] > 0) {
						if (OnGroupNumPress != null) {
							List<int> num_Indecise = new List<int> ();
							for (int a=0; a<Number.Length ;a++) {
								num_Indecise.Add (int.Parse (Number [a].gameObject.name));
							}
						}
						// Rows rebet: indices 0 and 1 are the first and second rows, and anything
						// else is the third.
						if (NumIndex == 0) {
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_FIRST_ROW, 0, GameModel.mBetAmountRowBunch [NumIndex]);
						} else if (NumIndex == 1) {
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_SECOND_ROW, 0, GameModel.mBetAmountRowBunch [NumIndex]);
						} else {
							ServerConnection.server.UpdateCoinsRealTime (ServerConnection.server.COMMAND_THIRD_ROW, 0, GameModel.mBetAmountRowBunch [NumIndex]);
						}
						Coin.SetActive (true);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountRowBunch [NumIndex].ToString ();
						}
					} else {
						Coin.SetActive (false);
						if (Coin.transform.childCount != 0 && Coin.activeSelf) {
							Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = GameModel.mBetAmountRowBunch [NumIndex].ToString ();
						}
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Handler for the take-button and loose-game hide events. It deactivates the chip and leaves
	/// the GameModel stake arrays and SelectedBetCoin untouched, so a later UpdatePlayerData can
	/// show the chip again from the stored amounts.
	/// </summary>
	void HideGroupNumberCoin ()
	{
		if (Coin != null) {
			Coin.SetActive (false);
			if (Coin.activeSelf) {
				Coin.transform.GetChild (0).GetComponent<Coin> ().CoinText.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// transform.name is the same GameObject name parsed elsewhere, so a non-numeric cell name
	/// throws here on hover too. Prefixing string.Empty passes the parent name through unchanged.
	/// </summary>
	void HoverCellInfo ()
	{
		if (OnGroupNumHover != null) {
			string SelectedCell = transform.parent.name;
			int GroupNumIndex = int.Parse (transform.name);
			OnGroupNumHover.Invoke (string.Empty + SelectedCell, GroupNumIndex);
		}
	}

	/// <summary>
	/// Sets every covered number to opaque white. OnMouseOver calls it each frame, while
	/// OnMouseExit (when no chip shows) and Update's Endhover branch make the numbers transparent
	/// again.
	/// </summary>
	void ChangeColor ()
	{
		for (int a = 0; a < Number.Length; a++) {
			Number[a].GetComponent<Image>().color = Color.white;
		}
	}
}
