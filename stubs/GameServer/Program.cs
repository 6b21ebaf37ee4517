// The stand-in game server's command line:
//   --port N (9933)  --web-port N (9934, the web backend)  --seed N  --version V (the app version it reports, "1.0")
//   --player ID:PASSWORD[:CREDITS[:CROWN_STAKES[:COMPASS_STAKES]]]  (repeatable)
namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 9933, webPort = 9934;
            int? seed = null;
            var specs = new List<string>();
            string version = "1.0";
            for (int i = 0; i + 1 < args.Length; i += 2)
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--web-port": webPort = int.Parse(args[i + 1]); break;
                    case "--seed": seed = int.Parse(args[i + 1]); break;
                    case "--version": version = args[i + 1]; break;
                    case "--player": specs.Add(args[i + 1]); break;
                    default: Console.Error.WriteLine("unknown setting " + args[i]); return;
                }
            var server = new Server(seed) { AppVersion = version };
            foreach (string spec in specs) server.AddPlayer(spec);
            Console.WriteLine("Web backend on http://127.0.0.1:" + server.StartWeb(webPort) + "/frontend/");
            Console.WriteLine("Game server on 127.0.0.1:" + server.Start(port));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
