// Stand-in for MSXML2.XMLHTTPClass (the COM XMLHTTP object): open/send/responseBody over HttpWebRequest.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace MSXML2
{
    public class XMLHTTPClass
    {
        private HttpWebRequest request;

        public object responseBody { get; private set; }

        public void open(string bstrMethod, string bstrUrl, object varAsync, object bstrUser, object bstrPassword)
        {
            request = (HttpWebRequest)WebRequest.Create(bstrUrl);
            request.Method = bstrMethod.ToUpperInvariant();
            if (bstrUser != null)
                request.Credentials = new NetworkCredential(bstrUser.ToString(), bstrPassword == null ? "" : bstrPassword.ToString());
            responseBody = null;
        }

        public void send(object varBody)
        {
            byte[] body = varBody as byte[] ?? (varBody == null ? new byte[0] : Encoding.UTF8.GetBytes(varBody.ToString()));
            if (body.Length > 0 && request.Method != "GET" && request.Method != "HEAD")
            {
                using (Stream s = request.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (MemoryStream ms = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(ms);
                responseBody = ms.ToArray();
            }
        }
    }
}
