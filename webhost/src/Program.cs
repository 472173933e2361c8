using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web.Hosting;

namespace WebHost
{
    /// <summary>
    /// The example host: serves the site folder beside this program on 127.0.0.1.
    /// Usage: mono webhost.exe [http://127.0.0.1:8090/]
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Starts the ASP.NET application domain of the site folder; standIn: the web API stand-in's
        /// address (null: appSettings WebApiStandIn).
        /// </summary>
        public static Host Start(string siteDir, string standIn)
        {
            // The Host runs in a new application domain for siteDir. What comes back is a proxy,
            // so Reply crosses domains by serialization.
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", siteDir);
            host.UseStandIn(standIn);
            return host;
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8090/";
            string site = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site") + Path.DirectorySeparatorChar;
            Host host = Start(site, null);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("serving " + site + " on " + prefix);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                // Each request runs on a pool thread; Host.Process blocks that thread until the
                // site has answered.
                ThreadPool.QueueUserWorkItem(_ => Serve(host, ctx));
            }
        }

        static void Serve(Host host, HttpListenerContext ctx)
        {
            try
            {
                string raw = ctx.Request.RawUrl;
                int q = raw.IndexOf('?');
                List<string> headers = new List<string>();
                foreach (string name in ctx.Request.Headers.AllKeys)
                {
                    headers.Add(name + ": " + ctx.Request.Headers[name]);
                }
                MemoryStream body = new MemoryStream();
                ctx.Request.InputStream.CopyTo(body);
                // Split at the first '?'. The path loses its leading slash because Host.Process
                // adds it back.
                Reply reply = host.Process(ctx.Request.HttpMethod, (q < 0 ? raw : raw.Substring(0, q)).TrimStart('/'),
                    q < 0 ? "" : raw.Substring(q + 1), headers.ToArray(), body.ToArray());
                ctx.Response.StatusCode = reply.Status;
                foreach (string h in reply.Headers)
                {
                    int colon = h.IndexOf(':');
                    string name = h.Substring(0, colon), value = h.Substring(colon + 1).Trim();
                    // Content-Type has to go through the ContentType property. Content-Length is
                    // left to HttpListener, which derives it from the bytes written.
                    if (name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) ctx.Response.ContentType = value;
                    else if (!name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) ctx.Response.Headers.Add(name, value);
                }
                Console.WriteLine(ctx.Request.HttpMethod + " " + raw + " -> " + reply.Status);
                ctx.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The 500 only reaches the client if nothing has been sent yet.
                ctx.Response.StatusCode = 500;
            }
            // The response is closed on both paths, so the client is never left waiting.
            ctx.Response.Close();
        }
    }
}
