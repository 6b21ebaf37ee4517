/*
 * Plays the roulette table against the game server: placing and removing chips, bet limits,
 * locking a bet, paying out or clearing on the spin result, rebet, double and clear, quitting, and
 * losing the connection. Enter signs in with a given balance and then pins the round clock at a
 * chosen second, so each test knows how long is left to bet. Amounts are checked in three places:
 * the on-screen score board, static GameModel totals, and the bets and credits the server records
 * for the player.
 */
using GameServer;
using UnityEngine;
using Xunit;

public class RouletteTests : Online
{
    /// <summary>
    /// The server-side player returned by ToLobby. Its LiveBets and Credits are what the server has
    /// accepted.
    /// </summary>
    Player player;

    /// <summary>From the lobby to the roulette table, with the round clock at this second.</summary>
    void Enter(long credits = 5000, double second = 20)
    {
        player = ToLobby(credits);
        server.SetServerTime(10);
        Do("click Roulette");
        Assert.True(Until(() => InScene("MobileGamePlay"), 20));
        Assert.True(Until(() => FunRouletteGameScript.fun.IsTimeLoaded));
        server.SetServerTime(second);
        ServerConnection.server.GetTime();
        Assert.True(Until(() => Mathf.FloorToInt(FunRouletteGameScript.fun.gameTime) == second));
    }

    static string Scores => Do("show Scores");
    /// <summary>
    /// The text the Scores field must show, such as "Balance: 4700\nTotalBet: 300\nWinnings: 0".
    /// </summary>
    static string Board(long balance, int bet, int winnings = 0) =>
        "Balance: " + balance + "\nTotalBet: " + bet + "\nWinnings: " + winnings;

    /// <summary>
    /// Selects one chip value and clicks every cell with it, then waits two frames so the board and
    /// totals have been updated.
    /// </summary>
    void Bet(int chip, params string[] cells)
    {
        Do("click Chips/" + chip);
        foreach (string cell in cells) Do("click " + cell);
        Frames(2);
    }

    /// <summary>The removals the server heard: command and coins.</summary>
    (string, int)[] Removals => server.Heard.Where(h => h.cmd == "RemoveLiveBetHandler").Select(h => (h.request.GetUtfString("COMMAND_KEY"), h.request.GetInt("coins"))).ToArray();

    [Fact]
    public void AChipOnANumberOrAGroupIsPlacedHeardAndTakenBackWithARightClick()
    {
        Enter();
        Bet(100, "SingleNumber/17", "SingleNumber/8", "3Group/1");

        // Three chips of 100 take the balance from 5000 to 4700 with 300 on the table.
        Assert.Equal(Board(4700, 300) + "\nHandId: GW00300042", Scores);
        Assert.Equal("Amount: 100", Do("show SingleNumber/17/Chip"));
        // A single number pays 36 times its stake, so 100 on 17 can win 3600. The trio pays 12
        // times, so 100 on 3Group/1 gives 1200 to each of the numbers 0, 2 and 3.
        Assert.Equal(3600, GameModel.TotalSingleNumberWinnigAmt[17]);
        Assert.Equal(new[] { 1200, 1200, 1200 }, new[] { 0, 2, 3 }.Select(n => GameModel.TotalSingleNumberWinnigAmt[n]));
        Assert.True(Until(() => player.LiveBets.Count == 3));
        Assert.Equal(("COMMAND_SINGLE_NUMBER", 17, 100), (player.LiveBets[0].command, player.LiveBets[0].numbers[0], player.LiveBets[0].coins));
        Assert.Equal(new[] { 0, 2, 3 }, player.LiveBets[2].numbers.OrderBy(n => n));

        Do("hover 3Group/1");
        Assert.Equal("Message: This is Trio Bet Win Points = Bet*12", Do("show Messages"));
        // Adding 500 on 17 brings 17 to 600, the balance to 4200 and the total bet to 800.
        Bet(500, "SingleNumber/17");
        // Right-clicking 5 and 2Group/5, which hold no chips, changes nothing. Removing 17 returns
        // 600 and removing the trio returns 100, leaving 4900 with only the 100 on 8.
        Do("rclick SingleNumber/5");
        Do("rclick 2Group/5");
        Do("rclick SingleNumber/17");
        Do("rclick 3Group/1");
        Frames(2);
        Assert.StartsWith(Board(4900, 100), Scores);
        Assert.Null(GameObject.Find("SingleNumber/17/Chip"));
        Assert.Equal(0, GameModel.TotalSingleNumberWinnigAmt[17]);
        Bet(100, "SingleNumber/30");
        Assert.True(Until(() => player.LiveBets.Count == 5));
        // The server hears one removal for each cell that was cleared, with that cell's whole
        // stake: 600 and 100. It counts five live bets: the first three, the 500 on 17, and the
        // 100 on 30.
        Assert.Equal(new[] { ("COMMAND_SINGLE_NUMBER", 600), ("COMMAND_GROUP_3", 100) }, Removals);
    }

