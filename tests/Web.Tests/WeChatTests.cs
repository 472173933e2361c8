using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;
using static WebFixture;

/// <summary>WeChat, map and video-API helpers through the example site and the stand-in server.</summary>
[Collection("web")]
public class WeChatTests
{
    const string School = "SchoolID=a0000000-0000-0000-0000-000000000001&method=", App = "wx0000000000000001";
    readonly WebFixture web;

    public WeChatTests(WebFixture web)
    {
        this.web = web;
    }

    JToken Call(string methodAndQuery)
    {
        return web.Json("site.ajax", School + methodAndQuery)["data"];
    }

    int Calls(string path)
    {
        lock (web.Api.Calls) return web.Api.Calls.TryGetValue(path, out int n) ? n : 0;
    }

    static string Hex(HashAlgorithm alg, string s)
    {
        return string.Concat(alg.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
    }

    [Fact]
    public void AccessToken_IsCachedUntilItExpires_SchoolWithoutAppIdGetsNone()
    {
        const string own = "AccessToken&SchoolID=a0000000-0000-0000-0000-000000000003";
        int before = Calls("/cgi-bin/token");
        web.Api.Lifetime = 2;
        string first = (string)web.Data(own);
        web.Api.Lifetime = 7200;
        Assert.Equal(first, (string)web.Data(own));
        Assert.Equal(before + 1, Calls("/cgi-bin/token"));
        Thread.Sleep(2500);
        Assert.NotEqual(first, (string)web.Data(own));
        Assert.Equal(before + 2, Calls("/cgi-bin/token"));

        Assert.Equal("", (string)web.Data("AccessToken&SchoolID=a0000000-0000-0000-0000-000000000002"));
    }

    [Fact]
    public void JsSdkSignature_IsTheSha1OfTicketNonceTimeAndUrlWithoutFragment()
    {
        JToken d = Call("JsSign&url=" + Enc("http://m.example.com/p?a=1#top"));
        Assert.Equal("http://m.example.com/p?a=1", (string)d["url"]);
        Assert.Equal(40, ((string)d["jsapi_ticket"]).Length);
        string expected = Hex(SHA1.Create(), "jsapi_ticket=" + d["jsapi_ticket"] + "&noncestr=" + d["nonceStr"] + "&timestamp=" + d["timestamp"] + "&url=" + d["url"]);
        Assert.Equal(expected, (string)d["signature"]);
        Assert.Equal((string)d["jsapi_ticket"], (string)Call("JsSign&url=x")["jsapi_ticket"]);
    }

    [Fact]
    public void JsSdkTicket_SchoolWithoutSettingsGetsNoneAfterFiveTries()
    {
        int before = Calls("/cgi-bin/ticket/getticket");
        var sign = System.Threading.Tasks.Task.Run(() => web.Data("JsSign&SchoolID=a0000000-0000-0000-0000-000000000002&url=x"));
        Assert.True(sign.Wait(20000));
        Assert.Equal("", (string)sign.Result["jsapi_ticket"]);
        Assert.Equal(before + 5, Calls("/cgi-bin/ticket/getticket"));
    }

    [Fact]
    public void FollowerList_PagesWithNextOpenId()
    {
        List<string> all = web.Api.Followers(App);
        JObject first = web.Json("site.ajax", School + "Followers");
        Assert.Equal(25, (int)first["RecordCount"]);
        Assert.Equal(all.Take(10), first["data"].Select(t => (string)t));
        Assert.Equal(all.Skip(10).Take(10), Call("Followers&next=" + all[9]).Select(t => (string)t));
        Assert.Equal(all.Skip(20), Call("Followers&next=" + all[19]).Select(t => (string)t));
    }

    [Fact]
    public void TemplateMessage_FillsTheTemplatesKeywords_ReportsServerErrors()
    {
        string touser = web.Api.Followers(App)[0], title = "&title=" + Enc("订单提醒");
        JToken ok = Call("SendTemplate" + title + "&touser=" + touser + "&first=hi&keyword1=A1&keyword2=B2&remark=R");
        Assert.Equal("0", (string)ok["errcode"]);
        JObject sent = web.Api.Sent.Last();
        Assert.Equal(new[] { "first", "keyword1", "keyword2", "remark" }, ((JObject)sent["data"]).Properties().Select(p => p.Name));
        Assert.Equal("A1", (string)sent["data"]["keyword1"]["value"]);
        Assert.Equal("0", (string)Call("SendTemplate" + title + "&touser=" + touser + "&keyword1=" + Enc("say \"hi\"\nbye") + "&remark=R")["errcode"]);
        Assert.Equal("say \"hi\"\nbye", (string)web.Api.Sent.Last()["data"]["keyword1"]["value"]);

        JToken bad = Call("SendTemplate" + title + "&touser=nobody");
        Assert.Equal(new[] { "40003", "invalid openid" }, new[] { (string)bad["errcode"], (string)bad["errmsg"] });
        Assert.Equal("-1", (string)Call("SendTemplate&title=" + Enc("无此模板") + "&touser=" + touser)["errcode"]);

        Dictionary<string, string> tokens = (Dictionary<string, string>)typeof(WebApiStandIn.WebApiServer).GetField("tokens", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(web.Api);
        string token = (string)Call("AccessToken");
        lock (tokens) tokens.Remove(token);
        JToken expired = Call("SendTemplate" + title + "&touser=" + touser);
        lock (tokens) tokens[token] = App;
        Assert.Equal("-1", (string)expired["errcode"]);
    }

    [Fact]
    public void Distance_IsTheAnswersFirstElement_FailedCallGivesMinusOneAndIsLoggedInTheSite()
    {
        const string points = "from=39.984121,116.307844;39.9,116.4&to=39.902553,116.323971;40.0,116.3";
        JObject answer = JObject.Parse(new System.Net.WebClient().DownloadString("http://127.0.0.1:" + web.Api.Port + "/ws/distance/v1/matrix/?key=k&" + points));
        Assert.Equal((int)answer["result"]["rows"][0]["elements"][0]["distance"], (int)Call("Distance&" + points));
        Assert.Equal(-1, (int)Call("Distance&from=abc&to=39.902553,116.323971"));
        Assert.Contains(System.IO.Directory.GetFiles(web.Site, "*AppErrorLog.txt"), f => System.IO.File.ReadAllText(f).Contains("from=abc"));
    }

    [Fact]
    public void VideoApiUrl_HasTheSortedQueryAndItsHash()
    {
        JObject reply = JObject.Parse((string)web.Data("VideoApi&api=" + Enc("https://spark.bokecc.com/api/videos") + "&b=2&a=" + Enc("x y")));
        Assert.Equal("OK", (string)reply["result"]);
        string query = (string)reply["query"];
        Assert.StartsWith("a=x+y&b=2&userid=YOUR_BOKECC_USERID&time=", query);
        int at = query.IndexOf("&hash=");
        Assert.Equal(Hex(MD5.Create(), query.Substring(0, at) + "&salt=YOUR_BOKECC_API_SALT"), query.Substring(at + 6));
    }
}
