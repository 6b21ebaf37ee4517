/*
 * Shows the coin total and the winning amount in two assigned Text fields. A static instance set
 * in OnEnable gives other scripts access, and Start fills both from GameModel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateScore_Winning_Bet_Amt : MonoBehaviour 
{
    public Text Score;
    public Text WiningAmt;


    public static UpdateScore_Winning_Bet_Amt mUpdateScore_Winning_Bet_Amt;

    void OnEnable()
    {
        mUpdateScore_Winning_Bet_Amt = this;
    }
    // Use this for initialization
    void Start () 
	{
        
        UpdateScore((int)GameModel.mTotalCoin);
        UpdateWinningAmt(GameModel.mWinnigAmount);
       
    }

    public void UpdateScore(int Amt) 
	{
        Score.text = Amt + "";
    }
    public void UpdateWinningAmt(int Amt)
    {
        WiningAmt.text = "" + Amt;
    }
}