    [Theory]
    [InlineData(5000, 2, true, 50000, "Maximum 5000 Bet Is Allowed", 5000)]
    [InlineData(5000, 11, false, 100000, "Maximum 50000 Bet Is Allowed", 50000)]
    [InlineData(1000, 2, false, 1500, "Your Balance Is Low", 1000)]
    public void ChipsPastTheLimitsOrTheBalanceAreRefused(int chip, int presses, bool oneCell, long credits, string refusal, int placed)
    {
        Enter(credits);
        // Row one presses 5000 twice on cell 8, so the second press passes the 5000 limit per
        // cell. Row two spreads 5000 over eleven cells, so the eleventh passes the 50000 total.
        // Row three has 1000 placed from 1500, leaving 500, too little for a second 1000 chip.
        string[] cells = Enumerable.Range(1, presses).Select(i => "SingleNumber/" + (oneCell ? 8 : i)).ToArray();
        Do("click Chips/" + chip);
        foreach (string cell in cells.Take(presses - 1)) Do("click " + cell);
        Frames(2);
        // Only the last press is the one that must be refused. Everything before it must have been
        // placed, which the final asserts check through the total bet and the remaining balance.
        Do("click " + cells.Last());
        Frames(2);

        Assert.Equal("BetWarning: " + refusal, Do("show BetWarning"));
        Assert.Equal(placed, GameModel.mTotalBetCoin);
        Assert.Equal(credits - placed, GameModel.mTotalCoin);
    }

