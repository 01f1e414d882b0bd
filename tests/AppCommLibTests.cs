/*
 * Exercises two AppCommLib TCP servers over loopback. Each test reserves a free port and starts a
 * server whose event handler records the decoded request and returns a reply. It then sends a JSON
 * request with ExtAuthCommunication.ServerSend as the client and checks both what the handler saw
 * and what came back. Each server is stopped or disposed in a finally block, so a failed assertion
 * does not leave a listener bound.
 */
using System.Net;
using System.Net.Sockets;
using AppCommLib;
using Xunit;

namespace Backend.Tests
{
    public class AppCommLibTests
    {
        /// <summary>
        /// Binds a listener to port 0 so the OS picks an unused port, reads that port and releases
        /// it; another process could still take it before the server binds.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void CardAuthEventIsAnsweredToTheClientThatSentIt()
        {
            int port = FreePort();
            var server = new ExtAuthCommunication();
            ExtAuthEventArgs got = null;
            server.ExtAuthEvent += (s, e) => { got = e; return "{\"result\":\"ok\"}"; };
            server.ServerStart(port);
            try
            {
                string reply = new ExtAuthCommunication().ServerSend("127.0.0.1", port,
                    "{\"card\":\"in\",\"username\":\"alice\",\"password\":\"pw\",\"MfpIPAddress\":\"127.0.0.1\"}");
                // Trailing NUL characters are stripped from the reply before comparison, as in the
                // second test.
                Assert.Equal("{\"result\":\"ok\"}", reply.TrimEnd('\0'));
                Assert.True(got.IsCardIn);
                Assert.Equal("alice", got.UserName);
                Assert.Equal("pw", got.Password);
            }
            finally { server.ServerStop(); }
        }

        [Fact]
        public void BrowserRequestIsDecodedAndTheResponseEncoded()
        {
            int port = FreePort();
            var browser = new BrowserCommunication();
            BrowserEventArgs got = null;
            browser.BrowserEvent += (s, e) => { got = e; return new BrowserResponce { Status = "ok", DirIds = "1,2", DirNames = "a,b", FileType = "\"pdf\"" }; };
            browser.ServerStart(port);
            try
            {
                string reply = new ExtAuthCommunication().ServerSend("127.0.0.1", port,
                    "{\"id\":\"tree\",\"ip\":\"127.0.0.1\",\"sessionID\":\"s1\",\"app\":\"pull\",\"dirId\":\"7\"}").TrimEnd('\0');
                Assert.Equal("tree", got.FunctionID);
                Assert.Equal("7", got.DirId);
                Assert.Equal("s1", got.SessionID);
                Assert.Contains("\"status\": \"ok\"", reply);
                Assert.Contains("\"dirNames\": \"a,b\"", reply);
                // The handler's FileType already contains quotes, and the reply must carry them
                // escaped, which shows the response is JSON-encoded rather than pasted in.
                Assert.Contains("\"type\": \"\\\"pdf\\\"\"", reply);

                // A request that arrives in two segments is handled whole.
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    byte[] request = System.Text.Encoding.UTF8.GetBytes("{\"id\":\"tree\",\"ip\":\"127.0.0.1\",\"sessionID\":\"s2\",\"app\":\"pull\",\"dirId\":\"8\"}");
                    // Writes the first 30 bytes, pauses 300 ms so they tend to arrive as a
                    // separate read, then sends the rest; BrowserEvent must see the whole request.
                    client.GetStream().Write(request, 0, 30);
                    System.Threading.Thread.Sleep(300);
                    client.GetStream().Write(request, 30, request.Length - 30);
                    // Reading the reply waits until the server has handled the request, so got
                    // holds the second request's values by the time of the asserts below.
                    client.GetStream().Read(new byte[1024], 0, 1024);
                }
                Assert.Equal("8", got.DirId);
                Assert.Equal("s2", got.SessionID);
            }
            finally { browser.Dispose(); }
        }
    }
}
