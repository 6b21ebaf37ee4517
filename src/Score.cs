using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows balance, total bet, winnings and user name, and applies stakes from cell presses.
/// </summary>
public class Score : MonoBehaviour
{
    public static Score instance;

    public Text ScoreText;
    public Text BetText;
    public Text WinningAmt;
    public Text Hand_id;
    int[] temp2 = new int[37];

    void Start()
    {
        instance = this;
        ScoreText.text = GameModel.mTotalCoin.ToString();
        BetText.text = GameModel.mTotalBetCoin.ToString();
        WinningAmt.text = GameModel.mWinnigAmount.ToString();
        Hand_id.text = LoginServerConnection.user_name;
    }

    void OnEnable()
    {
        // Looks up the text fields by tag; a missing tag throws here.
        ScoreText = GameObject.FindGameObjectWithTag("ScoreText").GetComponent<Text>();
        BetText = GameObject.FindGameObjectWithTag("BetText").GetComponent<Text>();
        WinningAmt = GameObject.FindGameObjectWithTag("WinningAmtText").GetComponent<Text>();
        Hand_id = GameObject.FindGameObjectWithTag("HandID").GetComponent<Text>();
        NumberSelection.OnSingleNumPress += UpdateScore;
        GroupRefrence.OnGroupNumPress += UpdateScore;
        GamePlay.OnloadPlayerData+=UpdatePlayerData;
        
    }
    void OnDisable()
    {
        NumberSelection.OnSingleNumPress -= UpdateScore;
        GroupRefrence.OnGroupNumPress -= UpdateScore;
        GamePlay.OnloadPlayerData-=UpdatePlayerData;
    }
  
    void UpdateScore(int aAmount, List<int> Numbers, int X_Number)
    {
        Debug.Log("UpdateScore!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        // Debits the balance and credits the total bet by the chip value; an amount of 10 moves 10
        // each way.
        GameModel.mTotalCoin -= aAmount;
        GameModel.mTotalBetCoin += aAmount;
        ScoreText.text = GameModel.mTotalCoin.ToString();

        BetText.text = GameModel.mTotalBetCoin.ToString();
        int[] temp = new int[37];
        for (int X = 0; X < Numbers.Count; X++)
        {
            // Adds the stake times the payout factor to each covered number; a 10 chip at factor
            // 36 adds 360.
            GameModel.TotalSingleNumberWinnigAmt[Numbers[X]] = ((aAmount * X_Number) + GameModel.TotalSingleNumberWinnigAmt[Numbers[X]]);
        }
    }
    /// <summary>
    /// Rebuilds per-number winnings from straight, column and quad stakes, moving to the next
    /// column or quad slot after every third number.
    /// </summary>
    void CalculateWinningAmount()
    {
        int[] temp = new int[37];
        int[] temp1 = new int[37];

        for (int i = 0; i < GameModel.mBetAmountSingleNum.Length; i++)
        {
            temp[i] = GameModel.mBetAmountSingleNum[i] * 36;
        }
        int w = 0;
        for (int i = 1; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
        {
            temp2[i] = GameModel.mBetAmountColumn[w] * 12;
            if (i % 3 == 0)
            {
                w++;
            }
        }
        int j = 0;
        for (int i = 1; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
        {
            Debug.Log("i " + i + " j " + j);
            temp1[i] = GameModel.mBetAmountQuard[j] * 9;
            if (i % 3 == 0)
            {
                j++;
            }
        }
        for (int i = 0; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
        {
            GameModel.TotalSingleNumberWinnigAmt[i] = temp[i] + temp2[i] + temp1[i];
        }
    }
    public void UpdatePlayerData()
    {
        ScoreText.text = GameModel.mTotalCoin.ToString();
        BetText.text = GameModel.mTotalBetCoin.ToString();
        WinningAmt.text = GameModel.mWinnigAmount.ToString();
    }

}
