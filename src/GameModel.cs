/*
 * Keeps the game's shared state in static fields: storage keys, coin and bet totals, an amount
 * array for each bet type, the zone and game selection, and a bonus countdown. OnEnable keeps the
 * instance across scene loads and publishes it as mGameModel. The instance's FixedUpdate is what
 * advances the bonus timer. Textures are saved to PlayerPrefs as Base64-encoded PNG strings and
 * read back by the matching method.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class GameModel : MonoBehaviour {

	// Value For Logined User
	public static string KEY_LoggedIn = "KEY_LoggedIn";
	public static string KEY_userid = "userid";
	public static string KEY_name = "name";
	public static string KEY_password = "password";
	public static string KEY_profile_pic_url_Saved = "profile_pic_url";
	public static string KEY_userType_Saved = "usertype";
	//FaceBook
	public static string KEY_userType = "userType";
	public static string KEY_userName = "userName";
    public static string KEY_IP= "_IP";
    public static string Creater_ID = "createrId";
    public static string KEY_deviceType = "deviceType";
	public static string KEY_deviceMACAddress = "deviceMACAddress";
	public static string KEY_facebookID = "facebookID";
	public static string KEY_profilePicURL = "profilePicURL";
	public static string KEY_email = "email";
	public static string KEY_DOB = "_DOB";
	public static string KEY_phoneNumber = "phoneNumber";
	public static string KEY_address = "address";

	public static bool IsDevelopemtbuild = false;

    public static float AppVersion = 1.0f;
    public static string ServerIP;
    public static int ServerPort = 9933;
    
    
    public static long mTotalCoin = 5000;
    public static int mWinnigAmount = 0;
    public static int mMaxPricePerCell = 9999;
    public static int mTotalBetCoin = 0;
    public static int mSelectedCoin = 2;

    public static int[] mBetAmountSingleNum = new int[37];
    public static int[] mBetAmountColumn = new int[12];
    public static int[] mBetAmountQuard = new int[22];
    public static int[] mBetAmountPair = new int[60];
    public static int[] mBetAmountThreeBunch = new int[2];
    public static int[] mBetAmountSix = new int[11];
    public static int[] mBetAmountEvenOdd = new int[2];
    public static int[] mBetAmount12Bunch = new int[3];
    public static int[] mBetAmountRed_Black = new int[2];
    public static int[] mBetAmount18Group = new int[2];
    public static int[] mBetAmountRowBunch = new int[3];
    public static int[] mBetAmoutForCoinPlace = new int[156];

    public static int[] TotalSingleNumberWinnigAmt = new int[37];
    public static int[] LastTenNumbers = new int[10];
    public static long GameBalance;
    public static bool CanClearLastBet = false;
    public static bool IsTakeButtonEnable = false;
    public static bool IsReLoginToFacebook = false;
    public static bool IsReLoginToGuest = false;
    public static string LogOutReason= string.Empty;
    public static string InactiveMsg= string.Empty;
    public static bool GameCommingFromLogin = true;
        
    public static Dictionary<string, int> GameList = new Dictionary<string, int>();

    public static string[] LastWinningNumbrs;
    public static int[] winningAmt;


    public static int[] CrownAndAnchorBet = new int[6];
    public static bool SlotRunning = false;
    

    // Game - 3 (Slot Game AndarBahar)
    public static string WinningNumber = "123";

    //Game - 4 (Magical)
    public static int[] MagicalCompassBet = new int[10]; 
    
    public static GameModel mGameModel = null;

    
    /// <summary>
    /// Zeroes every compass bet slot in place, keeping the same array, so references held elsewhere
    /// stay valid.
    /// </summary>
    public static void ResetMagicalVar() {
        for (int i = 0; i < MagicalCompassBet.Length; i++) {
            MagicalCompassBet[i] = 0;
        }
    }

    /// <summary>
    /// Clears the selected game and the take button, and sets CanClearLastBet to true.
    /// </summary>
    public static void ResetAllValue() {
        IsTakeButtonEnable = false;
        CanClearLastBet = true;
        mSelectedGame = SelectedGame.None;
    }
    
    
    public static SelectedGame mSelectedGame = SelectedGame.None;
    
    public static CurrentZone mCurrentZone = CurrentZone.LoginLobbyZone;

    private void OnEnable() {
        // Each enabled instance overwrites mGameModel, so the last one enabled wins.
        DontDestroyOnLoad(gameObject);
        mGameModel = this;        
    }
    // Use this for initialization
    void Start () {  }
    /// <summary>
    /// Any exception during encoding or saving is swallowed, so a failed save just returns without
    /// notice.
    /// </summary>
    public static void WriteTextureToPlayerPrefs(string key, Texture2D tex) {
        try {
            if (tex == null) {
                return;
            }
            
            var bytes = tex.EncodeToPNG();
            if (bytes == null) {
                return;
            }
            string byteString = Convert.ToBase64String(bytes);

            PlayerPrefs.SetString(key, byteString);
            PlayerPrefs.Save();
        }
        catch {
        }
    }
    /// <summary>
    /// Returns null when the key is missing or empty, or when the bytes are not an image; a string
    /// that is not valid Base64 makes FromBase64String throw.
    /// </summary>
    public static Texture2D ReadTextureFromPlayerPrefs(string key) {
        string myBytes = PlayerPrefs.GetString(key, null);
        if (!string.IsNullOrEmpty(myBytes)) {
            Byte[] bytes = Convert.FromBase64String(myBytes);
            // The 200 by 200 size is only a starting size, because LoadImage resizes the texture
            // to match the decoded image.
            Texture2D texnew = new Texture2D(200, 200);
            if (texnew.LoadImage(bytes)) {
                return texnew;
            }
        }
        return null;
    }

    public delegate void BonusTimerCompleted();
    public static event BonusTimerCompleted BonusTimerFinished;

    public static string BonusFormattedTime = "00:00:00";
    public static double BonusTimeFromServer = 0.0;
    private static double ElapsedTimeMilliSecondsForBonus = 0.0;
    private static bool IsStartBonusTimer = false;

    /// <summary>
    /// The timer fields are static, but they only advance while this instance runs FixedUpdate at
    /// the fixed step rate.
    /// </summary>
    private void FixedUpdate() {
        if (IsStartBonusTimer) {
            // The elapsed value counts down from zero in milliseconds, so the difference below
            // grows by one fixed step each call, for example 20 ms at a 0.02 s step.
            ElapsedTimeMilliSecondsForBonus = ElapsedTimeMilliSecondsForBonus - (Time.fixedDeltaTime * 1000);
            double diffTimeInMilliSeconds = BonusTimeFromServer - ElapsedTimeMilliSecondsForBonus;
            BonusFormattedTime = GetFormattedTimeForBonus(diffTimeInMilliSeconds);
            // This comparison stops the timer once the difference is under one second in either
            // direction, because all three parts then truncate to zero.
            if (BonusFormattedTime == "00:00:00") {
                StopBonusTimer();
            }
        }
    }

    /// <summary>
    /// Splits a millisecond count into hours, minutes and seconds, truncating each part toward zero
    /// and flipping its sign. For example, -3723000 ms gives -3723 s; seconds are -3723 % 60 = -3,
    /// shown as 03; minutes are -62.05 % 60 = -2.05, shown as 02; hours are -1.03, shown as 01; the
    /// result is 01:02:03.
    /// </summary>
    private string GetFormattedTimeForBonus(double BonusTimerValueInMilliSeconds) {
        double dblTimerValue = BonusTimerValueInMilliSeconds / 1000;
        double dbl_remainder_sec = dblTimerValue % 60;
        double dbl_div_min = dblTimerValue / 60;
        double dbl_remainder_min = dbl_div_min % 60;
        double dbl_div_hrs = dbl_div_min / 60;
        return ((int)dbl_div_hrs * -1).ToString("00") + ":" + ((int)dbl_remainder_min * -1).ToString("00") + ":" + ((int)dbl_remainder_sec * -1).ToString("00");
    }

    /// <summary>
    /// Restarts from zero elapsed time; BonusTimeFromServer is read on every step, so it stays the
    /// reference point for the whole run.
    /// </summary>
    public static void StartBonusTimer() {
        ElapsedTimeMilliSecondsForBonus = 0.0;
        BonusFormattedTime = "00:00:00";
        IsStartBonusTimer = true;
    }
    /// <summary>
    /// FixedUpdate also calls this when the display reaches zero, which leaves the display at
    /// 00:00:00 and the elapsed time at zero.
    /// </summary>
    public static void StopBonusTimer() {
        ElapsedTimeMilliSecondsForBonus = 0.0;
        BonusFormattedTime = "00:00:00";
        IsStartBonusTimer = false;
    }
}
