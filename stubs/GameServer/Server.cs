// Stand-in for the game's SmartFox server: it accepts zone logins and logouts on 127.0.0.1 and
// answers the extension commands the client reads (../../../shared/server-commands.md), from its
// own in-memory state: players, credits, stakes, and each game's rounds on one 60-second clock.
using System.Net;
using System.Net.Sockets;
using Sfs2X.Core;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public class Player
    {
        public string Id, Password, Name = "", Email = "", Dob = "", Phone = "", Address = "", UserType = "User", FacebookId = "", ProfilePic = "";
        public long Credits = 5000;
        public int Serial;
        /// <summary>Roulette: the 156 stakes and the 37 per-number winnings the client last sent.</summary>
        public string RouletteBets = "";
        public int[] RouletteWinnings = new int[37];
        public int RouletteTotalBet;
        /// <summary>The round the roulette stakes were sent in, or -1.</summary>
        public long RouletteRound = -1;
        /// <summary>The live bets heard this round: command, numbers and coins.</summary>
        public readonly List<(string command, int[] numbers, int coins)> LiveBets = new List<(string, int[], int)>();
        /// <summary>Crown and Anchor's six face stakes, Magical Compass's ten.</summary>
        public int[] CrownBets = new int[6], CompassBets = new int[10];
    }

    public partial class Server
    {
        public const int Roulette = 1, CrownAndAnchor = 2, MagicalCompass = 3;
        public const string LoginOk = "User Login Successfully.", WrongPassword = "Invalid Username or password.Please try again!!", NoSuchUser = "User not exists!!";
        public const string PasswordSent = "Your password has been sent to your mail id.Please check!", UnknownEmail = "Email id is not registered!!";

        readonly object state = new object();
        readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
        readonly Dictionary<(int game, long round), string> results = new Dictionary<(int, long), string>();
        readonly System.Random random;
        readonly DateTime started = DateTime.UtcNow;
        TcpListener listener;
        double shift;
        int nextId = 1, guests;

        public string AppVersion = "1.0";
        public string AppUrl = "http://127.0.0.1/app";

        public Server(int? seed = null) { random = seed.HasValue ? new System.Random(seed.Value) : new System.Random(); }

        // ---- the round clock -------------------------------------------------------------

        /// <summary>What the clock runs on: real seconds since the start, unless a test gives it the game's time.</summary>
        public Func<double> Clock;

        /// <summary>Seconds since the clock began; every game's round is the same 60 seconds of it.</summary>
        public double Elapsed { get { lock (state) return (Clock?.Invoke() ?? (DateTime.UtcNow - started).TotalSeconds) + shift; } }
        public int ServerTime => (int)(Elapsed % 60);
        /// <summary>Moves the clock on (tests use it so that none waits out a round).</summary>
        public void Advance(double seconds) { lock (state) shift += seconds; }
        /// <summary>Sets the second of the current round.</summary>
        public void SetServerTime(double second) => Advance(second - Elapsed % 60);

        long Round => (long)(Elapsed / 60);
        /// <summary>The round whose end is nearest: the one a result asked for near the turn of a round belongs to.</summary>
        long Decided => (long)((Elapsed + 30) / 60) - 1;

        /// <summary>The result of a game's round, drawn once: roulette 0–36, Crown and Anchor three faces 1–6, Magical Compass 0–19.</summary>
        public string Result(int game, long round)
        {
            lock (state)
            {
                if (!results.TryGetValue((game, round), out string r))
                    results[(game, round)] = r = game == CrownAndAnchor ? string.Concat(Enumerable.Range(0, 3).Select(_ => random.Next(1, 7)))
                        : random.Next(0, game == MagicalCompass ? 20 : 37).ToString();
                return r;
            }
        }

        /// <summary>Fixes the result of the round being decided now, so that a test can make a bet win or lose.</summary>
        public void SetNextResult(int game, string result) { lock (state) results[(game, Decided < Round ? Round : Decided)] = result; }
        public string CurrentResult(int game) => Result(game, Decided);
        string SessionId(int game, long round) => "S" + game + "-" + round;
        IEnumerable<string> History(int game, int count) => Enumerable.Range(0, count).Select(i => Result(game, Decided - i));

        // ---- players ---------------------------------------------------------------------

        public Player AddPlayer(string id, string password, long credits = 5000)
        {
            lock (state)
            {
                var p = new Player { Id = id, Password = password, Name = id, Email = id.Contains('@') ? id : "", Credits = credits, Serial = players.Count + 1 };
                players[id] = p;
                return p;
            }
        }

        public Player Find(string id) { lock (state) return id != null && players.TryGetValue(id, out Player p) ? p : null; }
        Player ByEmail(string email) => players.Values.FirstOrDefault(p => p.Email != "" && p.Email.Equals(email, StringComparison.OrdinalIgnoreCase));

        /// <summary>The next free player id; the fifth character, 3, makes the player an ordinary user.</summary>
        string NewId(bool take = true)
        {
            while (players.ContainsKey("GW003" + nextId.ToString("00000"))) nextId++;
            return "GW003" + (take ? nextId++ : nextId).ToString("00000");
        }

        /// <summary>Settings from a command line: "ID:PASSWORD[:CREDITS[:CROWN_STAKES[:COMPASS_STAKES]]]", stakes as comma lists.</summary>
        public Player AddPlayer(string spec)
        {
            string[] parts = spec.Split(':');
            Player p = AddPlayer(parts[0], parts.Length > 1 ? parts[1] : "", parts.Length > 2 ? long.Parse(parts[2]) : 5000);
            if (parts.Length > 3) Stakes(parts[3]).CopyTo(p.CrownBets, 0);
            if (parts.Length > 4) Stakes(parts[4]).CopyTo(p.CompassBets, 0);
            return p;
        }

        static int[] Stakes(string list) => list.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();

        // ---- connections -----------------------------------------------------------------

        /// <summary>Listens on 127.0.0.1 (port 0: a free one) and returns the port.</summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        readonly List<TcpClient> clients = new List<TcpClient>();

        /// <summary>Stops listening and drops every connection.</summary>
        public void Stop()
        {
            listener?.Stop();
            web?.Close();
            lock (clients) clients.ForEach(c => c.Dispose());
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients) clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                Stream stream = client.GetStream();
                try
                {
                    SFSObject message;
                    while ((message = Wire.Read(stream)) != null)
                    {
                        var reply = new SFSObject();
                        switch (message.GetUtfString("t"))
                        {
                            case "login":
                                string user = message.GetUtfString("user");
                                reply.PutUtfString("t", "login");
                                // The zone name is echoed back whatever it is, so a login to any
                                // zone succeeds here, whereas SmartFoxServer 2X answers a login to
                                // a zone it does not have with a login error.
                                reply.PutUtfString("zone", message.GetUtfString("zone"));
                                reply.PutUtfString("user", user == "" ? "Guest#" + Interlocked.Increment(ref guests) : user);
                                break;
                            case "logout":
                                reply.PutUtfString("t", "logout");
                                break;
                            case "ext":
                                string cmd = message.GetUtfString("cmd");
                                ISFSObject answer;
                                while (Holding?.Invoke(cmd) == true) Thread.Sleep(10);
                                lock (state) answer = Answer(cmd, message.GetSFSObject("params"));
                                if (answer == null) continue;
                                reply.PutUtfString("t", "ext");
                                reply.PutUtfString("cmd", cmd);
                                reply.PutSFSObject("params", answer);
                                break;
                            // Any other request type, such as joining a room, is dropped with no
                            // reply in this stub, whereas SmartFoxServer 2X answers such requests
                            // with a success or an error event.
                            default:
                                continue;
                        }
                        Wire.Write(stream, reply);
                    }
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
            }
        }

        // ---- the extension commands ------------------------------------------------------

        /// <summary>While this is true for a command, its answer and those after it wait (tests use it to make a reply late).</summary>
        public Func<string, bool> Holding;

        /// <summary>Every extension command heard, in order (for tests).</summary>
        public readonly System.Collections.Concurrent.ConcurrentQueue<(string cmd, ISFSObject request)> Heard = new System.Collections.Concurrent.ConcurrentQueue<(string, ISFSObject)>();

        /// <summary>The reply to one command, or null for the commands no client handler reads.</summary>
        public ISFSObject Answer(string cmd, ISFSObject q)
        {
            Heard.Enqueue((cmd, q));
            var a = new SFSObject();
            Player p = Find(q.GetUtfString("user_id") ?? q.GetUtfString("userid") ?? q.GetUtfString("user_Id"));
            int game = q.ContainsKey("gameTypeId") ? q.GetInt("gameTypeId") : Roulette;
            a.PutUtfString("dbResult", "true");
            switch (cmd)
            {
                case "UserRegistration": return Register(q, a);
                case "LoginRequest": return Login(Find(q.GetUtfString("user_Id")), q.GetUtfString("password"), a);
                case "LoginRequest1": return Login(ByEmail(q.GetUtfString("email") ?? ""), q.GetUtfString("password"), a);
                case "ForgotPassword":
                    a.PutUtfString("ForgotPassword", ByEmail(q.GetUtfString("email") ?? "") != null ? PasswordSent : UnknownEmail);
                    break;
                case "LogoutRequest": break;
                case "GetAllGames":
                    a.PutIntArray("gameIdList", new[] { Roulette, CrownAndAnchor, MagicalCompass });
                    a.PutUtfStringArray("gameNameList", new[] { "roulette", "CrownAndAnchor", "MagicalCompass" });
                    break;
                case "PlayerGameInfo":
                    if (p == null) return Refuse(a, "errorMessage", NoSuchUser);
                    bool decided = p.RouletteRound >= 0 && p.RouletteRound <= Decided;
                    int won = decided ? p.RouletteWinnings[int.Parse(Result(Roulette, p.RouletteRound))] : 0;
                    if (decided && won == 0) ClearRoulette(p);
                    a.PutInt("winningNumber", int.Parse(CurrentResult(Roulette)));
                    a.PutLong("credits", p.Credits);
                    a.PutInt("totalbetAmt", p.RouletteTotalBet);
                    a.PutInt("winAmt", won);
                    a.PutIntArray("betsArray", p.RouletteWinnings);
                    a.PutUtfString("session_id", SessionId(Roulette, Round));
                    a.PutUtfString("bets", p.RouletteBets);
                    break;
                case "CheckUserEntryInDb":
                    a.PutUtfString("userEntryMessage", p == null ? NoSuchUser : "Entry made for " + q.GetUtfString("game_type"));
                    if (p == null) a.PutUtfString("dbResult", "false");
                    break;
                case "CurrentGameSessionId":
                case "sendSessionIdOfRullete":
                    a.PutUtfString("session_id", SessionId(game, Round));
                    break;
                case "LastTenGameWinningNumber":
                    a.PutUtfString("lastTenData", string.Join(",", History(game, 10)) + ",");
                    break;
                case "ten_dataForRullet":
                    a.PutUtfString("last10DataRult", string.Join(",", History(Roulette, 10)));
                    break;
                case "ServerTimer":
                    a.PutInt("serverTime", ServerTime);
                    break;
                case "sec":
                    a.PutInt("sec", ServerTime);
                    break;
                case "WinningNumberofRuletteGame":
                    a.PutInt("winningNumber", int.Parse(CurrentResult(Roulette)));
                    break;
                case "WinningNoRoulete":
                    a.PutInt("result_wheel_roul", int.Parse(CurrentResult(Roulette)));
                    break;
                case "WinningNumberOfGame":
                    a.PutUtfString("winningNumber", CurrentResult(game));
                    break;
                case "SessionValid":
                    a.PutBool("Availability", (q.GetUtfString("SessionID") ?? "") == SessionId(game, Round));
                    break;
                case "WinnerSessionId":
                    string[] session = (q.GetUtfString("sessionID") ?? "").TrimStart('S').Split('-');
                    a.PutUtfString("result_wheel", session.Length == 2 && int.TryParse(session[0], out int g) && long.TryParse(session[1], out long r) && r <= Decided ? Result(g, r) : "");
                    break;
                case "UserDetails":
                    if (p == null) return Refuse(a, "errorMessage", NoSuchUser);
                    foreach (var (key, value) in new[] { ("userId", p.Id), ("name", p.Name), ("tpin", ""), ("balance", p.Credits.ToString()), ("password", p.Password),
                        ("dob", p.Dob), ("country", "0"), ("state", "1"), ("city", "1"), ("address", p.Address), ("pincode", ""), ("phoneNumber", p.Phone),
                        ("agent_id", ""), ("manager_id", ""), ("email", p.Email) })
                        a.PutUtfString(key, value);
                    a.PutInt("loginStatus", 1);
                    a.PutInt("credits", (int)p.Credits);
                    a.PutInt("game_in", 0);
                    break;
                case "SendNewUserIdForRegistration":
                    a.PutUtfString("newUserId", NewId(false));
                    break;
                case "PlayerGameInfoOfCrownAnchor":
                    if (p == null) return Refuse(a, "errorMessage", NoSuchUser);
                    a.PutUtfString("bets", string.Concat(p.CrownBets.Select(b => b + ",")));
                    a.PutInt("winnerAmount", 0);
                    a.PutInt("winningNumber", int.Parse(CurrentResult(CrownAndAnchor)));
                    a.PutInt("credits", (int)p.Credits);
                    a.PutInt("totalbet", p.CrownBets.Sum());
                    a.PutUtfString("session_id", SessionId(CrownAndAnchor, Round));
                    a.PutIntArray("betsArray", CrownPayouts(p.CrownBets));
                    break;
                case "FetchLastFiveDataForCrownAnchor":
                    a.PutUtfStringArray("lastFiveDataList", History(CrownAndAnchor, 5).ToArray());
                    break;
                case "FetchPlayerGameInfoOfMagicalCompass":
                    if (p == null) return Refuse(a, "errorMessage", NoSuchUser);
                    a.PutUtfString("bets", string.Concat(p.CompassBets.Select(b => b + ",")));
                    a.PutInt("winAmt", 0);
                    a.PutInt("winningNumber", int.Parse(CurrentResult(MagicalCompass)));
                    a.PutInt("credits", (int)p.Credits);
                    a.PutInt("totalbetAmt", p.CompassBets.Sum());
                    a.PutUtfString("session_id", SessionId(MagicalCompass, Round));
                    break;
                case "CheckAndUpdateUserCreditsValidity":
                    if (p == null) return Refuse(a, "updationMessage", NoSuchUser);
                    p.Credits = q.GetLong("credits");
                    string[] all = (q.GetUtfString("allBets") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);
                    if (all.Length == 156)
                    {
                        p.RouletteBets = q.GetUtfString("allBets");
                        p.RouletteWinnings = (q.GetUtfString("bets") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
                        p.RouletteTotalBet = q.GetInt("totalbets");
                        p.RouletteRound = Round;
                    }
                    else if (all.Length == 6) p.CrownBets = all.Select(int.Parse).ToArray();
                    a.PutUtfString("updationMessage", "Credits updated");
                    break;
                case "UpdateLiveGameBalance":
                    a.PutUtfString("updateLiveGameBalanceMessage", p == null ? NoSuchUser : "Balance updated");
                    if (p == null) a.PutUtfString("dbResult", "false");
                    break;
                case "UpdateUserProfitDailyStatus":
                    a.PutUtfString("updationMessage", "");
                    break;
                case "UpdateUserCredits":
                    if (p == null) return Refuse(a, "updationMessage", NoSuchUser);
                    p.Credits += q.GetInt("winAmt");
                    if (game == Roulette) ClearRoulette(p);
                    a.PutUtfString("updationMessage", "Credits updated with " + q.GetInt("winAmt"));
                    break;
                case "UpdateWinnerAmtAfterTake":
                    a.PutUtfString("afterTakeUpdationMessage", p == null ? "false" : "true");
                    break;
                case "liveUpdateAmt":
                    a.PutInt("liveUpdateAmt", 0);
                    break;
                case "LiveBetsHandler":
                    if (p == null) return Refuse(a, "result", "false");
                    string command = q.GetUtfString("COMMAND_KEY");
                    if (command == "COMMAND_QUIT") p.LiveBets.Clear();
                    else p.LiveBets.Add((command, q.GetIntArray("betno") ?? new[] { q.GetInt("betno") }, q.GetInt("coins")));
                    a.PutUtfString("result", "true");
                    break;
                default:
                    return null;
            }
            return a;
        }

        static void ClearRoulette(Player p)
        {
            p.RouletteBets = "";
            p.RouletteWinnings = new int[37];
            p.RouletteTotalBet = 0;
            p.RouletteRound = -1;
            p.LiveBets.Clear();
        }

        static ISFSObject Refuse(ISFSObject a, string key, string message)
        {
            a.PutUtfString("dbResult", "false");
            a.PutUtfString(key, message);
            return a;
        }

        /// <summary>What each of the 216 outcomes 111…666 pays for these face stakes: each face shown pays its stake times one more than the times it shows.</summary>
        public static int[] CrownPayouts(int[] stakes) =>
            (from a in Enumerable.Range(1, 6) from b in Enumerable.Range(1, 6) from c in Enumerable.Range(1, 6)
             select Enumerable.Range(1, 6).Sum(f => { int n = (a == f ? 1 : 0) + (b == f ? 1 : 0) + (c == f ? 1 : 0); return n > 0 ? stakes[f - 1] * (n + 1) : 0; })).ToArray();

        ISFSObject Login(Player p, string password, ISFSObject a)
        {
            a.PutUtfString("loginMessage", p == null ? NoSuchUser : p.Password != password ? WrongPassword : LoginOk);
            if (p == null || p.Password != password) return a;
            a.PutUtfString("app_version", AppVersion);
            a.PutUtfString("app_url", AppUrl);
            a.PutInt("Sno", p.Serial);
            a.PutUtfString("userid", p.Id);
            return a;
        }

        /// <summary>Registration from the sign-in service (userName, facebookID…), the login screen's form (email, pass…) or the landing screen (user_Id, name…).</summary>
        ISFSObject Register(ISFSObject q, ISFSObject a)
        {
            if (q.ContainsKey("user_Id"))
            {
                string id = q.GetUtfString("user_Id");
                bool taken = id == "" || players.ContainsKey(id);
                if (!taken) Fill(AddPlayer(id, q.GetUtfString("password")), q.GetUtfString("name"), q.GetUtfString("email"), q.GetUtfString("dob"), q.GetUtfString("phone_number"), q.GetUtfString("address"));
                a.PutUtfString("registeredUserId", taken ? "" : id);
                a.PutUtfString("registrationMessage", taken ? "User id already registered" : "Registration successful");
                return a;
            }
            Player p;
            if (q.ContainsKey("facebookID"))
            {
                string fb = q.GetUtfString("facebookID");
                p = players.Values.FirstOrDefault(x => x.FacebookId != "" && x.FacebookId == fb);
                if (p == null)
                {
                    p = AddPlayer(NewId(), random.Next(100000, 999999).ToString());
                    Fill(p, q.GetUtfString("userName"), q.GetUtfString("email"), "", "", "");
                    p.FacebookId = fb;
                    p.UserType = q.GetUtfString("userType");
                    p.ProfilePic = q.GetUtfString("profilePicURL");
                }
            }
            else
            {
                string email = q.GetUtfString("email") ?? "", pass = q.GetUtfString("pass") ?? "";
                string refusal = email == "" || pass == "" ? "Email and password are required" : ByEmail(email) != null ? "Email id already registered" : null;
                if (refusal != null)
                {
                    a.PutUtfString("result", "false");
                    a.PutUtfString("msg", refusal);
                    return a;
                }
                p = Fill(AddPlayer(NewId(), pass), email, email, q.GetUtfString("dob"), q.GetUtfString("ph_number"), q.GetUtfString("addr"));
            }
            a.PutUtfString("result", "true");
            a.PutUtfString("userid", p.Id);
            a.PutUtfString("name", p.Name);
            a.PutUtfString("password", p.Password);
            a.PutUtfString("profile_pic_url", p.ProfilePic);
            a.PutUtfString("usertype", p.UserType);
            return a;
        }

        static Player Fill(Player p, string name, string email, string dob, string phone, string address)
        {
            p.Name = name ?? "";
            p.Email = email ?? "";
            p.Dob = dob ?? "";
            p.Phone = phone ?? "";
            p.Address = address ?? "";
            return p;
        }
    }
}
