using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

// Stand-in for the HTTP transport of the DRADEVIO OpenAPI SDK (a device SDK that can't be had here): how
// the SDK stand-ins reach a DRADEVIO MFP at its address and OpenAPI port, and how the MFP stand-in
// (stubs/DradevioMfp) reaches an application's receive port, each request one HTTP POST whose body and
// answer are MfpMessages. A device sends from its own address, so the receiving server sees which MFP
// called, as it would on the network.
namespace DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel
{
    public static class MfpLink
    {
        /// <summary>
        /// Posts the message to http://host:port/path, from localAddress when one is given, and returns
        /// the answer; null when nothing answers there.
        /// </summary>
        public static MfpMessage Post(string localAddress, string host, int port, string path, MfpMessage message, int timeout)
        {
            string answer = Exchange(localAddress, host, port, "POST", path, message.ToString(), timeout);
            return answer == null ? null : MfpMessage.Parse(answer);
        }

        /// <summary>The text at http://host:port/path, or null when nothing answers there.</summary>
        public static string Get(string host, int port, string path, int timeout)
        {
            return Exchange(null, host, port, "GET", path, string.Empty, timeout);
        }

        private static string Exchange(string localAddress, string host, int port, string method, string path, string body, int timeout)
        {
            try
            {
                IPAddress address = Array.Find(Dns.GetHostAddresses(host), a => a.AddressFamily == AddressFamily.InterNetwork);
                using (TcpClient client = localAddress == null ? new TcpClient() : new TcpClient(new IPEndPoint(IPAddress.Parse(localAddress), 0)))
                {
                    client.SendTimeout = client.ReceiveTimeout = timeout;
                    client.Connect(address, port);
                    byte[] content = Encoding.UTF8.GetBytes(body);
                    byte[] head = Encoding.ASCII.GetBytes(method + " " + path + " HTTP/1.0\r\nHost: " + host + ":" + port
                        + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + content.Length + "\r\n\r\n");
                    NetworkStream stream = client.GetStream();
                    stream.Write(head, 0, head.Length);
                    stream.Write(content, 0, content.Length);
                    MemoryStream answer = new MemoryStream();
                    stream.CopyTo(answer);
                    string text = Encoding.UTF8.GetString(answer.ToArray());
                    int split = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    return text.StartsWith("HTTP/1.") && text.Substring(9, 3) == "200" && split > 0 ? text.Substring(split + 4) : null;
                }
            }
            catch (SocketException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// An HTTP server for MfpLink requests: each request's path and body go to the answer function, whose
    /// text is the reply (404 when it gives null). Requests are answered on pool threads.
    /// </summary>
    public class MfpHttpServer
    {
        private readonly HttpListener m_Listener = new HttpListener();
        private readonly Func<HttpListenerRequest, string, string> m_Answer;

        public MfpHttpServer(IEnumerable<string> prefixes, Func<HttpListenerRequest, string, string> answer)
        {
            foreach (string prefix in prefixes)
                m_Listener.Prefixes.Add(prefix);
            m_Answer = answer;
        }

        public void Start()
        {
            m_Listener.Start();
            m_Listener.BeginGetContext(Accept, null);
        }

        public void Stop()
        {
            m_Listener.Close();
        }

        private void Accept(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = m_Listener.EndGetContext(result);
                m_Listener.BeginGetContext(Accept, null);
            }
            catch (Exception)
            {
                return;
            }
            string reply = null;
            try
            {
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                reply = m_Answer(context.Request, body);
            }
            catch (Exception ex)
            {
                reply = "result=Fault\ndescription=" + ex.Message.Replace("%", "%25").Replace("\r", "%0D").Replace("\n", "%0A") + "\n";
            }
            byte[] data = Encoding.UTF8.GetBytes(reply ?? string.Empty);
            context.Response.StatusCode = reply == null ? 404 : 200;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }
}
