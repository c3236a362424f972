// Stand-in for the game's server: the app-init JSON and POST /protocol.php (form field `data`),
// PHPSESSID sessions, each player's records kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 8411;
            string version = "1.0.0";
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--version") version = args[i + 1];
            }
            Server server = Server.Start(port, version);
            Console.WriteLine("Game server stand-in listening on " + server.BaseUrl + "/ (version " + version + ")");
            Thread.Sleep(Timeout.Infinite);
        }
    }

    public class Server : IDisposable
    {
        class Player
        {
            public JsonObject Member = new JsonObject();
            public JsonObject Map = new JsonObject();
            public Dictionary<string, Dictionary<string, JsonObject>> Groups = new();
            public Dictionary<string, string> Payloads = new();
        }

        // CMDG, CMD prefix, key field, list reply key, has Delete
        static readonly string[][] Tables =
        {
            new[] { "item", "Item", "i_idx", "ItemList", "1" },
            new[] { "illustrator", "Illu", "i_idx", "IlluList", "1" },
            new[] { "family", "aFamily", "f_idx", "FamilyList", "" },
            new[] { "boss", "Boss", "map_idx", "BossList", "" },
            new[] { "city", "City", "c_idx", "CityList", "" },
            new[] { "aurora", "AuroraSp", "a_idx", "AuroraSpList", "" },
            new[] { "aurora", "Aurora", "a_idx", "AuroraList", "" },
            new[] { "skill", "Skill", "s_idx", "SkillList", "" },
        };

        readonly HttpListener listener = new HttpListener();
        readonly string version;
        readonly object gate = new object();
        readonly Dictionary<string, Player> players = new();
        readonly Dictionary<string, Player> sessions = new();

        public string BaseUrl { get; private set; }

        Server(string version) { this.version = version; }

        public static Server Start(int port, string version = "1.0.0")
        {
            for (int attempt = 0; ; attempt++)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, port);
                probe.Start(); // port 0: the system picks a free one; HttpListener then binds it
                Server server = new Server(version) { BaseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port };
                probe.Stop();
                server.listener.Prefixes.Add(server.BaseUrl + "/");
                try { server.listener.Start(); }
                catch (HttpListenerException) when (port == 0 && attempt < 10) { continue; }
                new Thread(server.Loop) { IsBackground = true }.Start();
                return server;
            }
        }

        public void Stop()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }

        public void Dispose() { Stop(); }

        void Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            try
            {
                HttpListenerRequest req = ctx.Request;
                Cookie cookie = req.Cookies["PHPSESSID"];
                string sid = cookie != null && cookie.Value != "" ? cookie.Value : Guid.NewGuid().ToString("N");
                ctx.Response.AppendHeader("Set-Cookie", "PHPSESSID=" + sid + "; path=/");
                string path = req.Url.AbsolutePath;
                JsonObject reply = null;
                string what = req.HttpMethod + " " + path;
                if (req.HttpMethod == "GET" && (path == "/init/app_init.json.txt" || path == "/appInit/180321_1appInit.json.txt"))
                    reply = new JsonObject { ["version"] = version, ["notice"] = "" };
                else if (req.HttpMethod == "POST" && path == "/protocol.php")
                {
                    string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                    string data = null;
                    foreach (string pair in body.Split('&'))
                    {
                        int eq = pair.IndexOf('=');
                        if (eq > 0 && WebUtility.UrlDecode(pair.Substring(0, eq)) == "data") data = WebUtility.UrlDecode(pair.Substring(eq + 1));
                    }
                    JsonObject request = null;
                    try { request = JsonNode.Parse(data ?? "") as JsonObject; }
                    catch (Exception) { }
                    if (request == null) reply = Fail();
                    else lock (gate) reply = Handle(sid, request);
                    what = request == null ? "bad data" : Str(request["CMDG"]) + "/" + Str(request["CMD"]);
                    if (what.StartsWith("inapp/InappPay") && what != "inapp/InappPay") what += " " + request.ToJsonString();
                }
                if (reply == null) ctx.Response.StatusCode = 404;
                else ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.Close(Encoding.UTF8.GetBytes(reply == null ? "" : reply.ToJsonString()), false);
                Console.WriteLine(what + " -> " + (reply == null ? "404" : reply["result"] != null ? "result " + reply["result"] : "ok"));
            }
            catch (Exception e)
            {
                Console.WriteLine("request failed: " + e.Message);
                try { ctx.Response.Abort(); } catch (Exception) { }
            }
        }

        static JsonObject Fail() { return new JsonObject { ["result"] = 0 }; }

        static JsonObject Ok() { return new JsonObject { ["result"] = 1 }; }

        static string Str(JsonNode n)
        {
            return n == null ? "" : n is JsonValue v && v.TryGetValue(out string s) ? s : n.ToJsonString();
        }

        static decimal Num(string s)
        {
            return decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal d) ? d : 0;
        }

        static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

        static IEnumerable<KeyValuePair<string, JsonNode>> Fields(JsonObject request)
        {
            return request.Where(f => f.Key != "CMDG" && f.Key != "CMDGSUB" && f.Key != "CMD");
        }

        static string Field(JsonObject o, string key) { return o[key] != null ? Str(o[key]) : "0"; }

        JsonObject Handle(string sid, JsonObject request)
        {
            string cmdg = Str(request["CMDG"]), cmd = Str(request["CMD"]);
            if (cmdg == "member" && (cmd == "Login" || cmd == "SignUp"))
            {
                string mid = Str(request["m_id"]);
                players.TryGetValue(mid, out Player account);
                if (cmd == "Login")
                {
                    if (account == null) return Fail();
                    sessions[sid] = account;
                    long now = Now();
                    return new JsonObject { ["result"] = 1, ["m_id"] = mid, ["sv_time"] = now, ["day_left"] = 86400 - now % 86400, ["MemberInfo"] = account.Member.DeepClone() };
                }
                if (account != null || mid == "") return Fail();
                account = new Player();
                account.Member["m_idx"] = (players.Count + 1).ToString();
                account.Member["mi_name"] = mid;
                foreach (string f in new[] { "mi_meter", "mi_family_pick", "mi_fmy_ticket_b", "mi_fmy_ticket_p", "mi_f_raffle1", "jry_invenLv", "week_item", "month_item" })
                    account.Member[f] = "0";
                players[mid] = account;
                sessions[sid] = account;
                return new JsonObject { ["result"] = 1, ["m_id"] = mid };
            }
            if (!sessions.TryGetValue(sid, out Player me)) return Fail();
            JsonObject reply = Ok();
            if (cmdg == "member" && cmd == "UserInfo")
            {
                foreach (var f in Fields(request))
                    if (f.Key != "m_idx" && (f.Key != "mi_meter" || Num(Str(f.Value)) > Num(Field(me.Member, "mi_meter")))) me.Member[f.Key] = Str(f.Value);
                return reply;
            }
            if (cmdg == "member" && cmd == "MapInfo")
            {
                reply["MapInfo"] = me.Map.DeepClone();
                return reply;
            }
            if (cmdg == "member" && cmd == "MapUpdate")
            {
                for (int i = 0; i < 5; i++)
                    if (request["data" + i] != null) me.Map["data" + i] = Str(request["data" + i]);
                return reply;
            }
            if (cmdg == "family" && cmd == "GetFamilyPick")
            {
                string next = (Now() + 86400).ToString();
                me.Member["mi_family_pick"] = next;
                reply["mi_family_pick"] = next;
                return reply;
            }
            if (cmdg == "rank" && cmd == "RankList")
            {
                List<Player> ranked = players.Values.Where(p => Num(Field(p.Member, "mi_meter")) > 0)
                    .OrderByDescending(p => Num(Field(p.Member, "mi_meter"))).ThenBy(p => Num(Field(p.Member, "m_idx"))).ToList();
                JsonArray list = new JsonArray();
                foreach (Player p in ranked)
                {
                    JsonObject m = p.Member;
                    JsonObject skill = new JsonObject();
                    for (int i = 0; i < 4; i++) skill["data" + i] = Field(m, "skill" + i);
                    list.Add(new JsonObject { ["m_idx"] = Field(m, "m_idx"), ["r_score"] = Field(m, "mi_meter"), ["mi_name"] = Field(m, "mi_name"),
                        ["data0"] = Field(m, "data0"), ["data22"] = Field(m, "data22"), ["member_skill"] = skill });
                }
                reply["RankList"] = list;
                reply["MyRank"] = (ranked.IndexOf(me) + 1).ToString();
                return reply;
            }
            if (cmdg == "inapp" && cmd == "InappPay")
            {
                string idx = Str(request["idx"]), payload = Str(request["in_payload"]);
                me.Payloads.TryGetValue(payload, out string state);
                if (idx == "1")
                {
                    payload = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
                    me.Payloads[payload] = "issued";
                    reply["payload"] = payload;
                    return reply;
                }
                if (idx == "2" && (state == "issued" || state == "paid")) me.Payloads[payload] = "paid";
                else if (idx == "3" && state == "paid") me.Payloads[payload] = "completed";
                else return Fail();
                return reply;
            }
            if (cmdg == "inapp" && (cmd == "InappPayLog" || cmd == "InappPayCheck"))
            {
                reply["pay_num"] = me.Payloads.Values.Count(s => s == "completed").ToString();
                return reply;
            }
            foreach (string[] t in Tables)
            {
                if (cmdg != t[0] || !cmd.StartsWith(t[1])) continue;
                string op = cmd.Substring(t[1].Length);
                string group = t[1] + "/" + Str(request["CMDGSUB"]);
                if (!me.Groups.TryGetValue(group, out var records)) me.Groups[group] = records = new();
                if (op == "List")
                {
                    reply[t[3]] = new JsonArray(records.OrderBy(r => long.TryParse(r.Key, out long n) ? n : long.MaxValue).ThenBy(r => r.Key, StringComparer.Ordinal)
                        .Select(r => r.Value.DeepClone()).ToArray());
                    return reply;
                }
                string key = Str(request[t[2]]);
                if (key == "") return Fail();
                records.TryGetValue(key, out JsonObject record);
                if (op == "Insert")
                {
                    if (record != null) return Fail();
                    record = cmd == "aFamilyInsert" ? new JsonObject { ["f_level"] = "1", ["f_count"] = "1", ["f_use"] = "0" } : new JsonObject();
                }
                else if (op == "Delete" && t[4] != "")
                {
                    records.Remove(key);
                    return reply;
                }
                else if (op != "Update")
                {
                    return Fail();
                }
                record = record ?? new JsonObject();
                foreach (var f in Fields(request))
                    record[f.Key] = Str(f.Value);
                records[key] = record;
                return reply;
            }
            return Fail();
        }
    }
}
