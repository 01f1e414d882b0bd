using System.IO;
using System.Net;

namespace MirrorPlus.FrameWork
{
    /// <summary>
    /// Posts a request body to a URL and hands back the HTTP status and the response body.
    /// </summary>
    public class MPTHTTPCleint
    {
        public class MPTHTTPCleintResponse
        {
            public HttpStatusCode HttpStatusCode;
            public byte[] ResponseData;
        }

        /// <summary>
        /// Lets the request use TLS 1.1 and 1.2 besides the runtime's default protocols.
        /// </summary>
        public bool UseSSL { get; set; }

        /// <summary>
        /// Returns the status and body of the answer, also for an HTTP error status; null when no
        /// answer came.
        /// </summary>
        public MPTHTTPCleintResponse SendRequest(string url, byte[] body)
        {
            if (UseSSL)
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml";
            request.ContentLength = body == null ? 0 : body.Length;
            if (body != null)
            {
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                response = ex.Response as HttpWebResponse;
                if (response == null)
                    return null;
            }
            using (response)
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream data = new MemoryStream())
            {
                stream.CopyTo(data);
                return new MPTHTTPCleintResponse { HttpStatusCode = response.StatusCode, ResponseData = data.ToArray() };
            }
        }
    }
}
