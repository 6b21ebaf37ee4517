/*
 * Tests the landing screen against the test server. One test fills the registration form and
 * presses each request button, then reads the answers from LandingConnection.landingScreen and
 * from the requests the server logged. The other test reaches the lobby first, opens Landing,
 * expects a UserDetails request for the logged-in id, and expects a move to Login once the server
 * stops.
 */
using GameServer;
using UnityEngine;
using Xunit;

public class LandingTests : Online
{
    /// <summary>
    /// True if any logged request has this command and, when fits is given, passes it; with fits
    /// null, the command alone decides.
    /// </summary>
    bool ServerHeard(string cmd, Func<Sfs2X.Entities.Data.ISFSObject, bool> fits = null) => server.Heard.Any(h => h.cmd == cmd && (fits == null || fits(h.request)));

    [Fact]
    public void TheLandingScreenShowsThePlayerRegistersFromTheFormAndEachRequestIsAnswered()
    {
        Player demo = server.AddPlayer("demo_user", "pw");
        demo.Email = "demo@example.com";
        Open("Landing");
        Assert.True(Until(() => Do("show UserName") == "UserName: demo_user"));
        Assert.Equal("Email: demo@example.com", Do("show Email"));
        LandingConnection landing = LandingConnection.landingScreen;

        foreach (string field in new[] { "FormName Zed", "FormEmail zed@example.com", "FormPassword pw", "FormPinCode 12345", "FormPhone 5550100" })
            Do("type " + field);
        Do("click Register");
        // The first registered player is expected to get the id GW00300001.
        Assert.True(Until(() => server.Find("GW00300001") != null));
        // Exactly one registration request must reach the server for a single Register click.
        Assert.Single(server.Heard, h => h.cmd == "UserRegistration");
        Assert.Equal(("Zed", "zed@example.com", "5550100"), (server.Find("GW00300001").Name, server.Find("GW00300001").Email, server.Find("GW00300001").Phone));

        server.SetNextResult(Server.Roulette, "21");
        server.SetServerTime(40);
        foreach (string button in new[] { "WinningNoRoulete", "GetTime", "GetLastTenNumbers", "UpdateSessionId", "PlayerInformation", "GetNewId" })
            Do("click " + button);
        // The roulette result set above, 21, must come back as the number, and the session id must
        // be filled before the later checks run.
        Assert.True(Until(() => landing.number == 21 && landing.x != null && landing.sessionId != null));
        Assert.Equal(40, landing.time);
        Assert.Equal("21", landing.x[0]);
        Do("click CheckSessionId");
        Assert.True(Until(() => landing.IsValidSessionId));
        // The server clock is moved on by 30 before the winner is asked for, and the answer is
        // expected to be the same result, 21.
        server.Advance(30);
        Do("click WinnerSessionId");
        Assert.True(Until(() => landing.winnerSessionId == "21"));
        Assert.True(ServerHeard("PlayerGameInfo") && ServerHeard("SendNewUserIdForRegistration"));
    }

    [Fact]
    public void TheSharedConnectionLoadingScreenAsksForThePlayerAndALostConnectionGoesToLogin()
    {
        ToLobby();
        Open("Landing");
        // GW00300042 is the id that ToLobby's player carries, so the request must be made for the
        // logged-in player.
        Assert.True(Until(() => ServerHeard("UserDetails", q => q.GetUtfString("user_id") == "GW00300042")));
        server.Stop();
        Assert.True(Until(() => InScene("Login")));
    }
}
