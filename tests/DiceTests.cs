/*
 * Plays Crown and Anchor and Magical Compass rounds against the test server. Enter logs a player
 * in to the lobby, seeds that player's stored stakes on the server, opens the table and fixes the
 * round clock. Each test then sets the next result, waits for the client to settle the round, and
 * checks the payout, the displays and, through the player record Enter keeps, the credits and
 * stakes the server holds.
 */
using GameServer;
using UnityEngine;
using Xunit;

public class DiceTests : Online
{
    Player player;

    /// <summary>From the lobby to a table, with the player's stakes on the server and the round clock at this second.</summary>
    void Enter(string button, string scene, int[] crown = null, int[] compass = null, double second = 30)
    {
        player = ToLobby();
        if (crown != null) player.CrownBets = crown;
        if (compass != null) player.CompassBets = compass;
        // The clock reads 10 while the table loads and is moved to the requested second only after
        // the scene is up.
        server.SetServerTime(10);
        Do("click " + button);
        Assert.True(Until(() => InScene(scene), 20));
        // A time request is sent after the clock moves, and the wait holds until the client timer
        // floors to that second, so every round starts from a known point; with the default of 30,
        // a StartingTime of 30.7 passes.
        server.SetServerTime(second);
        ServerConnection.server.GetTime();
        Assert.True(Until(() => Mathf.FloorToInt(Timer.mTimer.StartingTime) == second));
    }

    [Fact]
    public void CrownAndAnchorPaysTheStakesOnTheFacesTheReelsStopOn()
    {
        Enter("CrownAndAnchor", "Crown&AnchorGamePlay", crown: new[] { 100, 0, 50, 0, 0, 0 }, second: 45);
        // Stakes of 100 on face 1 and 50 on face 3 make the total bet 150 against the starting
        // balance of 5000.
        Assert.StartsWith("Balance: 5000\nTotalBet: 150", Do("show Scores"));
        server.SetNextResult(Server.CrownAndAnchor, "113");

        Assert.True(Until(() => GameModel.mWinnigAmount > 0, 30));
        // Slicing from index 9 drops the nine-character label such as "Result1: " and leaves only
        // the face.
        Assert.Equal(("<Face1>", "<Face1>", "<Face3>"), (Do("show Result1")[9..], Do("show Result2")[9..], Do("show Result3")[9..]));
        // For "113", face 1 shows twice, so its 100 stake pays 100 × 3 = 300, and face 3 shows
        // once, so its 50 pays 50 × 2 = 100, for 400 in all.
        Assert.Equal(300 + 100, GameModel.mWinnigAmount);
        Assert.Equal("Winnings: 400", Do("show Winnings"));
        Do("click Take");
        Assert.True(Until(() => Do("show Balance") == "Balance: 5400"));
        // Besides the client's balance display, the server's record must also reach 5000 + 400
        // after Take.
        Assert.True(Until(() => player.Credits == 5400));
    }

    [Theory]
    [InlineData("333", 200)]
    [InlineData("246", 0)]
    public void CrownAndAnchorPaysEachStakedFaceOnceMoreThanItShows(string result, int payout)
    {
        Enter("CrownAndAnchor", "Crown&AnchorGamePlay", crown: new[] { 100, 0, 50, 0, 0, 0 }, second: 45);
        server.SetNextResult(Server.CrownAndAnchor, result);
        // The payout is read only once the round timer is between 11 and 20 seconds.
        Assert.True(Until(() => Timer.mTimer.StartingTime > 11 && Timer.mTimer.StartingTime < 20, 30));
        Assert.Equal(payout, GameModel.mWinnigAmount);
        string[] table = BetRebetFunctionality.mBetRebetFunctionality.CalculateWinningAmount(new[] { 100, 0, 50, 0, 0, 0 }).Split(',', StringSplitOptions.RemoveEmptyEntries);
        // The table is expected to hold one entry for each of the 6 × 6 × 6 = 216 outcomes, in
        // order from 111 to 666, so index 2 is 113 and index 215 is 666.
        Assert.Equal(216, table.Length);
        // Both 111 and 113 pay 400: face 1 three times gives 100 × 4 = 400, and 113 gives 300 +
        // 100 = 400; 666 shows neither staked face and pays 0.
        Assert.Equal(("bet_111$400", "bet_113$400", "bet_" + result + "$" + payout, "bet_666$0"), (table[0], table[2], table.Single(t => t.StartsWith("bet_" + result)), table[215]));
    }

    [Fact]
    public void ALostCrownAndAnchorRoundShowsTheResultAmongTheLastFiveAndRebetSendsTheStakes()
    {
        Enter("CrownAndAnchor", "Crown&AnchorGamePlay", crown: new[] { 100, 0, 50, 0, 0, 0 }, second: 45);
        server.SetNextResult(Server.CrownAndAnchor, "456");
        Assert.True(Until(() => GameObject.Find("CrownAndAnchor/Rebet") != null && BetRebetFunctionality.mBetRebetFunctionality.ReBetButton.interactable, 30));
        // The lost roll 456 is expected as the fifth entry among the last results, one face per
        // die.
        Assert.Equal("Die0: <Face4>\nDie1: <Face5>\nDie2: <Face6>", Do("show LastFive/Result4"));
        Assert.Equal(0, GameModel.mWinnigAmount);

        Do("click Rebet");
        // Rebet sends the same 150 of stakes again, so the server takes 5000 - 150 = 4850 and
        // stores the stakes unchanged.
        Assert.True(Until(() => player.Credits == 4850));
        Assert.Equal(new[] { 100, 0, 50, 0, 0, 0 }, player.CrownBets);
        Do("click Quit");
        Assert.True(Until(() => InScene("GameSelection")));
    }

    [Theory]
    [InlineData("3", 900)]
    [InlineData("13", 1800)]
    [InlineData("5", 0)]
    public void TheCompassPaysNineTimesTheStakeOnItsNumberAndEighteenTimesPastNine(string result, int payout)
    {
        // The only stake is 100 on position 3, taken from the stored stakes by Rebet, which leaves
        // a balance of 4900.
        Enter("MagicalCompass", "MagicCompassGamePlay", compass: new[] { 0, 0, 0, 100, 0, 0, 0, 0, 0, 0 }, second: 45);
        Do("click Rebet");
        Assert.Equal("Amount: 100", Do("show Position3"));
        Assert.StartsWith("Balance: 4900", Do("show Scores"));
        server.SetNextResult(Server.MagicalCompass, result);

        Assert.True(Until(() => Timer.mTimer.StartingTime > 11 && Timer.mTimer.StartingTime < 20, 30));
        // Results above 9 are shown by their last digit, so "13" shows as 3, the staked number.
        Assert.Equal("Compass: animation " + int.Parse(result) % 10, Do("show Compass"));
        Assert.Equal("Last0: " + int.Parse(result) % 10, Do("show Last0"));
        // "3" pays 100 × 9 = 900, "13" pays 100 × 18 = 1800 because it is past nine, and "5"
        // misses the staked number and pays 0.
        Assert.Equal(payout, GameModel.mWinnigAmount);
        Do("click Take");
        Assert.True(Until(() => Do("show Scores") == "Balance: " + (4900 + payout) + "\nWinnings: 0"));
        Do("click Quit");
        Assert.True(Until(() => InScene("GameSelection")));
    }
}
