using GameServer;
using UnityEngine;

/// <summary>A test against the stand-in server, started on a free loopback port, with the host's scenes.</summary>
public abstract class Online : Play, IDisposable
{
    protected readonly Server server = new Server(7);

    protected Online()
    {
        server.Clock = () => Time.time;
        Program.Settings("127.0.0.1", server.Start(0));
        Scenes.WebBase = "http://127.0.0.1:" + server.StartWeb(0) + "/frontend/";
        Scenes.Register();
    }

    public void Dispose() => server.Stop();

    protected static void Open(string scene)
    {
        Engine.LoadScene(scene);
        Frames(1);
    }

    /// <summary>A player's command, as the host takes it: after a frame.</summary>
    protected static string Do(string command)
    {
        Engine.Step();
        return Commands.Run(command);
    }

    /// <summary>
    /// Runs frames until the game gets there, letting replies arrive; false when it does not within
    /// the time. A scene loaded on the way has its first frame before this returns, as the host gives it.
    /// A pause of 20 ms paces the frames in real time, as the host does.
    /// </summary>
    protected static bool Until(Func<bool> done, double seconds = 10, int pause = 1)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(seconds);
        int loads = Engine.Loads;
        while (!done())
        {
            if (DateTime.UtcNow > end) return false;
            loads = Engine.Loads;
            Engine.Step();
            Thread.Sleep(pause);
        }
        if (Engine.Loads != loads) Engine.Step();
        return true;
    }

    protected static bool InScene(string name) => Engine.CurrentScene == name;

    /// <summary>Signs a new player in from the login screen and waits for the lobby.</summary>
    protected GameServer.Player ToLobby(long credits = 5000)
    {
        GameServer.Player player = server.AddPlayer("GW00300042", "secret", credits);
        Open("Login");
        SignIn(player.Id, player.Password);
        if (!Until(() => InScene("GameSelection"))) throw new Xunit.Sdk.XunitException("the lobby was not reached");
        return player;
    }

    /// <summary>What the game prints on standard output while it does something.</summary>
    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>Types an id and password and presses login.</summary>
    protected static void SignIn(string id, string password)
    {
        Do("type UserId " + id);
        Do("type Password " + password);
        Do("click Login");
    }
}
