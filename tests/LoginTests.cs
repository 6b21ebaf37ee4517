/*
 * Drives the login scene end to end against the in-process game server: plain sign-in, wrong and
 * empty passwords, the remember-me option, Facebook sign-in and its cancellation, registration,
 * password recovery and the forced-upgrade prompt. Each test seeds server players with AddPlayer,
 * opens the Login scene, acts through text commands passed to Do, and then checks both what the
 * screen shows and what the server or PlayerPrefs now hold. Until is used wherever the answer
 * comes back from the server, so a test only goes on once the condition has been met.
 */
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class LoginTests : Online
{
    [Fact]
    public void SigningInLoadsTheGamesAndTheBalanceThenTheLobby()
    {
        // The current culture is saved so it can be put back in the finally block, which keeps the
        // German format from leaking into later tests even if ToLobby throws.
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        // German formatting uses a comma as the decimal mark and a dot for thousands, so the 7500
        // checks below pass only if the balance is read and written in a way that does not depend
        // on the current culture.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try { ToLobby(7500); }
        finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
        Assert.Equal(7500, GameModel.mTotalCoin);
        Assert.Equal(new[] { "roulette", "CrownAndAnchor", "MagicalCompass" }, GameModel.GameList.Keys);
        // The user id is stored encrypted with the default key, and decrypting it must give back
        // the id that signed in.
        Assert.Equal("GW00300042", StringEncryption.Decrypt(PlayerPrefs.GetString("USERNAME"), StringEncryption.mDefaultKey));
    }

    [Fact]
    public void AWrongPasswordShowsTheServersMessageAndTheNextTryGetsIn()
    {
        server.AddPlayer("GW00300042", "secret");
        Open("Login");
        SignIn("GW00300042", "guess");

        // The message text must be exactly the server's WrongPassword constant, and the extra
        // pause gives the reply time to arrive.
        Assert.True(Until(() => Do("show Message") == "MessageText: " + GameServer.Server.WrongPassword, pause: 20));
        // After the failure the id field is empty again, yet the second attempt with the right
        // password still reaches the lobby.
        Assert.True(Until(() => Do("show UserId") == "UserId: []"), "the login screen is shown afresh");
        SignIn("GW00300042", "secret");
        Assert.True(Until(() => InScene("GameSelection")));
    }

    [Fact]
    public void AnEmptyFieldSendsNothing()
    {
        server.AddPlayer("GW00300042", "secret");
        Open("Login");
        SignIn("GW00300042", "");
        Frames(20);

        // A blank password must not open a server connection at all, and the typed id stays in its
        // field.
        Assert.Null(SmartFoxConnection.Connection is { IsConnected: true } ? "connected" : null);
        Assert.Equal("UserId: [GW00300042]", Do("show UserId"));
    }

    [Theory]
    [InlineData(true, "[GW00300042]", "[secret]")]
    [InlineData(false, "[]", "[]")]
    public void RememberMeFillsTheFieldsAtTheNextStart(bool remember, string id, string password)
    {
        server.AddPlayer("GW00300042", "secret");
        Open("Login");
        if (remember) Do("click Remember");
        SignIn("GW00300042", "secret");
        Assert.True(Until(() => InScene("GameSelection")));

        Open("Login");
        // With remember-me clicked, the next visit to Login refills both fields; without it, both
        // stay empty.
        Assert.Equal("UserId: " + id, Do("show UserId"));
        Assert.Equal("Password: " + password, Do("show Password"));
    }

    [Fact]
    public void FacebookSignInRegistersThePlayerAndGetsIn()
    {
        // The fake Facebook profile makes the Facebook button succeed, and it is reset to null in
        // finally so later tests see a cancelled login.
        FB.Profile = new Dictionary<string, object> { ["id"] = "1234", ["first_name"] = "Ann", ["last_name"] = "Lee", ["email"] = "ann@example.com" };
        try
        {
            Open("Login");
            Do("click Facebook");
            Assert.True(Until(() => InScene("GameSelection")));
        }
        finally { FB.Profile = null; }
        GameServer.Player player = server.Find(PlayerPrefs.GetString(GameModel.KEY_userid));
        // The server player holds the Facebook id, the first and last names joined by a space, and
        // the user type Facebook.
        Assert.Equal(("1234", "Ann Lee", "Facebook"), (player.FacebookId, player.Name, player.UserType));
    }

    [Fact]
    public void ACancelledFacebookSignInSaysSo()
    {
        Open("Login");
        Do("click Facebook");
        Assert.Equal("Validation: facebook login cancelled.", Do("show Validation"));
        Assert.True(InScene("Login"));
    }

    [Fact]
    public void RegisteringFromTheFormMakesThePlayerAndGetsIn()
    {
        Open("Login");
        Do("click Register");
        Do("type Email bob@example.com");
        Do("type NewPassword pw1");
        Do("type Phone 5550100");
        Do("click SignUp");

        Assert.True(Until(() => InScene("GameSelection")));
        GameServer.Player player = server.Find(PlayerPrefs.GetString(GameModel.KEY_userid));
        // The player the server creates keeps exactly the email, password and phone typed into the
        // form.
        Assert.Equal(("bob@example.com", "pw1", "5550100"), (player.Email, player.Password, player.Phone));
    }

    [Fact]
    public void ARefusedRegistrationShowsWhy()
    {
        server.AddPlayer("bob@example.com", "pw");
        Open("Login");
        Do("click Register");
        Do("type Email bob@example.com");
        Do("type NewPassword pw1");
        Do("click SignUp");

        // Registering an email the server already knows is refused, and its reason is shown in the
        // Validation field.
        Assert.True(Until(() => Do("show Validation") == "Validation: Email id already registered"));
        Assert.True(InScene("Login"));
    }

    [Fact]
    public void ForgotPasswordAnswersAndOnSuccessGoesBackToLogin()
    {
        server.AddPlayer("bob@example.com", "pw");
        Open("Login");
        Do("click ForgotPassword");
        Do("type ForgotEmail nobody@example.com");
        Do("click SendPassword");
        Assert.True(Until(() => Do("show Validation") == "Validation: " + GameServer.Server.UnknownEmail));
        // An unknown email leaves the forgot-password panel open, with the typed address still in
        // its field, so it can be corrected.
        Assert.Equal("ForgotEmail: [nobody@example.com]", Do("show ForgotEmail"));

        Do("type ForgotEmail bob@example.com");
        Do("click SendPassword");
        Assert.True(Until(() => Do("show Validation") == "Validation: " + GameServer.Server.PasswordSent));
        // A successful send closes the forget panel and brings back the login panel.
        Assert.Null(GameObject.Find("ForgetPanel"));
        Assert.NotNull(GameObject.Find("LoginPanel"));
    }

    [Theory]
    [InlineData("click UpgradeYes", "Application.OpenURL: http://127.0.0.1/app")]
    [InlineData("click UpgradeNo", "")]
    public void ANewerAppVersionAsksForTheUpgradeInsteadOfTheLobby(string answer, string opened)
    {
        // The server reports a newer app version than the client, so signing in shows the upgrade
        // message instead of the lobby.
        server.AppVersion = "2.0";
        server.AddPlayer("GW00300042", "secret");
        Open("Login");
        SignIn("GW00300042", "secret");
        Assert.True(Until(() => GameObject.Find("UpgradeMsg") != null));

        string printed = Printed(() =>
        {
            Do(answer);
            Assert.True(Until(() => Engine.QuitRequested), "the logout is answered and the game ends");
        });
        // Yes must print the OpenURL call first; for No the expected prefix is empty, which any
        // output matches. Either answer then ends in a quit request and the Login scene.
        Assert.StartsWith(opened, printed);
        Assert.True(InScene("Login"));
    }
}
