// The host's Crown&AnchorGamePlay and MagicCompassGamePlay scenes.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Index 0 holds Face1 and index 5 holds Face6. CrownAndAnchor calls this once and gives the
    /// same array to all three reels and to the last-five display.
    /// </summary>
    static Sprite[] Faces() => Enumerable.Range(1, 6).Select(i => Art("Face" + i)).ToArray();

    /// <summary>What both tables share: the server connection, the bet and rebet buttons, take, quit, the messages and the clock.</summary>
    static GameObject Table(string name)
    {
        GameObject table = Node(name);
        // This is a root object, not a child of the table. Every dice table starts its own
        // ServerConnection here.
        Node("GamePlay", null, typeof(ServerConnection));
        // FindGameObjectWithTag gives null when no object carries the tag. Kept in Scenes.cs tags
        // the SoundManager this way.
        GameObject sounds = GameObject.FindGameObjectWithTag("SoundHandler");
        // One pressed sprite and one ready sprite are shared by the bet, take and quit scripts.
        Sprite pressed = Art("Pressed"), ready = Art("Ready");

        // The BetRebet node holds only the script. The Bet and Rebet buttons are siblings directly
        // under the table, because WireButtons finds them there by name.
        BetRebetFunctionality bets = Node("BetRebet", table).AddComponent<BetRebetFunctionality>();
        bets.BetButton = Press("Bet", table);
        bets.ReBetButton = Press("Rebet", table);
        (bets.PrssedBtnImage, bets.NonPressedImage, bets.SoundHandler) = (pressed, ready, sounds);

        // Take and Quit carry their scripts on the button objects themselves, unlike Bet and
        // Rebet.
        TakeFunctionality take = Press("Take", table).gameObject.AddComponent<TakeFunctionality>();
        (take.PrssedBtnImage, take.NonPressedImage, take.SoundHandler) = (pressed, ready, sounds);
        QuitFunctionality quit = Press("Quit", table).gameObject.AddComponent<QuitFunctionality>();
        (quit.PrssedBtnImage, quit.NonPressedImage) = (pressed, ready);

        GameObject messages = Node("Messages", table);
        Label("Message", messages, "");
        messages.AddComponent<RewardMessage>();
        // Dial carries the Image. The Timer sits on the Clock label under it and gets sixty
        // sprites, where index i holds Dial{i}.
        GameObject dial = Node("Dial", table, typeof(Image));
        Label("Clock", dial).gameObject.AddComponent<Timer>().TimerImage = Enumerable.Range(0, 60).Select(i => Art("Dial" + i)).ToArray();
        return table;
    }

    static void CrownAndAnchor()
    {
        GameObject table = Table("CrownAndAnchor");
        // Each label starts at "0" and takes the tag paired with its name.
        Texts(Node("Scores", table), ("Balance", "ScoreText"), ("TotalBet", "BetText"), ("Winnings", "WinningAmtText"));
        CrownAndAnchorGamePlay game = Node("CrownAndAnchorGamePlay", table).AddComponent<CrownAndAnchorGamePlay>();
        game.SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
        game.CoinPlacement = Node("Stakes", table);
        game.NumberHeighlight = Node("FaceHighlights", table);
        // Faces run from 1 to 6, so face n is child n-1 under both Stakes and FaceHighlights.
        for (int face = 1; face <= 6; face++)
        {
            GameObject stake = Node("Stake" + face, Node("Face" + face, game.CoinPlacement));
            Label("Amount", stake, "0");
            // Every stake starts hidden, and its Amount reads "0".
            stake.SetActive(false);
            Node("Highlight" + face, game.NumberHeighlight).AddComponent<Renderer>();
        }
        Sprite[] faces = Faces();
        // mSlot[0] is Slot1. Each reel is a ScrollRect strip whose content holds six Cell/Symbol
        // images.
        game.mSlot = Enumerable.Range(1, 3).Select(i =>
        {
            slotannimation reel = Node("Slot" + i, table).AddComponent<slotannimation>();
            reel.myScrollRect = Node("Strip", reel.gameObject).AddComponent<ScrollRect>();
            // The cast needs the RectTransform that is passed in Node's component list.
            reel.myScrollRect.content = (RectTransform)Node("Content", reel.myScrollRect.gameObject, typeof(RectTransform)).transform;
            for (int s = 0; s < 6; s++) Node("Symbol" + s, Node("Cell" + s, reel.myScrollRect.content.gameObject)).AddComponent<Image>();
            reel.newScrollBar = Node("Scrollbar", reel.gameObject).AddComponent<Scrollbar>();
            reel.AllImages = faces;
            reel.WinningNumberImg = Node("Result" + i, reel.gameObject, typeof(Image));
            return reel.gameObject;
        }).ToArray();
        LastWinningNumber lastFive = Node("LastFive", table).AddComponent<LastWinningNumber>();
        lastFive.Last5DataImage = faces;
        // There are five rows of three dice each, which gives fifteen images under LastFive.
        for (int row = 0; row < 5; row++)
        {
            GameObject result = Node("Result" + row, lastFive.gameObject);
            for (int die = 0; die < 3; die++) Node("Die" + die, result).AddComponent<Image>();
        }
        // The table's four buttons were made without listeners, so the game's handlers are
        // attached here in the order WireButtons expects.
        WireButtons(table, game.OnClicBetButton, game.OnClickRebetButton, game.OnClickTakeButton, game.OnclickQuitButton);
    }

    static void MagicalCompass()
    {
        GameObject table = Table("MagicalCompass");
        UpdateScore_Winning_Bet_Amt scores = Node("Scores", table).AddComponent<UpdateScore_Winning_Bet_Amt>();
        scores.Score = Label("Balance", scores.gameObject);
        scores.WiningAmt = Label("Winnings", scores.gameObject);
        MagicalCompassGamePlay game = Node("MagicalCompassGamePlay", table).AddComponent<MagicalCompassGamePlay>();
        game.mPlacedCoin = Node("Stakes", table);
        // There are ten positions, so child index i is Position{i}, each with a Coin image and an
        // Amount label at "0".
        for (int i = 0; i < 10; i++)
        {
            GameObject position = Node("Position" + i, game.mPlacedCoin);
            Node("Coin", position, typeof(Image));
            Label("Amount", position, "0");
        }
        MagicalCompassWheel wheel = Node("Compass", table).AddComponent<MagicalCompassWheel>();
        wheel.WheelAnnimation = wheel.gameObject.AddComponent<Animation>();
        wheel.WheelAnnimation.clips.Add("newww");
        wheel.WheelAnnimation.clips.AddRange(Enumerable.Range(0, 10).Select(i => i.ToString()));
        wheel.WheelAnnimation.length = 3;
        GameObject last = Node("LastTen", table);
        for (int i = 0; i < 10; i++) Label("Last" + i, last);
        // The script is added only after its ten labels exist under LastTen.
        last.AddComponent<ManageLast10Data>();
        // Only this table starts with Take non-interactable.
        table.transform.Find("Take").GetComponent<Button>().interactable = false;
        WireButtons(table, game.OnClicBetButton, game.OnClickRebetButton, game.OnClickTakeButton, game.OnclickQuitButton);
    }

    static void WireButtons(GameObject table, params UnityEngine.Events.UnityAction[] actions)
    {
        // actions[i] goes to names[i], so callers must pass the Bet, Rebet, Take and Quit handlers
        // in that order. transform.Find searches only direct children, so each name must be a
        // child of the table.
        string[] names = { "Bet", "Rebet", "Take", "Quit" };
        for (int i = 0; i < names.Length; i++) table.transform.Find(names[i]).GetComponent<Button>().onClick.AddListener(actions[i]);
    }
}
