using GameServer;
using UnityEngine;

/// <summary>A test against the stand-in server, started on a free loopback port, with the host's scenes.</summary>
public abstract class Online : Play, IDisposable
{
    protected readonly Server server = new Server(7);

    protected Online()
    {
        Program.Settings("127.0.0.1", server.Start(0));
        Scenes.Register();
    }

    public void Dispose() => server.Stop();

    protected static void Open(string scene)
    {
        Engine.LoadScene(scene);
        Frames(1);
    }

    /// <summary>A player's command, as the host takes it.</summary>
    protected static string Do(string command) => Commands.Run(command);

    /// <summary>
    /// Runs frames until the game gets there, letting replies arrive; false when it does not within
    /// the time. A scene loaded on the way has its first frame before this returns, as the host gives it.
    /// </summary>
    protected static bool Until(Func<bool> done, double seconds = 10)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(seconds);
        int loads = Engine.Loads;
        while (!done())
        {
            if (DateTime.UtcNow > end) return false;
            loads = Engine.Loads;
            Engine.Step();
            Thread.Sleep(1);
        }
        if (Engine.Loads != loads) Engine.Step();
        return true;
    }

    protected static bool InScene(string name) => Engine.CurrentScene == name;

    /// <summary>Types an id and password and presses login.</summary>
    protected static void SignIn(string id, string password)
    {
        Do("type UserId " + id);
        Do("type Password " + password);
        Do("click Login");
    }
}
