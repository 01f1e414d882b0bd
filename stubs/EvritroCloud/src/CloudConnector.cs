// Stand-in for the Evritro cloud's end of the cloud connector: the web socket that a site service's
// connector keeps open (ws://127.0.0.1:<port>/cloud-connector/, the port after the cloud's HTTP port), over
// which the cloud sends the site JSON-RPC 2.0 requests. A site names itself with its client id
// ("<customer>#<service>#<machine>") and a tag, signed with its customer key; the signature is checked with
// the customer's PublicRsaKey, and a site that can't be checked is refused (401). Requests are sent by the
// cloud's HTTP endpoint POST /cloud-connector/requests[?client=<client id>] (body: method and params; the
// site connected last by default), which answers the site's reply and prints it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvritroCloud
{
    public class CloudConnector : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly CloudData _data;
        private readonly List<Site> _sites = new List<Site>();
        private int _lastId;

        public CloudConnector(int port, CloudData data)
        {
            _data = data;
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        private class Site
        {
            public string ClientId;
            public WebSocket Socket;
            public readonly SemaphoreSlim Sending = new SemaphoreSlim(1, 1);
            public readonly Dictionary<string, TaskCompletionSource<JObject>> Waiting = new Dictionary<string, TaskCompletionSource<JObject>>();
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient connection;
                    try
                    {
                        connection = _listener.AcceptTcpClient();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    Task.Run(() => ServeAsync(connection));
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => _listener.Stop();

        /// <summary>Sends the request to the site and gives its JSON-RPC reply (an error object when no site answers).</summary>
        public JObject Request(string clientId, JObject body)
        {
            Site site;
            lock (_sites)
                site = _sites.LastOrDefault(s => clientId == null || s.ClientId == clientId);
            var id = Interlocked.Increment(ref _lastId).ToString();
            JObject reply;
            if (site == null)
                reply = new JObject { ["error"] = new JObject { ["code"] = -32001, ["message"] = "No such site is connected." }, ["id"] = id };
            else
            {
                var waiting = new TaskCompletionSource<JObject>();
                lock (site.Waiting)
                    site.Waiting[id] = waiting;
                var request = new JObject { ["jsonrpc"] = "2.0", ["method"] = body["method"], ["params"] = body["params"], ["id"] = id };
                SendAsync(site, request).Wait();
                reply = waiting.Task.Wait(TimeSpan.FromMinutes(5)) ? waiting.Task.Result
                    : new JObject { ["error"] = new JObject { ["code"] = -32002, ["message"] = "The site did not answer." }, ["id"] = id };
            }
            Console.WriteLine($"Cloud connector {body["method"]} to {site?.ClientId ?? clientId}: {reply.ToString(Formatting.None)}");
            return reply;
        }

        private static async Task SendAsync(Site site, JObject message)
        {
            var bytes = Encoding.UTF8.GetBytes(message.ToString(Formatting.None));
            await site.Sending.WaitAsync();
            try
            {
                await site.Socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            finally
            {
                site.Sending.Release();
            }
        }

        private async Task ServeAsync(TcpClient connection)
        {
            var stream = connection.GetStream();
            var headers = ReadHead(stream, out var requestLine);
            var clientId = headers.TryGetValue("X-Evritro-ClientId", out var value) ? value : "";
            var refusal = requestLine.Split(' ').ElementAtOrDefault(1)?.StartsWith("/cloud-connector") == true ? Refusal(clientId, headers) : "not the cloud connector's address";
            if (refusal != null || !headers.TryGetValue("Sec-WebSocket-Key", out var key))
            {
                Console.WriteLine($"Cloud connector refused {clientId}: {refusal ?? "not a web socket request"}");
                Write(stream, "HTTP/1.1 401 Unauthorized\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                connection.Close();
                return;
            }
            using (var sha = SHA1.Create())
            {
                var accept = Convert.ToBase64String(sha.ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                Write(stream, $"HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: {accept}\r\n\r\n");
            }
            var site = new Site { ClientId = clientId, Socket = WebSocketProtocol.CreateFromStream(stream, true, null, TimeSpan.FromSeconds(30)) };
            lock (_sites)
                _sites.Add(site);
            Console.WriteLine($"Cloud connector: {clientId} connected");
            try
            {
                var buffer = new byte[65536];
                while (true)
                {
                    var message = new MemoryStream();
                    WebSocketReceiveResult received;
                    do
                    {
                        received = await site.Socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                        message.Write(buffer, 0, received.Count);
                    }
                    while (!received.EndOfMessage && received.MessageType != WebSocketMessageType.Close);
                    if (received.MessageType == WebSocketMessageType.Close)
                        break;
                    var reply = JObject.Parse(Encoding.UTF8.GetString(message.ToArray()));
                    TaskCompletionSource<JObject> waiting;
                    lock (site.Waiting)
                        site.Waiting.TryGetValue((string)reply["id"] ?? "", out waiting);
                    waiting?.TrySetResult(reply);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Cloud connector: {clientId} lost: {ex.GetBaseException().Message}");
            }
            lock (_sites)
                _sites.Remove(site);
            Console.WriteLine($"Cloud connector: {clientId} disconnected");
            connection.Close();
        }

        /// <summary>Why the site can't be let in, or null: its tag must be its client id's and signed with its customer's key.</summary>
        private string Refusal(string clientId, Dictionary<string, string> headers)
        {
            if (!Guid.TryParse(clientId.Split('#')[0], out var customerId) || !_data.Customers.TryGetValue(customerId, out var customer) || customer.PublicRsaKey == null)
                return "no key of the client's customer";
            headers.TryGetValue("X-Evritro-Tag", out var tag);
            headers.TryGetValue("Authorization", out var authorization);
            if (tag == null || !tag.StartsWith(clientId + "|") || authorization == null || !authorization.StartsWith("Signature "))
                return "no signed tag";
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(customer.PublicRsaKey);
                try
                {
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(tag), "SHA256", Convert.FromBase64String(authorization.Substring(10))) ? null : "the signature does not verify";
                }
                catch (FormatException)
                {
                    return "the signature does not verify";
                }
            }
        }

        private static Dictionary<string, string> ReadHead(Stream stream, out string requestLine)
        {
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                var b = stream.ReadByte();
                if (b < 0)
                    break;
                head.Append((char)b);
            }
            var lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            requestLine = lines.FirstOrDefault() ?? "";
            return lines.Skip(1).Select(l => l.Split(new[] { ':' }, 2)).Where(p => p.Length == 2)
                .GroupBy(p => p[0].Trim(), StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First()[1].Trim(), StringComparer.OrdinalIgnoreCase);
        }

        private static void Write(Stream stream, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
