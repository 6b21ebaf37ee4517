/*
 * Keeps the status line of the game screen up to date from string keys. Awake publishes the
 * instance through MessageInGamePlay and picks the label by game: the child at index 1 for
 * roulette and the child at index 0 otherwise. While enabled, it listens to hover events from
 * single-number cells and group cells. Other code calls Gameplaymessage for roulette round status
 * and CrownAndAnchorMessage or MagicalCompassMessage for the other games. Keys that match no case
 * leave the text unchanged, and every method catches and logs its own exceptions.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardMessage : MonoBehaviour
{
    public Text Message;
    public Text CrownGameplayMessage;
    /// <summary>
    /// Set in Awake; callers use this static to reach the active instance.
    /// </summary>
    public static RewardMessage MessageInGamePlay;
    void Awake()
    {
        MessageInGamePlay = this;
        // Child order matters: index 1 must carry a Text in roulette and index 0 in the other
        // games. Otherwise the lookup throws, and only a log line is left.
        try
        {
            if (GameModel.mSelectedGame == SelectedGame.roulette)
            {
                Message = transform.GetChild(1).GetComponent<Text>();
                // This default text is the same string that the None hover key restores.
                Message.text = "Entertainment Only ! ";
            }
            else
            {
                CrownGameplayMessage = transform.GetChild(0).GetComponent<Text>();
                CrownGameplayMessage.text = "Entertainment Only ! ";
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("Exception in GamePLay Msgs");
        }
    }

    void OnEnable()
    {
        // The one-argument handler matches the single-number event and the two-argument overload
        // matches the group event, so the compiler picks each overload from that event's delegate
        // type.
        NumberSelection.OnSingleNumHover += DisplayMessage;
        GroupRefrence.OnGroupNumHover += DisplayMessage;
    }
    void OnDisable()
    {
        NumberSelection.OnSingleNumHover -= DisplayMessage;
        GroupRefrence.OnGroupNumHover -= DisplayMessage;
    }
    /// <summary>
    /// Only SingleNumber and None change the text. If Message is unassigned, the resulting
    /// exception is caught and logged.
    /// </summary>
    private void DisplayMessage(string aSelectedCell)
    {
        try
        {
            switch (aSelectedCell)
            {
                case "SingleNumber":
                    Message.text = "This Is Straight Bet Win Points = Bet*36";
                    break;
                case "None":
                    Message.text = "Entertainment Only ! ";
                    break;
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("Exception in DisplayMessage" + e.Message);
        }
    }
    /// <summary>
    /// aIndex matters only for the three two-way keys: 0 picks the first text (1 to 18, Even,
    /// Black) and 1 picks the second. Any other index leaves the text unchanged. For example, key
    /// 18Group with index 1 shows the 19 to 36 text.
    /// </summary>
    void DisplayMessage(string aSelectedCell, int aIndex)
    {
        try
        {
            switch (aSelectedCell)
            {
                case "2Group":
                    Message.text = "This is Split Bet Win Points = Bet*18";
                    break;
                case "Column3Group":
                    Message.text = "This is Street Bet Win Points = Bet*12";
                    break;
                case "RowBunch":
                    Message.text = "This is Column Bet Win Points = Bet*3";
                    break;
                case "6Group":
                    Message.text = "This is Line Bet Win Points = Bet*6";
                    break;
                case "4Group":
                    Message.text = "This is Square Bet Win Points = Bet*9";
                    break;
                case "3Group":
                    Message.text = "This is Trio Bet Win Points = Bet*12";
                    break;
                case "12Bunch":
                    Message.text = "This is Dozen Bet Win Points = Bet*3";
                    break;
                case "18Group":
                    if (aIndex == 0)
                    {
                        Message.text = "This is 1 to 18 Bet Win Points = Bet*2";
                    }
                    else if (aIndex == 1)
                    {
                        Message.text = "This is 19 to 36 Bet Win Points = Bet*2";
                    }
                    break;
                case "Even_&_Odd":
                    if (aIndex == 0)
                    {
                        Message.text = "This is Even Bet Win Points = Bet*2";
                    }
                    else if (aIndex == 1)
                    {
                        Message.text = "This is Odd Bet Win Points = Bet*2";
                    }
                    break;
                case "Red_&_Black":
                    if (aIndex == 0)
                    {
                        Message.text = "This is Black Bet Win Points = Bet*2";
                    }
                    else if (aIndex == 1)
                    {
                        Message.text = "This is Red Bet Win Points = Bet*2";
                    }
                    break;
                case "None":
                    Message.text = "Entertainment Only ! ";
                    break;
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("Exception in Display Message");
        }
    }

    public void Gameplaymessage(string displayMsg)
    {
        try
        {
            // Writes nothing when Message is null, so calls made while only the other label is
            // assigned have no effect.
            if (Message != null)
            {
                switch (displayMsg)
                {
                    case "Bet":
                        Message.text = " Bet save successfully ";
                        break;
                    case "Win":
                        Message.text = " CONGRATULATION !!! YOU WIN ";
                        break;
                    case "loose":
                        Message.text = "Game Over !!!";
                        // ShowDemoMsg runs two seconds later and replaces the text only if it
                        // still reads Game Over, so any message shown in between is kept.
                        Invoke("ShowDemoMsg", 2f);
                        break;
                    case "Demo":
                        Message.text = " Not in Game ";
                        break;
                    case "Real":
                        Message.text = "Real Game";
                        break;
                    case "TimeOver":
                        Message.text = " Time Over ! ";
                        break;
                    case "Amusement":
                        Message.text = "Entertainment Only ! ";
                        break;
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("Exception in  Gameplaymessage ");
        }
    }

    void ShowDemoMsg()
    {
        try
        {
            if (Message.text == "Game Over !!!")
            {
                Message.text = " Demo Game ";
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("Exception in ShowDemoMsg");
        }
    }

    public void CrownAndAnchorMessage(string msg, string msgType)
    {
        try
        {
            // msgType GamePlay selects the round-status texts. Any other type selects the hover
            // texts, where only BetBlock and None are handled. All texts go to
            // CrownGameplayMessage, unlike the roulette methods.
            if (msgType == "GamePlay")
            {
                switch (msg)
                {
                    case "Bet":
                        CrownGameplayMessage.text = " Bet save successfully ";
                        break;
                    case "Win":
                        CrownGameplayMessage.text = " CONGRATULATION !!! YOU WIN ";
                        break;
                    case "loose":
                        // Unlike the roulette path, losing here schedules no follow-up text.
                        CrownGameplayMessage.text = "Game Over !!!";
                        break;
                    case "Demo":
                        CrownGameplayMessage.text = " Demo Game ";
                        break;
                    case "Real":
                        CrownGameplayMessage.text = "Real Game";
                        break;
                    case "TimeOver":
                        CrownGameplayMessage.text = " Time Over ! ";
                        break;
                    case "Amusement":
                        CrownGameplayMessage.text = " For Amusement Only ! ";
                        break;
                }
            }
            else
            {

                switch (msg)
                {
                    case "BetBlock":
                        CrownGameplayMessage.text = "This Is Straight Bet Win Points = Bet*2";
                        break;
                    case "None":
                        CrownGameplayMessage.text = "For Amusement Only !";
                        break;
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("Exception in CrownAndAnchorMessage");
        }
    }
    public void MagicalCompassMessage(string msg, string msgType)
    {
        try
        {
            // Uses the same keys and texts as CrownAndAnchorMessage and writes to the same label,
            // so both games share the child-0 label that Awake sets.
            if (msgType == "GamePlay")
            {
                switch (msg)
                {
                    case "Bet":
                        CrownGameplayMessage.text = " Bet save successfully ";
                        break;
                    case "Win":
                        CrownGameplayMessage.text = " CONGRATULATION !!! YOU WIN ";
                        break;
                    case "loose":
                        CrownGameplayMessage.text = "Game Over !!!";
                        break;
                    case "Demo":
                        CrownGameplayMessage.text = " Demo Game ";
                        break;
                    case "Real":
                        CrownGameplayMessage.text = "Real Game";
                        break;
                    case "TimeOver":
                        CrownGameplayMessage.text = " Time Over ! ";
                        break;
                    case "Amusement":
                        CrownGameplayMessage.text = " For Amusement Only ! ";
                        break;
                }
            }
            else
            {

                switch (msg)
                {
                    case "BetBlock":
                        CrownGameplayMessage.text = "This Is Straight Bet Win Points = Bet*2";
                        break;
                    case "None":
                        CrownGameplayMessage.text = "For Amusement Only !";
                        break;
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("Exception in CrownAndAnchorMessage");
        }
    }

}
