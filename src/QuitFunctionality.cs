/*
 * Performs the quit action for the selected game and switches the quit button between a usable and
 * a pressed look. A static instance set in Awake lets other scripts call it. TakeFunctionality
 * turns it off for Crown and Anchor while winnings count up, and turns it back on afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class QuitFunctionality : MonoBehaviour
{
    public static QuitFunctionality mQuitFunctionality = null;

    public Sprite PrssedBtnImage;
    public Sprite NonPressedImage;
    /// <summary>
    /// Mirrors the last state passed to QuitButtonState; only the Crown and Anchor quit path checks
    /// it.
    /// </summary>
    bool IsBtnClikable = true;

    private void Awake()
    {
        mQuitFunctionality = this;
    }
    public void QuitButtonAction()
    {
        switch (GameModel.mSelectedGame)
        {
            // Crown and Anchor quits only while the button is usable. If changing zone throws, the
            // application is closed instead, again only while usable.
            case SelectedGame.CrownAndAnchor:
                try
                {
                    if (IsBtnClikable)
                    {
                        GameModel.SlotRunning = false;
                        BetRebetFunctionality.mBetRebetFunctionality.CanPlaceBet = true;
                        ServerConnection.server.ChangeZone();
                    }
                }
                catch (Exception)
                {
                    Debug.Log("Exception in quit");
                    if (IsBtnClikable)
                    {
                        Application.Quit();
                    }
                }
                break;


            // Magical Compass changes zone without checking IsBtnClikable; other games do nothing
            // here.
            case SelectedGame.MagicalCompass:
                ServerConnection.server.ChangeZone();
                break;

        }
    }
    /// <summary>
    /// Usable gives yellow label text and the normal sprite, otherwise white text and the pressed
    /// sprite. The flag is stored last, so if a lookup throws it keeps its previous value.
    /// </summary>
    public void QuitButtonState(bool pressAble)
    {
        try
        {
            if (pressAble)
            {
                Color TempColor;
                ColorUtility.TryParseHtmlString("#fffc00", out TempColor);
                gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().color = TempColor;
                gameObject.GetComponent<Button>().image.sprite = NonPressedImage;
            }
            else
            {
                Color TempColor;
                ColorUtility.TryParseHtmlString("#fff", out TempColor);
                gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().color = TempColor;
                gameObject.GetComponent<Button>().image.sprite = PrssedBtnImage;
            }
            IsBtnClikable = pressAble;
        }
        catch (Exception)
        {
            Debug.Log("Exception in QuitButtonState");
        }
    }
}
