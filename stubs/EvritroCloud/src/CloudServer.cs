// Stand-in for the Evritro cloud that the MpsClientMfpHost calls (its Communication.json names the
// addresses): the identity service (/login/: discovery, the token endpoint for the site service's
// client-credentials grant, the users' password grant (which registers the card a sign-in names) and
// their card login (the external-login grant of
// the card provider, the card plain or hashed as the site hashes it), the access-token validation that
// checks a device's attestation token, the user info of a user's token), the iMFP data service (/imfp/:
// settings, themes, printer settings, the held print jobs, listed, released and deleted for their owner's
// bearer token, and the copy, scan and fax transactions a device reports, printed as they come) and the
// Secure Print Dashboard's health state (/secure-print-dashboard/), and the cloud connector's end (see
// CloudConnector: its web socket on port+1, the requests sent to a site by POST /cloud-connector/requests).
// Its data is read at start from a JSON file (see CloudData) and then kept in memory; tokens are random and
// live an hour. Usage: EvritroCloud.exe <port> [data.json]; it serves http://127.0.0.1:<port>/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvritroCloud
{
    public class CloudServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly CloudData _data;
        private readonly Dictionary<string, IssuedToken> _tokens = new Dictionary<string, IssuedToken>();
        private readonly object _lock = new object();
        private readonly CloudConnector _connector;

        public CloudServer(int port, CloudData data)
        {
            _data = data;
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _connector = new CloudConnector(port + 1, data);
        }

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 5001;
            var data = args.Length > 1 ? JsonConvert.DeserializeObject<CloudData>(File.ReadAllText(args[1])) : new CloudData();
            using (var server = new CloudServer(port, data))
            {
                server.Start();
                Console.WriteLine("Evritro cloud stand-in at http://127.0.0.1:" + port + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Start()
        {
            _connector.Start();
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    try
                    {
                        var context = _listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Serve(context));
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _connector.Dispose();
            _listener.Close();
        }

        private void Serve(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            object answer;
            int status = 200;
            try
            {
                // A site's answer may take minutes and need the cloud meanwhile, so it is waited for outside the lock.
                if (request.HttpMethod + " " + path == "POST /cloud-connector/requests")
                    answer = _connector.Request(request.QueryString["client"], Body(request));
                else
                    lock (_lock)
                        answer = Answer(request, path, ref status);
            }
            catch (Exception ex)
            {
                status = 500;
                answer = new { error = ex.Message };
            }
            Console.WriteLine($"{request.HttpMethod} {request.Url.PathAndQuery} -> {status}");
            var body = Encoding.UTF8.GetBytes(answer == null ? "" : JsonConvert.SerializeObject(answer));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private object Answer(HttpListenerRequest request, string path, ref int status)
        {
            var segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            var route = request.HttpMethod + " " + path;
            if (route == "GET /login/.well-known/openid-configuration")
            {
                var authority = "http://" + request.Url.Authority + "/login";
                // The discovery document carries only the issuer and the token and user-info
                // endpoints, while an OpenID Connect provider also publishes more, such as its key
                // set (jwks_uri) and its supported response types.
                return new JObject { ["issuer"] = authority, ["token_endpoint"] = authority + "/connect/token", ["userinfo_endpoint"] = authority + "/connect/userinfo" };
            }
            if (route == "GET /login/connect/userinfo")
            {
                var user = Bearer(request)?.User;
                // A missing or expired token is answered 400 with invalid_token, where an OAuth
                // bearer-token resource answers 401 with a WWW-Authenticate header.
                if (user == null)
                    return Error("invalid_token", ref status);
                return new JObject
                {
                    ["sub"] = user.Username, ["urn:mps:claim:network-id"] = user.Username,
                    ["urn:mps:claim:preferred_username"] = user.DisplayName ?? user.Username, ["urn:mps:claim:user-email"] = user.Email
                };
            }
            if (route == "POST /login/connect/token")
                return Token(request, ref status);
            if (route == "POST /login/connect/accesstokenvalidation")
                return Validation(request);
            if (route == "GET /secure-print-dashboard/state/health")
                return new { IsHealthy = true };
            if (segments.FirstOrDefault() != "imfp")
            {
                status = 404;
                return null;
            }

            var token = Bearer(request);
            if (token == null)
            {
                status = 401;
                // This 401 goes out with no WWW-Authenticate header, which HTTP and OAuth
                // bearer-token resources send with every 401.
                return new { error = "invalid_token" };
            }
            var customer = _data.Customers.TryGetValue(token.CustomerId, out var found) ? found : new Customer();
            switch (request.HttpMethod + " " + string.Join("/", segments.Skip(1).Select((s, i) => i == 1 && segments[1] != "jobs" ? "{id}" : s)))
            {
                case "GET settings":
                    return customer.Settings;
                case "GET themes/{id}":
                    return Found(customer.Themes.TryGetValue(segments[2], out var theme) ? theme : null, ref status);
                case "GET securePrinters/{id}/settings":
                    return Found(Guid.TryParse(segments[2], out var assetId) && customer.Printers.TryGetValue(assetId, out var printer) ? printer : null, ref status);
            }

            // The jobs are those of the token's user.
            if (token.User == null)
            {
                status = 403;
                return new { error = "A user's token is needed for jobs." };
            }
            var owned = _data.Jobs.Where(j => j.CustomerId == token.CustomerId && j.Owner == token.User.Username).ToList();
            switch (route)
            {
                case "POST /imfp/transactions/copy":
                case "POST /imfp/transactions/scan":
                case "POST /imfp/transactions/fax":
                    Console.WriteLine($"Transaction {segments[2]} of {token.User.Username}: {Body(request).ToString(Formatting.None)}");
                    return null;
                case "GET /imfp/jobs":
                    var limit = int.TryParse(request.QueryString["limit"], out var l) && l > 0 ? l : int.MaxValue;
                    return new { Items = owned.OrderByDescending(j => j.SubmittedTime).Take(limit), Count = owned.Count };
                case "POST /imfp/jobs/actions/release":
                case "POST /imfp/jobs/actions/releaseAll":
                    var release = Body(request);
                    var ids = path.EndsWith("releaseAll") ? owned.Select(j => j.Identifier).ToList() : JobIds(release);
                    var results = ids.Select(id => new { Identifier = id, ReleaseStatus = Take(owned, id) != null ? "Success" : "Failed" }).ToList();
                    Console.WriteLine($"Released at asset {release["AssetId"]} (download: {release["IsDownload"]}): {string.Join(", ", results.Where(r => r.ReleaseStatus == "Success").Select(r => r.Identifier))}");
                    return new { Jobs = results };
                case "POST /imfp/jobs/actions/delete":
                    return new { Jobs = JobIds(Body(request)).Where(id => Take(owned, id) != null).ToList() };
            }
            status = 404;
            return null;
        }

        private static object Found(JObject value, ref int status)
        {
            if (value == null)
                status = 404;
            return value;
        }

        /// <summary>Removes the owned job from the held jobs; null when the user holds no such job.</summary>
        private HeldJob Take(List<HeldJob> owned, string id)
        {
            var job = owned.FirstOrDefault(j => string.Equals(j.Identifier, id, StringComparison.OrdinalIgnoreCase));
            if (job != null)
                _data.Jobs.Remove(job);
            return job;
        }

        private static List<string> JobIds(JObject body) => body["JobIds"]?.Values<string>().ToList() ?? new List<string>();

        private static JObject Body(HttpListenerRequest request)
        {
            var text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            return string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
        }

        private IssuedToken Bearer(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"] ?? "";
            if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                return null;
            return _tokens.TryGetValue(header.Substring(7).Trim(), out var token) && token.Expires > DateTime.UtcNow ? token : null;
        }

        /// <summary>The token endpoint (a form post): client credentials for the customer in "customer-id", or a user's password.</summary>
        private object Token(HttpListenerRequest request, ref int status)
        {
            var form = System.Web.HttpUtility.ParseQueryString(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd());
            var clientId = form["client_id"];
            var clientSecret = form["client_secret"];
            var basic = request.Headers["Authorization"];
            if (basic != null && basic.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                var pair = Encoding.UTF8.GetString(Convert.FromBase64String(basic.Substring(6).Trim())).Split(new[] { ':' }, 2);
                clientId = Uri.UnescapeDataString(pair[0]);
                clientSecret = pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : null;
            }
            var client = _data.Clients.FirstOrDefault(c => c.ClientId == clientId && c.ClientSecret == clientSecret);
            IssuedToken issued;
            switch (form["grant_type"])
            {
                case "client_credentials":
                    // A bad client gets 400 here even when it sent Basic credentials, a case for
                    // which an OAuth token endpoint answers 401 with a WWW-Authenticate header.
                    if (client == null || !Guid.TryParse(request.QueryString["customer-id"], out var customerId) || customerId != client.CustomerId)
                        return Error("invalid_client", ref status);
                    issued = new IssuedToken { ClientId = clientId, CustomerId = customerId };
                    break;
                case "password":
                    var user = _data.Users.FirstOrDefault(u => u.Username == form["username"] && u.Password == form["password"]);
                    if (user == null)
                        return Error("invalid_grant", ref status);
                    issued = new IssuedToken { ClientId = clientId, User = user, CustomerId = user.CustomerId };
                    var card = form["urn:mps:claim:subject:hash:card"];
                    if (!string.IsNullOrEmpty(card) && !user.Cards.Contains(card))
                        user.Cards.Add(card);
                    break;
                case "urn:mps:oauth:grant-type:external-login-authentication":
                    var key = form["urn:mps:oauth:external-login-authentication:provider-id"];
                    var holder = form["urn:mps:oauth:external-login-authentication:provider"] != "managed-print-solutions:card" ? null
                        : _data.Users.FirstOrDefault(u => u.Cards.Any(card => card == key || CardHash(card) == key));
                    if (client == null || holder == null)
                        return Error("invalid_grant", ref status);
                    issued = new IssuedToken { ClientId = clientId, User = holder, CustomerId = holder.CustomerId };
                    break;
                default:
                    return Error("unsupported_grant_type", ref status);
            }
            issued.Expires = DateTime.UtcNow.AddHours(1);
            var value = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
            _tokens[value] = issued;
            // The token answer goes out without the Cache-Control: no-store header that an OAuth
            // token endpoint sends with issued tokens.
            return new JObject { ["access_token"] = value, ["token_type"] = "Bearer", ["expires_in"] = 3600 };
        }

        /// <summary>A card as the site service sends it hashed: SHA-256 of its UTF-8 text, in lower-case hex.</summary>
        private static string CardHash(string card)
        {
            using (var sha = System.Security.Cryptography.SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(card)).Select(b => b.ToString("x2")));
        }

        /// <summary>The access-token validation (introspection form post of the token): active while a token this cloud issued lives.</summary>
        private object Validation(HttpListenerRequest request)
        {
            var form = System.Web.HttpUtility.ParseQueryString(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd());
            if (!_tokens.TryGetValue(form["token"] ?? "", out var token) || token.Expires <= DateTime.UtcNow)
                return new JObject { ["active"] = false };
            return new JObject
            {
                ["active"] = true, ["client_id"] = token.ClientId, ["customer_id"] = token.CustomerId.ToString(),
                ["exp"] = new DateTimeOffset(token.Expires).ToUnixTimeSeconds()
            };
        }

        private static object Error(string error, ref int status)
        {
            status = 400;
            return new JObject { ["error"] = error };
        }
    }
}
