using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;
using WebApiStandIn;
using WebHost;
using Xunit;

/// <summary>
/// The example site (webhost) started in-process from site/ beside the tests, with the web API
/// stand-in on a free loopback port. The database comes from bravolia.DAL/db/setup.sh.
/// </summary>
public class WebFixture : IDisposable
{
    public readonly string Site = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site") + Path.DirectorySeparatorChar;
    public readonly WebApiServer Api;
    public readonly Host Host;
    const string Browser = "User-Agent: Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0";

    public WebFixture()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        Api = new WebApiServer(port);
        Api.Start();
        Host = Program.Start(Site, "http://127.0.0.1:" + port + "/");
    }

    public Reply Get(string page, string query, string cookies = null)
    {
        // The Cookie header is always sent, with an empty value when there are no cookies.
        return Host.Process("GET", page, query, new[] { Browser, "Cookie: " + (cookies ?? "") }, null);
    }

    public Reply Post(string page, string query, string contentType, byte[] body, string cookies = null)
    {
        return Host.Process("POST", page, query, new[] { Browser, "Content-Type: " + contentType, "Cookie: " + (cookies ?? "") }, body);
    }

    public JObject Json(string page, string query, string cookies = null)
    {
        return JObject.Parse(Get(page, query, cookies).Text);
    }

    /// <summary>site.ajax?method=... ; the JSON's data</summary>
    public JToken Data(string methodAndQuery, string cookies = null)
    {
        // The method name and its own parameters share one query string, e.g. "Login&LoginID=a".
        return Json("site.ajax", "method=" + methodAndQuery, cookies)["data"];
    }

    public Reply Login(string loginId, string pwd)
    {
        return Get("site.ajax", "method=Login&LoginID=" + Enc(loginId) + "&LoginPwd=" + Enc(pwd));
    }

    public static string Enc(string s)
    {
        // UTF-8 so the Chinese values reach the site as the server decodes them.
        return HttpUtility.UrlEncode(s, Encoding.UTF8);
    }

    public void Dispose()
    {
        Api.Stop();
    }
}

[CollectionDefinition("web")]
public class WebCollection : ICollectionFixture<WebFixture>
{
}
