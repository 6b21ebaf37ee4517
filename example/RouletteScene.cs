// The host's MobileGamePlay scene: the roulette table, its wheel and the round's scripts.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The chip values, in the order CoinSelectline lights its lines.</summary>
    public static readonly int[] ChipValues = { 1, 5, 10, 25, 50, 100, 500, 1000, 2000, 2250, 2500, 3000, 4000, 5000, 6000, 7000, 8000, 10000, 15000, 20000, 25000, 50000 };
    /// <summary>
    /// These eighteen numbers set the pocket colour labels and the Red_&amp;_Black cells. Numbers
    /// 1–36 not listed here are black.
    /// </summary>
    static readonly int[] Reds = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
    /// <summary>
    /// All 37 pockets of the single-zero wheel, in order around the wheel from 0. Roulette lays the
    /// pockets out in this order, and the wheel script receives this same array.
    /// </summary>
    static readonly int[] WheelOrder = { 0, 32, 15, 19, 4, 21, 2, 25, 17, 34, 6, 27, 13, 36, 11, 30, 8, 23, 10, 5, 24, 16, 33, 1, 20, 14, 31, 9, 22, 18, 29, 7, 28, 12, 35, 3, 26 };

    /// <summary>
    /// The numbers each group cell covers, by family and index, as ButtonFunctionality's
    /// CalculateWinningAmount pays them; 3Group, which it leaves out, covers the two trios with zero.
    /// </summary>
    public static IEnumerable<(string family, int index, int[] numbers)> GroupCells()
    {
        // The range is inclusive, so Range(3, 5) gives 3, 4, 5.
        IEnumerable<int> Range(int from, int to) => Enumerable.Range(from, to - from + 1);
        // Trio i covers 3i+1 to 3i+3, so i=0 gives 1,2,3 and i=11 gives 34,35,36.
        for (int i = 0; i < 12; i++) yield return ("Column3Group", i, Range(3 * i + 1, 3 * i + 3).ToArray());
        // a = i/2*3 + 1 + i%2. For i=0, a=1 and the cell covers 1,2,4,5. For i=1, a=2 and it
        // covers 2,3,5,6. For i=21, a=32 and it covers 32,33,35,36.
        for (int i = 0; i < 22; i++) { int a = i / 2 * 3 + 1 + i % 2; yield return ("4Group", i, new[] { a, a + 1, a + 3, a + 4 }); }
        // Indices start at 3 and each pairs r-2 with r+1, so r=3 gives 1,4 and r=35 gives 33,36.
        // That makes 33 pairs that cross from one trio to the next.
        for (int r = 3; r <= 35; r++) yield return ("2Group", r, new[] { r - 2, r + 1 });
        // Even r pairs the first two numbers of trio i, and odd r pairs the last two. r=36 gives
        // i=1 and covers 1,2. r=37 covers 2,3. r=59 gives i=12 and covers 35,36.
        for (int r = 36; r <= 59; r++) { int i = r % 2 == 0 ? (r - 34) / 2 : (r - 35) / 2; yield return ("2Group", r, r % 2 == 0 ? new[] { 3 * i - 2, 3 * i - 1 } : new[] { 3 * i - 1, 3 * i }); }
        yield return ("3Group", 0, new[] { 0, 1, 2 });
        yield return ("3Group", 1, new[] { 0, 2, 3 });
        // Line i spans two trios, 3i+1 to 3i+6. i=0 gives 1–6 and i=10 gives 31–36.
        for (int i = 0; i < 11; i++) yield return ("6Group", i, Range(3 * i + 1, 3 * i + 6).ToArray());
        // Index 0 is the evens and index 1 the odds. Zero is in neither, because the range starts
        // at 1.
        yield return ("Even_&_Odd", 0, Range(1, 36).Where(n => n % 2 == 0).ToArray());
        yield return ("Even_&_Odd", 1, Range(1, 36).Where(n => n % 2 == 1).ToArray());
        for (int i = 0; i < 3; i++) yield return ("12Bunch", i, Range(12 * i + 1, 12 * i + 12).ToArray());
        // Index 0 is black, the numbers left after removing Reds. Index 1 yields the Reds array
        // itself.
        yield return ("Red_&_Black", 0, Range(1, 36).Except(Reds).ToArray());
        yield return ("Red_&_Black", 1, Reds);
        yield return ("18Group", 0, Range(1, 18).ToArray());
        yield return ("18Group", 1, Range(19, 36).ToArray());
        // i=0 takes n%3==0 (3, 6, …, 36). i=1 takes remainder 2 (2, 5, …, 35). i=2 takes remainder
        // 1 (1, 4, …, 34).
        for (int i = 0; i < 3; i++) yield return ("RowBunch", i, Range(1, 36).Where(n => n % 3 == (3 - i) % 3).ToArray());
    }

    /// <summary>
    /// The name goes on a new 1×1 texture, not on the sprite. Every call makes a new texture, even
    /// for a repeated name.
    /// </summary>
    static Sprite Art(string name) => Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));

    /// <summary>A stake's chip on a cell: hidden, with the Coin script on its first child and the label under that.</summary>
    static GameObject Chip(GameObject cell)
    {
        GameObject chip = Node("Chip", cell);
        global::Coin coin = Node("Stake", chip).AddComponent<global::Coin>();
        coin.CoinText = Label("Amount", coin.gameObject, "0");
        return chip;
    }

    static void Texts(GameObject parent, params (string name, string tag)[] texts)
    {
        // Every label starts at "0"; the tag comes from its pair.
        foreach (var (name, tag) in texts) Label(name, parent, "0").tag = tag;
    }

    static void Roulette()
    {
        GameObject table = Node("Table");
        // On top of the three dice-table scores, the roulette table also tags a HandId label with
        // HandID.
        Texts(Node("Scores", table), ("Balance", "ScoreText"), ("TotalBet", "BetText"), ("Winnings", "WinningAmtText"), ("HandId", "HandID"));
        GameObject mainTable = Node("MainTable", table, typeof(BoxCollider));
        // The collider starts disabled. This same object goes to GamePlay, FunRouletteGameScript
        // and ButtonFunctionality.tableCollider.
        mainTable.GetComponent<BoxCollider>().enabled = false;

        GameObject numbers = Node("SingleNumber", table);
        // cells[n] is the cell for number n. It is also child n of SingleNumber and is named n.
        var cells = new GameObject[37];
        for (int n = 0; n <= 36; n++)
        {
            cells[n] = Node(n.ToString(), numbers, typeof(Image), typeof(BoxCollider));
            NumberSelection cell = cells[n].AddComponent<NumberSelection>();
            cell.Coin = Chip(cells[n]);
        }
        // This runs after all 37 single cells exist, because each group cell is wired to them by
        // number.
        foreach (var (family, index, covered) in GroupCells())
        {
            // A family's parent is made on first use and found on later use, so both 2Group loops
            // put their cells under one node.
            GameObject parent = table.transform.Find(family)?.gameObject ?? Node(family, table);
            GameObject go = Node(index.ToString(), parent, typeof(Image), typeof(BoxCollider));
            GroupRefrence cell = go.AddComponent<GroupRefrence>();
            // The covered numbers become the matching single-number cells. For example, 4Group 0
            // gets cells 1, 2, 4 and 5.
            cell.Number = covered.Select(n => cells[n]).ToArray();
            cell.Coin = Chip(go);
        }

        GameObject chips = Node("Chips", table);
        CoinSelectline lines = chips.AddComponent<CoinSelectline>();
        // _coinsSelectLine[k] is the line for ChipValues[k]. These lines are made first, so they
        // take the first 22 children of Chips, and the value-named selectors follow.
        lines._coinsSelectLine = ChipValues.Select(v => Node("Line" + v, chips)).ToArray();
        foreach (int value in ChipValues) Node(value.ToString(), chips, typeof(BoxCollider), typeof(CoinSelection));

        GameObject wheelArea = Node("WheelArea", table);
        Wheelrotate rotate = wheelArea.AddComponent<Wheelrotate>();
        rotate.InnerWheelParent = Node("InnerWheel", wheelArea);
        rotate.OuterWheelParent = Node("OuterWheel", wheelArea);
        rotate.InnerWhhelAnim = rotate.InnerWheelParent.AddComponent<Animation>();
        rotate.OuterWheelAnim = rotate.OuterWheelParent.AddComponent<Animation>();
        rotate.Innerwheelanim = rotate.InnerWheelParent.AddComponent<Animator>();
        rotate.OuterWheelanim = rotate.OuterWheelParent.AddComponent<Animator>();
        rotate.TopWheelSprites = Enumerable.Range(0, 8).Select(i => Art("TopWheel" + i)).ToArray();
        rotate.TopWheelImage = Node("TopWheel", wheelArea).AddComponent<Image>();
        rotate.SetBallPos = Node("BallHolder", rotate.InnerWheelParent);
        GameObject pockets = Node("Pockets", rotate.InnerWheelParent);
        foreach (int n in WheelOrder)
        {
            GameObject pocket = Node("Pocket" + n, pockets);
            // Each pocket is tagged with its number as a string. For example, Pocket32 carries the
            // tag "32".
            pocket.tag = n.ToString();
            // 0 reads "Green", a number in Reds reads "Red", and any other number reads "Black".
            // So Pocket32 reads "Red".
            Label("Colour", pocket, n == 0 ? "Green" : Reds.Contains(n) ? "Red" : "Black");
        }
        // Children come in sibling order, so wheelpath[k] is the pocket for WheelOrder[k]. The
        // array is taken after the loop, so all 37 pockets are in it.
        wheelArea.AddComponent<Wheelwaypoints>().wheelpath = pockets.transform.Cast<Transform>().ToArray();

        // This is a root object that carries the round's scripts. Its own child nodes hold the
        // audio sources.
        GameObject game = Node("GamePlay");
        game.AddComponent<GamePlay>().mainTable = mainTable;
        game.AddComponent<ServerConnection>();
        FunRouletteGameScript fun = game.AddComponent<FunRouletteGameScript>();
        fun.PleasePlay = Node("PleasePlay", game).AddComponent<AudioSource>();
        fun.SecLeft = Node("SecondsLeft", game).AddComponent<AudioSource>();
        fun.NumberSound = Node("NumberSound", game).AddComponent<AudioSource>();
        fun.NoBetSound = Node("NoBetSound", game).AddComponent<AudioSource>();
        fun.BetWarnPopup = Label("BetWarning", table);
        // The network error panel starts hidden, and its fixed text is a child label.
        fun.NetWorkErrorPopup = Panel("NetworkError", table, false);
        Label("NetworkErrorText", fun.NetWorkErrorPopup, "Network error. Please log in again.");
        fun.ball = Node("Ball", rotate.SetBallPos);
        GameObject helperOrbit = Node("HelperOrbit", wheelArea);
        // The helper ball orbits under the wheel area rather than the inner wheel, and it starts
        // hidden.
        fun.helperBall = Node("HelperBall", helperOrbit);
        fun.helperBall.SetActive(false);
        fun.Timer = Node("Timer", table);
        fun.gameTextTime = Label("Seconds", fun.Timer);
        fun.TimerImage = Node("Dial", fun.Timer).AddComponent<Image>();
        // There are sixty dial sprites, and index i holds Dial{i}.
        fun.sprites = Enumerable.Range(0, 60).Select(i => Art("Dial" + i)).ToArray();
        fun.wheelobjectone = Node("WheelStill", wheelArea);
        fun.wheelobjecttwo = Node("WheelSpinning", wheelArea);
        fun.wheelobjectthree = Node("WheelResult", wheelArea);
        fun.wheelobjectfour = Node("WheelZero", wheelArea);
        fun.HeilightNumber = Node("Highlights", table);
        // Highlight n is child n under Highlights and stands for number n.
        for (int n = 0; n <= 36; n++)
        {
            Image highlight = Node("Highlight" + n, fun.HeilightNumber).AddComponent<Image>();
            // Multiplying white by 0 zeroes all four channels, so the highlight starts fully
            // transparent.
            highlight.color = Color.white * 0;
            Node("Glow" + n, highlight.gameObject).AddComponent<Image>().sprite = Art("Glow");
            // Each highlight's Glow child starts hidden.
            highlight.transform.GetChild(0).gameObject.SetActive(false);
        }
        fun.Wheel = wheelArea;
        fun.WheelTransparentBG = Node("WheelShade", table);
        fun.wintext = Label("WinningNumber", wheelArea, "");
        fun.wheelscript = fun.wheelobjectthree.AddComponent<wheel>();
        // The wheel script sits on WheelResult and starts disabled.
        fun.wheelscript.enabled = false;
        // This is the same array instance as WheelOrder, not a copy.
        fun.wheelscript.number = WheelOrder;
        // The four slot labels and the four slot balls are made in matching order, Slot0 to Slot3.
        fun.wheelscript.numbertext = Enumerable.Range(0, 4).Select(i => Label("Slot" + i, fun.wheelobjectthree, "")).ToArray();
        fun.wheelscript.ball = Enumerable.Range(0, 4).Select(i => Node("SlotBall" + i, fun.wheelobjectthree)).ToArray();
        fun.View = Node("Mobile");
        fun.SoundHandler = GameObject.FindGameObjectWithTag("SoundHandler");
        fun.mainTable = mainTable;
        // The coin list starts empty.
        fun.coin = new GameObject[0];
        fun.GameRules = Press("GameRules", table);
        fun.NotificationBar = Node("NotificationBar", table, typeof(Animator)).AddComponent<Image>();
        Label("Notification", fun.NotificationBar.gameObject, "");

        // Unlike the dice tables, these buttons get their handlers when Press makes them.
        ButtonFunctionality buttons = game.AddComponent<ButtonFunctionality>();
        buttons.GamePanel = Node("GamePanel", table).transform;
        buttons.OuterPoint = Node("OuterPoint", table);
        buttons.InnerPoint = Node("InnerPoint", table);
        buttons.TakeCoinMoveparent = Node("TakeCoins", table);
        buttons.TakeCoinMove = Node("TakeCoin", table);
        Label("TakeCoinAmount", buttons.TakeCoinMove);
        buttons.TakeCoinMove.SetActive(false);
        buttons.TakeCoinMovedest = Node("TakeCoinTarget", table).transform;
        Button take = Press("Take", table, buttons.OnClickTakeButton);
        // Take starts non-interactable, just as it does on the compass table.
        take.interactable = false;
        buttons.takeButton = take.gameObject;
        buttons.betButton = Press("Bet", table, buttons.OnclickBetButton).gameObject;
        buttons.clearButton = Press("Clear", table, buttons.Clear).gameObject;
        buttons.rebetButton = Press("Rebet", table, buttons.OnClickRebetButton).gameObject;
        buttons.doubleButton = Press("Double", table, buttons.OnClickDoubleButton).gameObject;
        buttons.quitButton = Press("Quit", table, buttons.OnclickQuitButton).gameObject;
        buttons.LeavePopup = Panel("LeavePopup", table, false);
        buttons.tableCollider = mainTable;
        buttons.Loadingbar = Panel("Loadingbar", table, false);
        buttons.SoundHandler = fun.SoundHandler;
        // The OK button lives inside the network error popup, and ButtonFunctionality handles it.
        Press("NetworkErrorOk", fun.NetWorkErrorPopup, buttons.NetWorkErrorPopup);

        game.AddComponent<Score>();
        ManageAndShow10Digits lastTen = Node("LastTen", table).AddComponent<ManageAndShow10Digits>();
        lastTen.LastTenNumbers = Enumerable.Range(0, 10).Select(i => Label("Last" + i, lastTen.gameObject, "")).ToArray();
        // NumberBG[i] is the Back image under LastTenNumbers[i].
        lastTen.NumberBG = lastTen.LastTenNumbers.Select(t => Node("Back", t.gameObject).AddComponent<Image>()).ToArray();
        GameObject messages = Node("Messages", table);
        Label("CrownMessage", messages, "");
        Label("Message", messages, "");
        // Both message labels exist before RewardMessage is added to their parent. This table has
        // a CrownMessage label that the dice tables lack.
        messages.AddComponent<RewardMessage>();
    }
}
