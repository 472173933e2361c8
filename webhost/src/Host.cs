using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    /// <summary>
    /// Lives in the ASP.NET application domain of the site folder and runs one request at a time
    /// through HttpRuntime (Debian's xsp4 does not run on this Mono).
    /// </summary>
    public class Host : MarshalByRefObject
    {
        /// <summary>Public web APIs whose fixed addresses the code names.</summary>
        static readonly string[] Apis = { "https://api.weixin.qq.com/", "https://apis.map.qq.com/", "https://spark.bokecc.com/" };

        /// <summary>
        /// A null lease keeps the cross-domain proxy alive indefinitely. Otherwise remoting would
        /// disconnect the Host after its default lease ran out between tests.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Sends the public web APIs to the stand-in server at target (default: appSettings WebApiStandIn).
        /// </summary>
        public void UseStandIn(string target)
        {
            target = target ?? ConfigurationManager.AppSettings["WebApiStandIn"];
            if (string.IsNullOrEmpty(target)) return;
            foreach (string api in Apis)
            {
                // From here on, WebRequest.Create for any URL under these prefixes goes through
                // StandIn.
                WebRequest.RegisterPrefix(api, new StandIn(target));
            }
        }

        /// <summary>
        /// Runs one request; headers are "Name: value" lines.
        /// </summary>
        public Reply Process(string verb, string page, string query, string[] headers, byte[] body)
        {
            // A null body is treated as empty, so body.Length is always safe below.
            Request wr = new Request(verb, page, query, headers, body ?? new byte[0]);
            HttpRuntime.ProcessRequest(wr);
            // ProcessRequest can finish on another thread. Reply is only complete once
            // EndOfRequest has set Done.
            wr.Done.WaitOne();
            return wr.Reply;
        }

        class StandIn : IWebRequestCreate
        {
            readonly string target;

            public StandIn(string target)
            {
                this.target = target.TrimEnd('/');
            }

            public WebRequest Create(Uri uri)
            {
                return WebRequest.CreateDefault(new Uri(target + uri.PathAndQuery));
            }
        }

        class Request : SimpleWorkerRequest
        {
            readonly string verb, page;
            readonly byte[] body;
            readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            readonly MemoryStream output = new MemoryStream();
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public readonly Reply Reply = new Reply();

            public Request(string verb, string page, string query, string[] headerLines, byte[] body)
                : base(page, query, TextWriter.Null)
            {
                this.verb = verb;
                this.page = page;
                this.body = body;
                foreach (string line in headerLines ?? new string[0])
                {
                    // Every line must contain a colon; without one, Substring throws. A repeated
                    // name keeps the last value.
                    int colon = line.IndexOf(':');
                    headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
                // Content-Length is derived from the body so the runtime reads the form or
                // multipart data; it replaces any supplied value.
                if (body.Length > 0) headers["Content-Length"] = body.Length.ToString();
            }

            public override string GetHttpVerbName() { return verb; }
            /// <summary>
            /// page carries no leading slash, and the application is rooted at "/".
            /// </summary>
            public override string GetUriPath() { return "/" + page; }
            public override string GetFilePath() { return "/" + page; }
            public override string GetPathInfo() { return ""; }
            public override string GetFilePathTranslated() { return Path.Combine(GetAppPathTranslated(), page); }

            public override string GetKnownRequestHeader(int index)
            {
                string value;
                // Known headers are looked up by their standard name, case-insensitively.
                return headers.TryGetValue(GetKnownRequestHeaderName(index), out value) ? value : null;
            }

            public override string[][] GetUnknownRequestHeaders()
            {
                List<string[]> list = new List<string[]>();
                foreach (KeyValuePair<string, string> h in headers)
                {
                    // Anything HttpRuntime has no index for is reported here, so each header is
                    // given exactly once.
                    if (GetKnownRequestHeaderIndex(h.Key) < 0) list.Add(new[] { h.Key, h.Value });
                }
                return list.ToArray();
            }

            public override byte[] GetPreloadedEntityBody() { return body; }
            public override int GetPreloadedEntityBodyLength() { return body.Length; }
            public override int GetTotalEntityBodyLength() { return body.Length; }
            /// <summary>
            /// The whole body is handed over up front, so the runtime needs no further reads.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override void SendStatus(int statusCode, string statusDescription) { Reply.Status = statusCode; }
            public override void SendKnownResponseHeader(int index, string value) { Reply.Headers.Add(GetKnownResponseHeaderName(index) + ": " + value); }
            public override void SendUnknownResponseHeader(string name, string value) { Reply.Headers.Add(name + ": " + value); }
            public override void SendResponseFromMemory(byte[] data, int length) { output.Write(data, 0, length); }

            public override void SendResponseFromFile(string filename, long offset, long length)
            {
                using (FileStream fs = File.OpenRead(filename))
                {
                    fs.Seek(offset, SeekOrigin.Begin);
                    byte[] buf = new byte[length];
                    // Only the bytes that one Read returned are copied.
                    output.Write(buf, 0, fs.Read(buf, 0, buf.Length));
                }
            }

            public override void EndOfRequest()
            {
                // Body must be filled before Done is set, because Process returns Reply as soon as
                // Done is signalled.
                Reply.Body = output.ToArray();
                Done.Set();
            }
        }
    }

    /// <summary>
    /// What the site answered.
    /// </summary>
    [Serializable]
    public class Reply
    {
        /// <summary>
        /// Stays 200 when the runtime never calls SendStatus.
        /// </summary>
        public int Status = 200;
        public List<string> Headers = new List<string>();
        public byte[] Body = new byte[0];

        public string Text
        {
            get { return Encoding.UTF8.GetString(Body); }
        }

        /// <summary>The cookies the site set, as "name=value" pairs for the next request's Cookie header.</summary>
        public string Cookies
        {
            get
            {
                List<string> list = new List<string>();
                foreach (string h in Headers)
                {
                    // 11 is the length of "Set-Cookie:". Attributes after the first ';' (path,
                    // expiry) are dropped.
                    if (h.StartsWith("Set-Cookie:", StringComparison.OrdinalIgnoreCase)) list.Add(h.Substring(11).Split(';')[0].Trim());
                }
                return string.Join("; ", list.ToArray());
            }
        }
    }
}