    [Fact]
    public void ALockedBetOnTheWinningNumberIsPaidAndTheServerIsTold()
    {
        Enter(second: 45);
        // Clicking Bet with nothing on the table comes before the chip. The bet is only sent once
        // the second click locks the 100, after which Quit is disabled.
        Do("click Bet");
        Bet(100, "SingleNumber/17");
        Do("click Bet");
        Assert.False(GameObject.Find("Quit").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.True(Until(() => player.RouletteTotalBet == 100));
        Assert.Equal(4900, player.Credits);
        server.SetNextResult(Server.Roulette, "17");

        Assert.True(Until(() => Do("show Highlights") == "Glow17: <Glow>", 30));
        Assert.Equal("WinningNumber: 17", Do("show WinningNumber"));
        Assert.StartsWith("Last0: 17\n", Do("show LastTen"));
        // A win on 17 pays 36 times the stake: 4900 left after the bet, plus 3600, gives 8500 on
        // the board and on the server.
        Assert.True(Until(() => Scores.StartsWith(Board(8500, 0)), 30));
        Assert.True(Until(() => player.Credits == 8500));
    }

    [Fact]
    public void ACreditCheckTheServerRefusesIsSentAgainOnlyOnce()
    {
        Enter(second: 45);
        Bet(100, "SingleNumber/17");
        // The stored user name is swapped for an id the server does not know, so the credit check
        // sent on locking is refused.
        PlayerPrefs.SetString("USERNAME", StringEncryption.Encrypt("GW00399999", StringEncryption.mDefaultKey));
        Do("click Bet");
        int Checks() => server.Heard.Count(h => h.cmd == "CheckAndUpdateUserCreditsValidity");
        // The check is sent twice in all, the first request and a single retry, and no third
        // request comes within the wait.
        Assert.False(Until(() => Checks() > 2, 2));
        Assert.Equal(2, Checks());
    }

    [Fact]
    public void ALostRoundClearsTheChipsAndOffersRebet()
    {
        Enter(second: 45);
        Bet(100, "SingleNumber/17", "Red_&_Black/0");
        Do("click Bet");
        server.SetNextResult(Server.Roulette, "5");

        Assert.True(Until(() => Do("show Notification") == "Notification: Game Over !!!", 30));
        // Both 100 stakes are lost on 5, leaving 4800. The chips are removed and the Rebet button
        // is offered.
        Assert.StartsWith(Board(4800, 0), Scores);
        Assert.Null(GameObject.Find("SingleNumber/17/Chip") ?? GameObject.Find("Red_&_Black/0/Chip"));
        Assert.NotNull(GameObject.Find("Table/Rebet"));
        Assert.Equal(4800, player.Credits);
    }

    [Fact]
    public void WithNoBetTheRoundStillSpins()
    {
        // At second 50 no bet is placed, yet the spin result is still shown and the balance stays
        // 5000.
        Enter(second: 50);
        server.SetNextResult(Server.Roulette, "0");
        Assert.True(Until(() => Do("show Highlights") == "Glow0: <Glow>", 30));
        Assert.StartsWith(Board(5000, 0), Scores);
    }

    [Fact]
    public void RebetDoubleAndClearWorkOnThePlacedStakes()
    {
        Enter(second: 45);
        Bet(100, "SingleNumber/17", "12Bunch/2");
        Do("click Chips/500");
        // Double adds each placed stake again rather than the selected 500 chip: 17 and 12Bunch/2
        // each get another 100, giving 4600 left with 400 bet, sent to the server as four bets of
        // 100.
        Do("click Double");
        Frames(2);
        Assert.StartsWith(Board(4600, 400), Scores);
        Assert.Equal("Amount: 200", Do("show 12Bunch/2/Chip"));
        Assert.True(Until(() => player.LiveBets.Count == 4));
        Assert.Equal(new[] { 100, 100, 100, 100 }, player.LiveBets.Select(b => b.coins));
        // Clear takes back every stake and restores 5000.
        Do("click Clear");
        Frames(2);
        Assert.StartsWith(Board(5000, 0), Scores);

        Bet(100, "SingleNumber/17", "12Bunch/2");
        Do("click Bet");
        string round = PlayerPrefs.GetString("CurrentSesssionId");
        server.SetNextResult(Server.Roulette, "4");
        // The round is known to be over once Rebet appears and the stored session id has changed.
        Assert.True(Until(() => GameObject.Find("Table/Rebet") != null && PlayerPrefs.GetString("CurrentSesssionId") != round, 30));
        int heard = player.LiveBets.Count;
        Do("click Chips/500");
        // Rebet places the last round's stakes of 100 each, not the selected 500. With 4800 left
        // after the lost round, that leaves 4600 with 200 bet, and the server hears exactly two
        // new bets.
        Do("click Rebet");
        Frames(2);
        Assert.StartsWith(Board(4600, 200), Scores);
        Assert.Equal("Amount: 100", Do("show SingleNumber/17/Chip"));
        Assert.True(Until(() => player.LiveBets.Count == heard + 2));
        Assert.Equal(new[] { 100, 100 }, player.LiveBets.Skip(heard).Select(b => b.coins));
    }

    [Fact]
    public void QuittingReturnsAnUnlockedStakeAndGoesToTheLobby()
    {
        Enter();
        Bet(500, "SingleNumber/3");
        Do("click Quit");
        Assert.True(Until(() => InScene("GameSelection")));
        // An unlocked stake is handed back on quitting, so the lobby shows the full 5000.
        Assert.Equal(5000, GameModel.mTotalCoin);
    }

    [Fact]
    public void ALostConnectionShowsTheNetworkErrorWhoseButtonGoesToLogin()
    {
        Enter();
        server.Stop();
        Assert.True(Until(() => GameObject.Find("NetworkError") != null));
        // While the network error is shown the game is paused, with the time scale at zero.
        Assert.Equal(0, Time.timeScale);
        Do("click NetworkErrorOk");
        Assert.True(Until(() => InScene("Login")));
    }
}
