// Stand-in for the game's web backend, which RestClient posts forms to: the chip plans, buying a
// plan and claiming a referral code, answered as JSON from the game server's own state.
using System.Net;
using System.Text;
using System.Text.Json;

namespace GameServer
{
    /// <summary>
    /// Answers form posts on a loopback HTTP listener with JSON built from the server's own state:
    /// buying a plan by its store key adds the plan's coins to the player, claiming another
    /// player's id as a referral code credits both players, and any other path lists the plans of
    /// the posted plan type. One background thread takes requests in turn, each under the state
    /// lock.
    /// </summary>
    public class Plan
    {
        public int id { get; set; }
        public string plan_name { get; set; }
        public string pur_type { get; set; } = "inapp";
        public string coins { get; set; }
        public string plan_price { get; set; }
        public string extra { get; set; } = "0";
        public string store_key { get; set; }
        public string is_active { get; set; } = "1";
        public string plan_for { get; set; } = "chips";
        public string plan_type { get; set; }
    }

    public partial class Server
    {
        public const int ReferralBonus = 3000;
        public readonly List<Plan> Plans = new List<Plan>
        {
            new Plan { id = 1, plan_name = "Pouch", coins = "5000", plan_price = "49", store_key = "chips_5000", plan_type = "android" },
            new Plan { id = 2, plan_name = "Bag", coins = "25000", plan_price = "199", store_key = "chips_25000", plan_type = "android" },
            new Plan { id = 3, plan_name = "Chest", coins = "100000", plan_price = "699", store_key = "chips_100000", plan_type = "android" },
        };
        readonly HashSet<(string, string)> referrals = new HashSet<(string, string)>();
        HttpListener web;

        /// <summary>Serves the backend on 127.0.0.1 (port 0: a free one) and returns the port.</summary>
        public int StartWeb(int port)
        {
            if (port == 0)
            {
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            web = new HttpListener();
            web.Prefixes.Add("http://127.0.0.1:" + port + "/");
            web.Start();
            new Thread(() =>
            {
                try { while (true) Respond(web.GetContext()); }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            return port;
        }

        void Respond(HttpListenerContext context)
        {
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            var form = System.Web.HttpUtility.ParseQueryString(body);
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            object answer;
            lock (state)
                answer = path.EndsWith("/welcome/buy_plan") ? BuyPlan(form["user_id"], form["plan_id"], form["reciept"])
                    : path.EndsWith("/referral_Add") ? ClaimReferral(form["user_id"], form["referral_code"])
                    : new { data = Plans.Where(p => p.plan_type == form["plan_type"]).ToArray() };
            byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes);
            context.Response.Close();
        }

        static object Status(bool ok, string message) => new { status = ok ? "true" : "false", message };

        object BuyPlan(string userId, string planId, string receipt)
        {
            Player p = Find(userId);
            Plan plan = Plans.FirstOrDefault(x => x.store_key == planId);
            if (p == null || plan == null || string.IsNullOrEmpty(receipt)) return Status(false, "Unknown player or plan");
            p.Credits += long.Parse(plan.coins);
            return Status(true, plan.coins + " chips added");
        }

        /// <summary>A code is another player's id; each player may claim each code once, and both get the bonus.</summary>
        object ClaimReferral(string userId, string code)
        {
            Player p = Find(userId), referrer = Find(code);
            if (p == null || referrer == null || referrer == p || !referrals.Add((userId, code))) return Status(false, "Invalid referral code");
            p.Credits += ReferralBonus;
            referrer.Credits += ReferralBonus;
            return Status(true, "Referral code claimed");
        }
    }
}
