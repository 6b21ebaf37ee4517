/*
 * Holds the balance, bet and winnings labels, and changes the shared coin totals when a bet is
 * placed. UpdateScore runs on press events from single-number and group cells: it moves the stake
 * from GameModel.mTotalCoin to mTotalBetCoin and adds the potential payout to each covered
 * number's entry. UpdatePlayerData only redraws the labels after GamePlay loads data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public static Score instance;

    public Text ScoreText;
    public Text BetText;
    public Text WinningAmt;
    public Text Hand_id;
    int[] columnWinningAmt = new int[37];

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
        // OnEnable runs before Start, so the tagged labels are found before Start first writes to
        // them.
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
  
    /// <summary>
    /// Example: a 10-coin press with multiplier 18 over numbers 5 and 8 lowers the balance by 10,
    /// raises the bet by 10, and adds 180 to the entries of both 5 and 8.
    /// </summary>
    void UpdateScore(int aAmount, List<int> Numbers, int X_Number)
    {
        Debug.Log("UpdateScore!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        GameModel.mTotalCoin -= aAmount;
        GameModel.mTotalBetCoin += aAmount;
        ScoreText.text = GameModel.mTotalCoin.ToString();

        BetText.text = GameModel.mTotalBetCoin.ToString();
        for (int X = 0; X < Numbers.Count; X++)
        {
            GameModel.TotalSingleNumberWinnigAmt[Numbers[X]] = ((aAmount * X_Number) + GameModel.TotalSingleNumberWinnigAmt[Numbers[X]]);
        }
    }
    /// <summary>
    /// Rebuilds every number's winning entry from the stored stakes. Each entry is the single stake
    /// times 36, plus the mBetAmountColumn stake times 12 and the mBetAmountQuard stake times 9.
    /// Number i uses index (i - 1) / 3 for the last two, so 1 to 3 share index 0 and 34 to 36 use
    /// index 11. Index 0 gets only its single stake, because the loops start at 1.
    /// </summary>
    void CalculateWinningAmount()
    {
        int[] singleWinningAmt = new int[37];
        int[] quadWinningAmt = new int[37];

        for (int i = 0; i < GameModel.mBetAmountSingleNum.Length; i++)
        {
            singleWinningAmt[i] = GameModel.mBetAmountSingleNum[i] * 36;
        }
        int w = 0;
        for (int i = 1; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
        {
            columnWinningAmt[i] = GameModel.mBetAmountColumn[w] * 12;
            if (i % 3 == 0)
            {
                w++;
            }
        }
        int j = 0;
        for (int i = 1; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
        {
            Debug.Log("i " + i + " j " + j);
            quadWinningAmt[i] = GameModel.mBetAmountQuard[j] * 9;
            if (i % 3 == 0)
            {
                j++;
            }
        }
        for (int i = 0; i < GameModel.TotalSingleNumberWinnigAmt.Length; i++)
        {
            GameModel.TotalSingleNumberWinnigAmt[i] = singleWinningAmt[i] + columnWinningAmt[i] + quadWinningAmt[i];
        }
    }
    public void UpdatePlayerData()
    {
        // Only the three labels are redrawn; Hand_id is written once, in Start.
        ScoreText.text = GameModel.mTotalCoin.ToString();
        BetText.text = GameModel.mTotalBetCoin.ToString();
        WinningAmt.text = GameModel.mWinnigAmount.ToString();
    }

}
