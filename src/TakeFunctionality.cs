/*
 * Moves won coins into the player's total with a counting animation and controls the take button.
 * InitiazeTakeBtn makes the button usable only when there is a win. ClickTakeButton then disables
 * it, plays a sound and starts a coroutine that shifts a step from the winning amount to the
 * current amount each tick and updates the display. Crown and Anchor uses tagged Text objects and
 * reports the credit to the server, while other games update through the
 * UpdateScore_Winning_Bet_Amt singleton. When the winnings reach zero the server time is
 * requested.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class TakeFunctionality : MonoBehaviour
{
    /// <summary>
    /// Balance shown during counting; it grows by each step taken from WinningAmt.
    /// </summary>
    private int CurrentAmt;
    /// <summary>
    /// These three labels are looked up by tag only for Crown and Anchor and are only used in that
    /// game's branches.
    /// </summary>
    private Text ScoreText;
    private Text BetText;
    private Text WinningAmtText;
    public  Sprite PrssedBtnImage;
    public Sprite NonPressedImage;
    /// <summary>
    /// Amount still to count; the initial 5000 is replaced by the value passed in before counting
    /// starts.
    /// </summary>
    private int WinningAmt = 5000;
    /// <summary>
    /// Amount moved per tick. It is kept between ticks, so a tick where no range below matches
    /// reuses the previous value.
    /// </summary>
    private int AmtCopySpeed = 1;
    public  static TakeFunctionality mTakeFunctionality = null;
    public GameObject SoundHandler;

    private void Awake()
    {
        mTakeFunctionality = this;
    }
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Stores the amounts, and for Crown and Anchor also fills the score, winning and bet labels.
    /// The take button stays visible either way and is usable only when winningAmt is above 0.
    /// </summary>
    public void InitiazeTakeBtn(int winningAmt, int currentAmt)
    {
        Debug.Log("TakeFunctionality start");
        WinningAmt = winningAmt;
        CurrentAmt = currentAmt;
        if (GameModel.mSelectedGame == SelectedGame.CrownAndAnchor)
        {
            ScoreText = GameObject.FindGameObjectWithTag("ScoreText").GetComponent<Text>();
            BetText = GameObject.FindGameObjectWithTag("BetText").GetComponent<Text>();
            WinningAmtText = GameObject.FindGameObjectWithTag("WinningAmtText").GetComponent<Text>();
            ////formating for amt
            ScoreText.text = AmtFormat(currentAmt.ToString());
            WinningAmtText.text = AmtFormat(winningAmt.ToString());
            BetText.text = GameModel.mTotalBetCoin.ToString();
        }

        if (WinningAmt > 0)
        {
            TakeButtonState(this.gameObject.GetComponent<Button>(), true, true);
        }
        else
        {
            TakeButtonState(this.gameObject.GetComponent<Button>(), false, true);
        }
    }
    /// <summary>
    /// Does nothing unless the button exists and is interactable. Because it is disabled before
    /// counting starts, a second click during counting is ignored.
    /// </summary>
    public void ClickTakeButton(int winningAmt, int currentAmt, string sessionId, int gameTypeId)
    {
        if (this.gameObject.GetComponent<Button>() != null)
        {
            try
            {
                if (this.gameObject.GetComponent<Button>().interactable)
                {

                    // A rebet button that is visible but disabled is switched back to usable.
                    if (!BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.interactable && BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.IsActive())
                    {
                        BetRebetFunctionality.mBetRebetFunctionality.BetAndReButtonState(BetRebetFunctionality.mBetRebetFunctionality.ReBetButton, true, true);
                    }
                    SoundHandler.GetComponent<SoundManager>().PlayTakeSound();
                    WinningAmt = winningAmt;
                    CurrentAmt = currentAmt;
                    TakeButtonState(this.gameObject.GetComponent<Button>(), false, true);
                    // Started by name so IncrementTotalScore can stop itself with StopCoroutine
                    // under the same name.
                    StartCoroutine("IncrementTotalScore");
                    if (GameModel.mSelectedGame == SelectedGame.CrownAndAnchor)
                    {

                        // Crown and Anchor also stops the result highlight and disables quit until
                        // counting ends. It then sends the credit and session updates to the
                        // server.
                        if (CrownAndAnchorGamePlay.mCrownAndAnchorGamePlay.IsHeighlightStart)
                        {
                            CrownAndAnchorGamePlay.mCrownAndAnchorGamePlay.StopWinningNumHeighLight();
                        }
                        QuitFunctionality.mQuitFunctionality.QuitButtonState(false);
                        ServerConnection.server.UpdateUserCreditsrequest(winningAmt, sessionId, gameTypeId);
                        ServerConnection.server.UpdateSessionId(1);
                    }
                    else
                    {
                    }

                }
            }
            catch (Exception)
            {
                Debug.Log("Exception In take Functionality");
            }

        }
        else
        {
            Debug.Log("Take button is not available");
        }
    }
    /// <summary>
    /// pressAble true gives purple text, the normal sprite and the "Win" message; false gives
    /// yellow text and the pressed sprite. Interactable and visibility follow the arguments in both
    /// cases.
    /// </summary>
    void TakeButtonState(Button myButton, bool pressAble, bool buttonVisible)
    {
        if (pressAble)
        {
            Color TempColor;
            ColorUtility.TryParseHtmlString("#59238c", out TempColor);
            myButton.transform.GetChild(0).gameObject.GetComponent<Text>().color = TempColor;
            myButton.image.sprite = NonPressedImage;
            myButton.interactable = pressAble;
            myButton.gameObject.SetActive(buttonVisible);
            RewardMessage.MessageInGamePlay.CrownAndAnchorMessage("Win", "GamePlay");
        }
        else
        {
            Color TempColor;
            ColorUtility.TryParseHtmlString("#fffc00", out TempColor);
            myButton.transform.GetChild(0).gameObject.GetComponent<Text>().color = TempColor;
            myButton.image.sprite = PrssedBtnImage;
            myButton.interactable = pressAble;
            myButton.gameObject.SetActive(buttonVisible);
        }
    }
    public bool TakeButtonIntractable
    {
        get { return this.gameObject.GetComponent<Button>().interactable; }
    }
    /// <summary>
    /// Step size by remaining amount: under 100 moves 10, under 200 moves 20, under 500 50, under
    /// 1000 100, under 2000 500, above 2000 1000. Exactly 2000 keeps the previous step, and a step
    /// larger than what remains drops to 1. E.g. 105 goes to 85 with a step of 20, then by 10 down
    /// to 5, then by 1 to 0, while CurrentAmt rises by the same 105.
    /// </summary>
    IEnumerator IncrementTotalScore()
    {
        while (true)
        {

            if (WinningAmt < 100)
            {
                AmtCopySpeed = 10;
            }
            else if (WinningAmt < 200)
            {
                AmtCopySpeed = 20;
            }
            else if (WinningAmt < 500)
            {
                AmtCopySpeed = 50;
            }
            else if (WinningAmt < 1000)
            {
                AmtCopySpeed = 100;
            }
            else if (WinningAmt < 2000)
            {
                AmtCopySpeed = 500;
            }
            else if (WinningAmt > 2000)
            {
                AmtCopySpeed = 1000;
            }
            if (WinningAmt - AmtCopySpeed < 0)
            {
                AmtCopySpeed = 1;
            }
            WinningAmt = WinningAmt - AmtCopySpeed;
            CurrentAmt = CurrentAmt + AmtCopySpeed;
            if (GameModel.mSelectedGame == SelectedGame.CrownAndAnchor)
            {
                ScoreText.text = AmtFormat(CurrentAmt.ToString());
                WinningAmtText.text = AmtFormat(WinningAmt.ToString());
            }
            else
            {
                UpdateScore_Winning_Bet_Amt.mUpdateScore_Winning_Bet_Amt.UpdateWinningAmt(WinningAmt);
                UpdateScore_Winning_Bet_Amt.mUpdateScore_Winning_Bet_Amt.UpdateScore(CurrentAmt);
            }
            // When nothing remains the coroutine stops itself, the message returns to "Demo" and
            // the server time is requested. Crown and Anchor also zeroes the bet label and
            // re-enables quit.
            if (WinningAmt < 1)
            {
                // do other actions
                if (GameModel.mSelectedGame == SelectedGame.CrownAndAnchor)
                {
                    BetText.text = "0";
                    StopCoroutine("IncrementTotalScore");
                    QuitFunctionality.mQuitFunctionality.QuitButtonState(true);
                    RewardMessage.MessageInGamePlay.CrownAndAnchorMessage("Demo", "GamePlay");
                    Debug.Log("ServerTimer!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                    ServerConnection.server.GetTime();

                }
                else
                {
                    StopCoroutine("IncrementTotalScore");
                    RewardMessage.MessageInGamePlay.CrownAndAnchorMessage("Demo", "GamePlay");
                    Debug.Log("ServerTimer!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                    ServerConnection.server.GetTime();
                }
            }
            // WaitForSeconds resumes no sooner than the next frame, so this moves about one step
            // per frame.
            yield return new WaitForSeconds(0.001f);
        }
    }
    /// <summary>
    /// Returns the amount text unchanged.
    /// </summary>
    string AmtFormat(string amt)
    {
        return amt;
    }
}
