/*
 * Serves the JSON-RPC 2.0 calls that the server makes over a web socket the client opens. Start
 * runs RunAsync on the thread pool; it connects, reads whole messages with ReceiveAsync and hands
 * each to its own AnswerAsync task. Answer finds the handler and builds the response, and
 * AnswerAsync sends it under the _sending lock. When the connection fails or the server closes it,
 * RunAsync waits ReconnectDelay and connects again with fresh headers, until Stop cancels
 * _stopping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Evritro.Mps.JsonRpc
{
    /// <summary>
    /// Keeps one web socket to the server open, reconnecting while started, and answers the JSON-RPC 2.0
    /// requests the server sends over it with the request handlers added. On connecting it names itself with
    /// its client id and a tag (client id and UTC time), signed by the authorization provider.
    /// </summary>
    public sealed class WebSocketExchangeClient : IDisposable
    {
        public const string ClientIdHeader = "X-Evritro-ClientId";
        public const string TagHeader = "X-Evritro-Tag";
        private static readonly TimeSpan ReconnectDelay = TimeSpan.FromSeconds(5);

        private readonly Uri _uri;
        private readonly string _clientId;
        private readonly IWebProxy _proxy;
        /// <summary>
        /// Answer tasks read this list on other threads while the client runs. The first handler
        /// whose Handles accepts a method wins, so the order of adding sets precedence.
        /// </summary>
        private readonly List<IRemoteRequestHandler> _handlers = new List<IRemoteRequestHandler>();
        /// <summary>
        /// ClientWebSocket allows only one send at a time while answers run concurrently, so each
        /// send holds this one-slot semaphore.
        /// </summary>
        private readonly SemaphoreSlim _sending = new SemaphoreSlim(1, 1);
        private CancellationTokenSource _stopping;
        private Task _running;

        public WebSocketExchangeClient(string uri, string clientId, IWebProxy proxy)
        {
            _uri = new Uri(uri);
            _clientId = clientId;
            _proxy = proxy;
        }

        /// <summary>
        /// Read on each connect, so a provider set before Start signs the first connection; with
        /// none, no Authorization header is sent.
        /// </summary>
        public IAuthorizationProvider AuthorizationProvider { get; set; }

        public void AddRemoteRequestHandler(IRemoteRequestHandler handler)
        {
            _handlers.Add(handler);
        }

        public void Start()
        {
            if (_running != null)
                return;
            _stopping = new CancellationTokenSource();
            _running = Task.Run(() => RunAsync(_stopping.Token));
        }

        public void Stop()
        {
            if (_running == null)
                return;
            // Cancelling ends a pending connect, receive or reconnect delay. The wait is capped at
            // 10 seconds, and clearing _running lets a later Start begin again.
            _stopping.Cancel();
            try
            {
                _running.Wait(TimeSpan.FromSeconds(10));
            }
            catch (AggregateException)
            {
            }
            _running = null;
        }

        public void Dispose()
        {
            Stop();
            _sending.Dispose();
        }

        private async Task RunAsync(CancellationToken stopping)
        {
            while (!stopping.IsCancellationRequested)
            {
                try
                {
                    using (var socket = new ClientWebSocket())
                    {
                        socket.Options.Proxy = _proxy;
                        // Made anew for each connection attempt, so the signed time, in round-trip
                        // "o" format, is that of the attempt.
                        var tag = _clientId + "|" + DateTime.UtcNow.ToString("o");
                        socket.Options.SetRequestHeader(ClientIdHeader, _clientId);
                        socket.Options.SetRequestHeader(TagHeader, tag);
                        if (AuthorizationProvider != null)
                            socket.Options.SetRequestHeader("Authorization", "Signature " + AuthorizationProvider.GetAuthorization(tag));
                        await socket.ConnectAsync(_uri, stopping).ConfigureAwait(false);
                        Logger.Log(LogLevel.Information, $"Connected to {_uri} as {_clientId}");
                        string message;
                        while ((message = await ReceiveAsync(socket, stopping).ConfigureAwait(false)) != null)
                        {
                            var request = message;
                            // Each request is answered on its own task, so a slow handler does not
                            // hold up receiving; answers can go out in a different order from the
                            // requests and are matched by their ids.
                            var _ = Task.Run(() => AnswerAsync(socket, request, stopping));
                        }
                        Logger.Log(LogLevel.Information, $"Connection to {_uri} closed by the server");
                    }
                }
                catch (Exception ex) when (!stopping.IsCancellationRequested)
                {
                    // While running, any failure is logged and the loop goes on to the delay and a
                    // new connection; once stopping, the next catch ends the loop.
                    Logger.Log(LogLevel.Error, $"Connection to {_uri} failed: {ex.GetBaseException().Message}");
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    await Task.Delay(ReconnectDelay, stopping).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }

        /// <summary>The next text message, or null when the server closes.</summary>
        private static async Task<string> ReceiveAsync(ClientWebSocket socket, CancellationToken stopping)
        {
            // Reads chunks of up to 8192 bytes and joins the fragments until EndOfMessage, so a
            // 20000-byte message takes at least three reads and arrives whole.
            var buffer = new ArraySegment<byte>(new byte[8192]);
            using (var message = new MemoryStream())
            {
                WebSocketReceiveResult received;
                do
                {
                    received = await socket.ReceiveAsync(buffer, stopping).ConfigureAwait(false);
                    if (received.MessageType == WebSocketMessageType.Close)
                    {
                        // Answers the server's close with a close of its own and returns null,
                        // which ends the receive loop; the socket is then disposed and RunAsync
                        // reconnects after the delay.
                        await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).ConfigureAwait(false);
                        return null;
                    }
                    message.Write(buffer.Array, 0, received.Count);
                }
                while (!received.EndOfMessage);
                return Encoding.UTF8.GetString(message.ToArray());
            }
        }

        private async Task AnswerAsync(ClientWebSocket socket, string message, CancellationToken stopping)
        {
            var response = Answer(message);
            // A notification gets no answer, so nothing is sent.
            if (response == null)
                return;
            var bytes = Encoding.UTF8.GetBytes(response.ToString(Formatting.None));
            await _sending.WaitAsync(stopping).ConfigureAwait(false);
            try
            {
                await socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, stopping).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.Error, "Could not send the answer: " + ex.GetBaseException().Message);
            }
            finally
            {
                _sending.Release();
            }
        }

        /// <summary>The JSON-RPC response to a request; null for a notification (a request without id).</summary>
        private JObject Answer(string message)
        {
            // Stays JSON null until the request's id is read, so an error found before that is
            // answered with "id": null.
            JToken id = JValue.CreateNull();
            try
            {
                JObject request;
                try
                {
                    request = JObject.Parse(message);
                }
                catch (JsonException ex)
                {
                    throw new JsonRpcException(JsonRpcException.ParseError, ex.Message);
                }
                // Only an absent "id" property makes a notification; "id": null gives a JSON null
                // token, not C# null, so such a request is answered.
                var isNotification = request["id"] == null;
                id = request["id"] ?? id;
                var method = (string)request["method"] ?? throw new JsonRpcException(JsonRpcException.InvalidRequest, "The request names no method.");
                var handler = _handlers.FirstOrDefault(h => h.Handles(method))
                    ?? throw new JsonRpcException(JsonRpcException.MethodNotFound, $"Method '{method}' not found.");
                var result = handler.Invoke(method, request["params"]);
                return isNotification ? null : new JObject { ["jsonrpc"] = "2.0", ["result"] = result, ["id"] = id };
            }
            catch (Exception ex)
            {
                // Handler failures that are not JsonRpcException are reported with the
                // InvalidParams code and the exception's message.
                var error = ex as JsonRpcException ?? new JsonRpcException(JsonRpcException.InvalidParams, ex.Message);
                Logger.Log(LogLevel.Error, $"Request {id} failed: {error.Message}");
                return new JObject { ["jsonrpc"] = "2.0", ["error"] = new JObject { ["code"] = error.Code, ["message"] = error.Message }, ["id"] = id };
            }
        }
    }
}
