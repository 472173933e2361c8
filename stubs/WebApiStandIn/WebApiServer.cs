// Stand-in for the public web APIs that PageCommon calls at fixed addresses:
//  - WeChat official-account API (api.weixin.qq.com): access token, JS-SDK ticket, follower list,
//    private template list, template message;
//  - Tencent map distance matrix (apis.map.qq.com);
//  - Bokecc video API (spark.bokecc.com): checks the sorted query's hash and answers with it.
// It listens on 127.0.0.1; the example host (webhost) sends those addresses here. Answers are
// computed from the request: issued tokens and tickets are remembered, followers are derived from
// the app id, templates come from templates.json, distances from the coordinates.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebApiStandIn
{
    public class WebApiServer
    {
        public readonly int Port;
        /// <summary>Requests received per path.</summary>
        public readonly Dictionary<string, int> Calls = new Dictionary<string, int>();
        /// <summary>Template messages accepted: the posted JSON.</summary>
        public readonly List<JObject> Sent = new List<JObject>();
        /// <summary>expires_in of the tokens and tickets issued (seconds).</summary>
        public int Lifetime = 7200;
        public int FollowerCount = 25;
        public int FollowerPageSize = 10;
        /// <summary>The video API account's salt.</summary>
        public string Salt = "YOUR_BOKECC_API_SALT";

        readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        readonly JArray templates;
        HttpListener listener;

        public WebApiServer(int port)
        {
            Port = port;
            templates = JArray.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "templates.json")));
        }

        public static void Main(string[] args)
        {
            WebApiServer server = new WebApiServer(args.Length > 0 ? int.Parse(args[0]) : 8091);
            server.Start();
            Console.WriteLine("web API stand-in on http://127.0.0.1:" + server.Port + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            Thread t = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    Serve(ctx);
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        void Serve(HttpListenerContext ctx)
        {
            string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string path = ctx.Request.Url.AbsolutePath;
            lock (Calls)
            {
                Calls[path] = Calls.TryGetValue(path, out int n) ? n + 1 : 1;
            }
            string reply;
            try
            {
                reply = Answer(path, ctx.Request.QueryString, ctx.Request.Url.Query.TrimStart('?'), body).ToString(Formatting.None);
            }
            catch (Exception ex)
            {
                reply = new JObject { ["errcode"] = -1, ["errmsg"] = ex.Message }.ToString(Formatting.None);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        JObject Answer(string path, System.Collections.Specialized.NameValueCollection q, string rawQuery, string body)
        {
            switch (path)
            {
                case "/cgi-bin/token":
                    if (string.IsNullOrEmpty(q["appid"])) return Error(40013, "invalid appid");
                    if (string.IsNullOrEmpty(q["secret"])) return Error(40125, "invalid appsecret");
                    return new JObject { ["access_token"] = Issue(q["appid"]), ["expires_in"] = Lifetime };
                case "/cgi-bin/ticket/getticket":
                    {
                        string app = App(q["access_token"], out JObject err);
                        if (app == null) return err;
                        return new JObject { ["errcode"] = 0, ["errmsg"] = "ok", ["ticket"] = Hex(SHA1.Create(), "ticket" + q["access_token"] + Guid.NewGuid()), ["expires_in"] = Lifetime };
                    }
                case "/cgi-bin/user/get":
                    {
                        string app = App(q["access_token"], out JObject err);
                        if (app == null) return err;
                        List<string> all = Followers(app);
                        int start = string.IsNullOrEmpty(q["next_openid"]) ? 0 : all.IndexOf(q["next_openid"]) + 1;
                        List<string> page = all.Skip(start).Take(FollowerPageSize).ToList();
                        JObject r = new JObject { ["total"] = all.Count, ["count"] = page.Count, ["next_openid"] = page.Count > 0 ? page.Last() : "" };
                        if (page.Count > 0) r["data"] = new JObject { ["openid"] = new JArray(page) };
                        return r;
                    }
                case "/cgi-bin/template/get_all_private_template":
                    {
                        string app = App(q["access_token"], out JObject err);
                        if (app == null) return err;
                        return new JObject { ["template_list"] = templates };
                    }
                case "/cgi-bin/message/template/send":
                    {
                        string app = App(q["access_token"], out JObject err);
                        if (app == null) return err;
                        JObject msg = JObject.Parse(body);
                        if (!Followers(app).Contains((string)msg["touser"])) return Error(40003, "invalid openid");
                        if (!templates.Any(t => (string)t["template_id"] == (string)msg["template_id"])) return Error(40037, "invalid template_id");
                        lock (Sent)
                        {
                            Sent.Add(msg);
                            return new JObject { ["errcode"] = 0, ["errmsg"] = "ok", ["msgid"] = 1000 + Sent.Count };
                        }
                    }
                case "/ws/distance/v1/matrix/":
                    return Distance(q);
            }
            if (path.StartsWith("/api/"))
            {
                // sorted query + "&time=" + time, hashed with the account's salt
                int at = rawQuery.LastIndexOf("&hash=");
                if (at < 0) return new JObject { ["error"] = "INVALID_REQUEST" };
                if (Hex(MD5.Create(), rawQuery.Substring(0, at) + "&salt=" + Salt) != rawQuery.Substring(at + 6))
                    return new JObject { ["error"] = "INVALID_HASH" };
                JObject p = new JObject();
                foreach (string key in q.AllKeys) if (key != "hash") p[key] = q[key];
                return new JObject { ["result"] = "OK", ["api"] = path, ["query"] = rawQuery, ["params"] = p };
            }
            return Error(-1, "unknown api " + path);
        }

        JObject Distance(System.Collections.Specialized.NameValueCollection q)
        {
            if (string.IsNullOrEmpty(q["key"])) return new JObject { ["status"] = 311, ["message"] = "key格式错误" };
            double[][] from = Points(q["from"]), to = Points(q["to"]);
            if (from == null || to == null) return new JObject { ["status"] = 310, ["message"] = "请求参数信息有误" };
            JArray rows = new JArray();
            foreach (double[] a in from)
            {
                JArray elements = new JArray();
                foreach (double[] b in to)
                {
                    int d = (int)Math.Round(Meters(a, b));
                    elements.Add(new JObject { ["distance"] = d, ["duration"] = (int)Math.Round(d / 1.2) });
                }
                rows.Add(new JObject { ["elements"] = elements });
            }
            return new JObject { ["status"] = 0, ["message"] = "query ok", ["result"] = new JObject { ["rows"] = rows } };
        }

        static double[][] Points(string s)
        {
            List<double[]> list = new List<double[]>();
            foreach (string one in (s ?? "").Split(';'))
            {
                string[] p = one.Split(',');
                if (p.Length != 2 || !double.TryParse(p[0], out double lat) || !double.TryParse(p[1], out double lng)
                    || Math.Abs(lat) > 90 || Math.Abs(lng) > 180) return null;
                list.Add(new[] { lat, lng });
            }
            return list.ToArray();
        }

        static double Meters(double[] a, double[] b)
        {
            double r = Math.PI / 180, dLat = (b[0] - a[0]) * r, dLng = (b[1] - a[1]) * r;
            double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(a[0] * r) * Math.Cos(b[0] * r) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 2 * 6371000 * Math.Asin(Math.Sqrt(h));
        }

        string Issue(string appid)
        {
            string token = Hex(SHA1.Create(), appid + Guid.NewGuid());
            lock (tokens) tokens[token] = appid;
            return token;
        }

        string App(string token, out JObject err)
        {
            err = null;
            if (string.IsNullOrEmpty(token)) { err = Error(41001, "access_token missing"); return null; }
            lock (tokens)
            {
                if (tokens.TryGetValue(token, out string app)) return app;
            }
            err = Error(40001, "invalid credential, access_token is invalid or not latest");
            return null;
        }

        /// <summary>The app's followers: FollowerCount open ids derived from the app id.</summary>
        public List<string> Followers(string appid)
        {
            return Enumerable.Range(0, FollowerCount).Select(i => "o" + Hex(MD5.Create(), appid + i).Substring(0, 27)).ToList();
        }

        static JObject Error(int code, string msg)
        {
            return new JObject { ["errcode"] = code, ["errmsg"] = msg };
        }

        static string Hex(HashAlgorithm alg, string s)
        {
            return string.Concat(alg.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
        }
    }
}
