/*
 * Turns one single-number cell of the betting table into a clickable bet spot, whose number is
 * parsed from the GameObject's name. A left press runs PressedIncrementCoins, which adds the
 * selected coin to that number's entry in GameModel.mBetAmountSingleNum, shows the Coin chip,
 * raises OnSingleNumPress so Score charges the balance, and reports the stake to the server. A
 * right click over the cell refunds the whole stake through RightClickRemove, and hovering raises
 * OnSingleNumHover for the message panel. While enabled, the cell listens to GamePlay,
 * ButtonFunctionality and FunRouletteGameScript events to redraw or hide its chip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NumberSelection : MonoBehaviour
{
    public GameObject SoundHandler, Coin;

    Ray ray;
    RaycastHit hit;
    /// <summary>
    /// Handlers receive the stake just added, the numbers it covers and a payout multiplier. This
    /// class always sends a list holding its own number and a multiplier of 36.
    /// </summary>
    public delegate void SingleNumPressAction(int amount, List<int> Numbers, int X_number);
    public static event SingleNumPressAction OnSingleNumPress;

    /// <summary>
    /// Carries a cell-type key: this class sends SingleNumber on hover and None on exit.
    /// </summary>
    public delegate void SingleNumHoverAction(string SelectedCell);
    public static event SingleNumHoverAction OnSingleNumHover;

    /// <summary>
    /// This runs on every cell each frame. A placed chip keeps the cell lit white, and the Endhover
    /// check comes second, so it wins and makes the cell fully transparent.
    /// </summary>
    void Update()
    {
        if (Coin.activeInHierarchy)
        {
            transform.GetComponent<Image>().color = Color.white;
        }
        //Hover For End
        if (FunRouletteGameScript.fun.Endhover)
        {
            transform.GetComponent<Image>().color = Color.white * 0;
        }
        // Every cell casts the same ray from the main camera, but only the cell whose own collider
        // is hit reacts to a right click, and only while its chip is showing.
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(1))
            {
                if (hit.collider.gameObject == gameObject)
                {
                    if (Coin.activeInHierarchy)
                    {
                        hit.collider.gameObject.GetComponent<NumberSelection>().RightClickRemove();
                    }
                }
            }
        }
    }
    /// <summary>
    /// The refund is read back from the chip label, which PressedIncrementCoins keeps equal to the
    /// stored stake. For example, a label of 50 with a balance of 100 leaves the balance at 150 and
    /// the total bet 50 lower.
    /// </summary>
    public void RightClickRemove()
    {
        transform.GetComponent<Image>().color = Color.white * 0;
        int amount = int.Parse(Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text);
        GameModel.mTotalCoin += amount;
        GameModel.mTotalBetCoin -= amount;
        Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = 0.ToString();
        // Both per-number entries are cleared outright, whatever they held before.
        GameModel.mBetAmountSingleNum[int.Parse(gameObject.name)] = 0;
        GameModel.TotalSingleNumberWinnigAmt[int.Parse(gameObject.name)] = 0;
        Score.instance.UpdatePlayerData();
        // The cell appears at most once in the shared selection list, because
        // PressedIncrementCoins adds it only when it is absent.
        List<GameObject> tempholdnumberlist = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
        if (tempholdnumberlist.Count > 0)
        {
            ButtonFunctionality.button.SelectedBetCoin.Remove(this.gameObject);
        }
        // The server is told the amount just refunded.
        ServerConnection.server.RemoveCoinsRealTime(ServerConnection.server.COMMAND_SINGLE_NUMBER, int.Parse(gameObject.name), amount);
        if (Coin != null)
        {
            Coin.SetActive(false);
        }
        SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
    }

    void OnEnable()
    {
        // Each enable resets the cell to transparent with no chip. The handlers added here are
        // removed in OnDisable, so a disabled cell ignores reload, take and lose events.
        transform.GetComponent<Image>().color = Color.white * 0;
        if (Coin != null)
        {
            Coin.SetActive(false);
        }
        SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
        GamePlay.OnloadPlayerRebetData += UpdatePlayerRebetData;
        GamePlay.OnloadPlayerData+=UpdatePlayerData;
        ButtonFunctionality.OnTakeButtonHideData += HideSingleNumberCoin;
        FunRouletteGameScript.OnLooseGameButtonHideData += HideSingleNumberCoin;
    }
  
    void OnDisable()
    {
        GamePlay.OnloadPlayerRebetData -= UpdatePlayerRebetData;
        GamePlay.OnloadPlayerData -= UpdatePlayerData;
        ButtonFunctionality.OnTakeButtonHideData -= HideSingleNumberCoin;

        FunRouletteGameScript.OnLooseGameButtonHideData -= HideSingleNumberCoin;
    }

    void Start()
    {

    }

    private void OnMouseEnter()
    {
    }
    private void OnMouseOver()
    {
        // Unity calls this every frame the pointer stays on the collider, so the highlight and
        // hover event repeat while neither the take state nor the take animation is active.
        if (!GameModel.IsTakeButtonEnable && !ButtonFunctionality.button.IsPlayingTakeAnnim)
        {
            ChangeColor();
            HoverCellInfo();
        }
    }
    private void OnMouseExit()
    {
        if (!GameModel.IsTakeButtonEnable && !ButtonFunctionality.button.IsPlayingTakeAnnim)
        {
            // Stopping the increment here means leaving the cell mid-press adds nothing more. The
            // highlight is cleared only when no chip is placed, and None lets listeners reset
            // their text.
            StopCoroutine("PressedIncrementCoins");
            if (!Coin.activeInHierarchy)
            {
                transform.GetComponent<Image>().color = Color.white * 0;
            }
            if (OnSingleNumHover != null)
            {
                OnSingleNumHover("None");
            }

        }

    }
    private void OnMouseDown()
    {
        if (!GameModel.IsTakeButtonEnable && !ButtonFunctionality.button.IsPlayingTakeAnnim)
        {
            // Leftover data from the previous round is cleared before the first bet of a new round
            // is placed.
            if (FunRouletteGameScript.fun.ClearOldData)
            {
                FunRouletteGameScript.fun.ClearGamePlay();
                Debug.Log("Enable Bet Button In number");
            }
            if (FunRouletteGameScript.fun.ClearDoubleData)
            {
                // The flag is reset before the selection list is cleared, so the list is cleared
                // once per setting of the flag.
                FunRouletteGameScript.fun.ClearDoubleData = false;
                ButtonFunctionality.button.SelectedBetCoin.Clear();
            }
            // The coroutine is started by name so that OnMouseUp and OnMouseExit can stop it with
            // the same string.
            StartCoroutine("PressedIncrementCoins");
        }
    }
    private void OnMouseUp()
    {
        if (!GameModel.IsTakeButtonEnable && !ButtonFunctionality.button.IsPlayingTakeAnnim)
        {
            StopCoroutine("PressedIncrementCoins");

        }
    }


    private void OnGUI()
    {
    }

    /// <summary>
    /// Makes one increment per call: the coroutine yields once and ends, so holding the button adds
    /// nothing more. Example: a stake of 20 on number 7, a selected coin of 10 and a balance of 100
    /// give a new stake of 30. Score then lowers the balance to 90, raises the total bet by 10 and
    /// adds 360 to number 7's winning entry, and the chip reads 30.
    /// </summary>
    public IEnumerator PressedIncrementCoins()
    {
        
        // A balance of zero or less, or a selected coin larger than the balance, shows the
        // low-balance popup. Failing either ButtonFunctionality check changes nothing and shows
        // nothing.
        if (GameModel.mTotalCoin > 0)
        {
            if (Coin != null)
            {
                string name = gameObject.name;
                int Number = int.Parse(name);
                int currentAmmount = GameModel.mBetAmountSingleNum[Number] + GameModel.mSelectedCoin;

                if (GameModel.mSelectedCoin <= GameModel.mTotalCoin)
                {
                    Debug.Log("Testing!!!!!!!!!!!!" + GameModel.mTotalBetCoin + "  " + (GameModel.mTotalBetCoin + GameModel.mSelectedCoin));
                    if (ButtonFunctionality.button.CheckTotalAmount())
                    {
                        Debug.Log("Testing!!!!!!!!!!!!" + currentAmmount + "  " + (currentAmmount + GameModel.mSelectedCoin));
                        if (ButtonFunctionality.button.CheckMaxAmountInSide(currentAmmount))
                        {
                            // The sound handler is looked up again if it is missing, and the sound
                            // is skipped when no tagged object exists.
                            if (SoundHandler == null)
                            {
                                SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
                            }
                            if (SoundHandler != null)
                                SoundHandler.GetComponent<SoundManager>().PlaySound("BetSound");
                            if (!ButtonFunctionality.button.IsBetButtonIntractable)
                            {
                                Debug.Log("Enable Bet Button In number 2");
                                ButtonFunctionality.button.EnableBetButton(true);
                            }
                            if (FunRouletteGameScript.fun.IsNumberHeighlighting)
                            {
                                FunRouletteGameScript.fun.StopHeighlight();
                            }
                            if (!ButtonFunctionality.button.CanLockBet)
                            {
                                ButtonFunctionality.button.CanLockBet = true;
                            }
                            Coin.SetActive(true);
                            GameModel.mBetAmountSingleNum[Number] = currentAmmount;

                            // The server update sits inside this check, so the stake is reported
                            // only while some handler is attached to the press event.
                            if (OnSingleNumPress != null)
                            {
                                List<int> list = new List<int>();
                                list.Add(Number);
                                OnSingleNumPress(GameModel.mSelectedCoin, list, 36);
                                ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_SINGLE_NUMBER, Number, GameModel.mSelectedCoin);
                            }

                            // Adding the cell only when absent keeps repeated presses from
                            // duplicating it in the shared list.
                            List<GameObject> tempholdnumberlist = ButtonFunctionality.button.SelectedBetCoin.FindAll(item => item == gameObject);
                            if (tempholdnumberlist.Count == 0)
                            {
                                ButtonFunctionality.button.SelectedBetCoin.Add(this.gameObject);
                            }
                            if (Coin.activeSelf)
                            {
                                Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountSingleNum[Number].ToString();
                            }
                        }
                    }
                }
                else
                {
                    StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
                }
            }
            yield return null;
        }
        else
        {
            StartCoroutine(FunRouletteGameScript.fun.BetPopupWait("Your Balance Is Low"));
        }
    }
    void UpdatePlayerData()
    {
        // Redraws the chip from the stored stake after player data loads: the chip is shown with
        // the amount when the stake is above zero and hidden otherwise.
        if (Coin != null)
        {
            if (GameModel.mBetAmountSingleNum[int.Parse(gameObject.name)] > 0)
            {
                string name = gameObject.name;
                int Number = int.Parse(name);
                Coin.SetActive(true);
                if (Coin.activeSelf)
                {
                    Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountSingleNum[int.Parse(gameObject.name)].ToString();
                }
            }
            else
            {
                Coin.SetActive(false);
                if (Coin.activeSelf)
                {
                    Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountSingleNum[int.Parse(gameObject.name)].ToString();
                }
            }
        }
    }

    /// <summary>
    /// Repeats a stored bet on the server with the stored stake.
    /// </summary>
    void UpdatePlayerRebetData()
    {
        // Unlike a press, this sends the whole stored stake rather than one coin and raises no
        // press event, so Score does not charge the balance again here.
        if (Coin != null)
        {
            if (GameModel.mBetAmountSingleNum[int.Parse(gameObject.name)] > 0)
            {
                string name = gameObject.name;
                int Number = int.Parse(name);
                if (OnSingleNumPress != null)
                {
                    List<int> list = new List<int>();
                    list.Add(Number);
                    ServerConnection.server.UpdateCoinsRealTime(ServerConnection.server.COMMAND_SINGLE_NUMBER, Number, GameModel.mBetAmountSingleNum[Number]);
                }
                Coin.SetActive(true);
                if (Coin.activeSelf)
                {
                    Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountSingleNum[int.Parse(gameObject.name)].ToString();
                }
            }
            else
            {
                Coin.SetActive(false);
                if (Coin.activeSelf)
                {
                    Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = GameModel.mBetAmountSingleNum[int.Parse(gameObject.name)].ToString();
                }
            }
        }
    }

    void HideSingleNumberCoin()
    {
        // Only the chip is hidden; the stored stakes in GameModel are left unchanged.
        if (Coin != null)
        {
            Coin.SetActive(false);
            if (Coin.activeSelf)
            {
                Coin.transform.GetChild(0).GetComponent<Coin>().CoinText.text = 0.ToString();
            }
        }
    }


    void HoverCellInfo()
    {
        if (OnSingleNumHover != null)
        {
            OnSingleNumHover("SingleNumber");
        }
    }

    void ChangeColor()
    {
        transform.GetComponent<Image>().color = Color.white;
    }
}
