// The host: plays Unity's part. It builds the scenes the game loads, runs the frames in real time
// and passes on the player's commands from standard input. Settings:
//   --server HOST:PORT (127.0.0.1:9933)  --web URL (the web backend, http://127.0.0.1:9934/frontend/)  --facebook ID,FIRST,LAST,EMAIL (the profile sign-in gives)
//   --prefs FILE (where PlayerPrefs are kept between runs, casino.prefs)  --scene NAME (Login)
using System.Collections.Concurrent;
using System.Diagnostics;
using Facebook.Unity;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string server = "127.0.0.1:9933", prefs = "casino.prefs", scene = "Login";
        for (int i = 0; i + 1 < args.Length; i += 2)
            switch (args[i])
            {
                case "--server": server = args[i + 1]; break;
                case "--prefs": prefs = args[i + 1]; break;
                case "--web": Scenes.WebBase = args[i + 1]; break;
                case "--scene": scene = args[i + 1]; break;
                case "--facebook":
                    string[] f = args[i + 1].Split(',');
                    FB.Profile = new Dictionary<string, object> { ["id"] = f[0], ["first_name"] = f.ElementAtOrDefault(1) ?? "", ["last_name"] = f.ElementAtOrDefault(2) ?? "", ["email"] = f.ElementAtOrDefault(3) ?? "" };
                    break;
                default: Console.Error.WriteLine("unknown setting " + args[i]); return;
            }
        Settings(server.Split(':')[0], int.Parse(server.Split(':')[1]));
        PlayerPrefs.Load(prefs);
        Scenes.Register();

        var input = new BlockingCollection<string>();
        new Thread(() =>
        {
            using var stdin = new StreamReader(Console.OpenStandardInput());
            string line;
            while ((line = stdin.ReadLine()) != null) input.Add(line);
            input.CompleteAdding();
        }) { IsBackground = true }.Start();

        Engine.LoadScene(scene);
        var clock = Stopwatch.StartNew();
        int shown = 0;
        while (!Engine.QuitRequested)
        {
            // A scene shows itself, and takes input, once its objects have started.
            bool loaded = Engine.Loads != shown;
            if (loaded) Console.WriteLine("scene: " + Engine.CurrentScene);
            shown = Engine.Loads;
            Engine.Step();
            if (!loaded && DateTime.UtcNow >= Commands.WaitUntil)
            {
                if (input.TryTake(out string line))
                {
                    string answer = Commands.Run(line);
                    if (answer != null) Console.WriteLine(answer);
                }
                else if (input.IsCompleted) break;
            }
            long due = (long)(Engine.FrameCount * Time.fixedDeltaTime * 1000) - clock.ElapsedMilliseconds;
            if (due > 0) Thread.Sleep((int)due);
        }
        PlayerPrefs.Save();
    }

    /// <summary>Points the game at a server: the settings every connecting script reads.</summary>
    public static void Settings(string host, int port)
    {
        GameModel.ServerIP = host;
        GameModel.ServerPort = port;
    }
}
