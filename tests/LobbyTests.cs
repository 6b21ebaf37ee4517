/*
 * Tests the lobby after ToLobby logs a player in. It covers choosing each game through the Loading
 * scene to its table, a server reply that arrives late, the shop's unpaid and paid purchases,
 * referral claims, the invite text, the profile picture, and the settings popup, whose choices
 * must survive an engine reset. Results are checked in the scene through Do, in PlayerPrefs, and
 * on the server's Player records.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class LobbyTests : Online
{
    [Theory]
    [InlineData("Roulette", SelectedGame.roulette, "MobileGamePlay")]
    [InlineData("CrownAndAnchor", SelectedGame.CrownAndAnchor, "Crown&AnchorGamePlay")]
    [InlineData("MagicalCompass", SelectedGame.MagicalCompass, "MagicCompassGamePlay")]
    public void ChoosingAGameGoesThroughLoadingToItsTable(string button, SelectedGame game, string table)
    {
        ToLobby();
        Do("click " + button);
        Assert.True(Until(() => InScene("Loading")));
        Assert.Equal(game, GameModel.mSelectedGame);
        // A game picked from the lobby must leave this flag false.
        Assert.False(GameModel.GameCommingFromLogin);
        Assert.True(Until(() => InScene(table), 15));
        // The prefs key is read exactly as spelled, and the stored session id is expected to start
        // with "S".
        Assert.StartsWith("S", PlayerPrefs.GetString("CurrentSesssionId"));
    }

    [Theory]
    [InlineData("Roulette", "CurrentGameSessionId", "MobileGamePlay")]
    [InlineData("CrownAndAnchor", "PlayerGameInfoOfCrownAnchor", "Crown&AnchorGamePlay")]
    public void AReplyThatComesAfterTheLoadingWaitStillLeadsToTheTable(string button, string late, string table)
    {
        ToLobby();
        bool holding = true;
        // The predicate is true for the late command only until the flag is cleared.
        server.Holding = cmd => holding && cmd == late;
        Do("click " + button);
        Assert.True(Until(() => InScene("Loading")));
        float start = Time.time;
        // The test waits more than 6 seconds of game time in Loading before releasing the reply,
        // and the table must still open.
        Assert.True(Until(() => Time.time > start + 6));
        holding = false;
        Assert.True(Until(() => InScene(table), 15));
    }

    void OpenShop()
    {
        Do("click BuyChips");
        // The wait ends when the list includes the Rs. 699 plan; the item shown as
        // In-app-Item(Clone)#1 is then expected to be 5000 chips for Rs. 49.
        Assert.True(Until(() => Do("show ShopItems").Contains("Money: Rs. 699")));
        Assert.Equal("In-app-ItemText: In-app-Item\nChips: 5000\nMoney: Rs. 49", Do("show In-app-Item(Clone)#1"));
    }

    [Fact]
    public void TheShopListsThePlansAndAnUnpaidPurchaseSaysItDidNotGoThrough()
    {
        GameServer.Player player = ToLobby();
        OpenShop();
        // Without PayNextPurchase, clicking the second plan prints "not paid", and the player's
        // credits stay at 5000.
        Assert.Contains("not paid", Printed(() => Do("click In-app-Item(Clone)#2")));

        Assert.True(Until(() => Do("show InfoMessage") == "InfoMessage: The purchase did not go through."));
        Assert.Equal(5000, player.Credits);
    }

    [Fact]
    public void APaidPurchaseIsValidatedAndReportedToTheBackend()
    {
        GameServer.Player player = ToLobby();
        OpenShop();
        bool? reported = null;
        InAppPurchaser.ItemPurchased heard = (success, plan, receipt) => reported = success;
        // The handler is attached to a static event, so the finally block removes it even when the
        // wait fails, and later purchases never reach this test's variable.
        InAppPurchaser.InAppItemPurchased += heard;
        try
        {
            StandInStore.PayNextPurchase();
            Do("click In-app-Item(Clone)#2");
            Assert.True(Until(() => reported != null));
        }
        finally { InAppPurchaser.InAppItemPurchased -= heard; }

        Assert.True(reported);
        // The second plan is expected to add 25000 chips to the starting 5000 on the server.
        Assert.Equal(5000 + 25000, player.Credits);
        Assert.Equal("InfoMessage: Your chips have been added.", Do("show InfoMessage"));
    }

    [Fact]
    public void AReferralCodeIsCheckedByTheBackend()
    {
        GameServer.Player player = ToLobby();
        GameServer.Player friend = server.AddPlayer("GW00300077", "pw");
        Do("click FreeChips");
        Do("click ClaimReferral");

        Do("click ClaimOk");
        // An empty code is refused on the client, so no loading indicator appears.
        Assert.Equal("ClaimError: Invalid referral code", Do("show ClaimError"));
        Assert.Null(GameObject.Find("ClaimLoading"));

        Do("type ReferralCode GW00300099");
        Do("click ClaimOk");
        // An unknown id goes to the backend, so the test waits for the loading indicator to close
        // before it reads the error.
        Assert.True(Until(() => GameObject.Find("ClaimLoading") == null));
        Assert.Equal("ClaimError: Invalid referral code", Do("show ClaimError"));

        Do("type ReferralCode GW00300077");
        Do("click ClaimOk");
        Assert.True(Until(() => Do("show ClaimSuccess") == "ClaimSuccess: Referral code claimed!"));
        Assert.Null(GameObject.Find("ClaimError"));
        // Both players end at 8000, which is 3000 above the 5000 the lobby player starts with.
        Assert.Equal((8000L, 8000L), (player.Credits, friend.Credits));
    }

    [Fact]
    public void FreeChipsShowsThePlayersIdAndSharesItInTheInvite()
    {
        ToLobby();
        Do("click FreeChips");
        Assert.Equal("ReferralCodeText: GW00300042", Do("show ReferralCodeText"));
        Assert.Contains("enter my referral code GW00300042 and both of us", Printed(() => Do("click Share")));
    }

    [Fact]
    public void AChosenProfilePictureIsSavedAndShownInTheLobby()
    {
        ToLobby();
        Assert.Equal("ProfilePic: <Avatar1>\nProfilePicText: ProfilePic", Do("show ProfilePic"));
        Do("click ProfilePic");
        Do("click Pic3");

        // Picking Pic3 stores index 3 in prefs and swaps the lobby avatar.
        Assert.Equal(3, PlayerPrefs.GetInt("PlayerProfilePicIndex"));
        Assert.Equal("ProfilePic: <Avatar3>\nProfilePicText: ProfilePic", Do("show ProfilePic"));
        Assert.Null(GameObject.Find("SelectProfilePicPopup"));
    }

    [Fact]
    public void SettingsAreKeptAcrossRestartsAndItsButtonsOpenWhatTheySay()
    {
        // A temporary prefs file lets the settings be reloaded after Engine.Reset, as if the game
        // had restarted.
        string file = Path.GetTempFileName();
        try
        {
            PlayerPrefs.Load(file);
            ToLobby();
            Do("click Settings");
            // Each toggle is clicked once from its starting state, and the reload below expects
            // both stored as "false".
            Do("click Sounds");
            Do("click Vibrate");
            Assert.Contains("Application.OpenURL: http://roulette-site.example/frontend/index.php/welcome/terms_and_conditions", Printed(() => Do("click Terms")));
            Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/details?id=com.lornevex.RouletteNew", Printed(() => Do("click RateUs")));
            Do("click Aboutus");
            Do("click AboutClose");
            Do("click Support");
            Assert.NotNull(GameObject.Find("SupportPopup"));
            Do("click SupportClose");
            Do("click SettingsClose");
            Assert.Null(GameObject.Find("AboutusPopup") ?? GameObject.Find("SupportPopup") ?? GameObject.Find("SettingsPopup"));

            Engine.Reset();
            PlayerPrefs.Load(file);
            Assert.Equal(("false", "false"), (PlayerPrefs.GetString("sounds"), PlayerPrefs.GetString("vibrate")));
            Open("GameSelection");
            Do("click Settings");
            Frames(1);
            // After the reload, opening Settings is expected to tag both toggles "1".
            Assert.Equal(("1", "1"), (GameObject.Find("Sounds").tag, GameObject.Find("Vibrate").tag));
        }
        finally { File.Delete(file); PlayerPrefs.FilePath = null; }
    }
}
