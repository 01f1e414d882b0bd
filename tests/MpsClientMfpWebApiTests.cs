/*
 * Drives the host's per-vendor Web API routes over HTTPS as the devices call them, checking the
 * HTTP answers, the session each step leaves in the host's session store, and the effects reported
 * by ObrefenHostFixture's cloud log and device calls. Each test is one ordered story: a later step
 * depends on the token, session or device state left by an earlier one. The three tests share the
 * fixture's host and cloud. The km and lexmark tests use fresh asset ids, so their sessions start
 * empty, while the Obrefen test uses the fixture's fixed asset.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Xml.Linq;
using Autofac;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    public partial class WebHostRunner
    {
        /// <summary>The device's session as "customer user card", or null.</summary>
        public string Session(Guid assetId)
        {
            // Resolves the session service from the host's container and blocks on the lookup; an
            // asset with no stored session yields null.
            var session = Container.Resolve<ISessionService>().GetSessionAsync(assetId).Result;
            // TrimEnd drops the two trailing spaces when there is no user name or card yet, so a
            // session holding only its customer reads as the bare customer id, as the redirect
            // steps expect.
            return session == null ? null : $"{session.CustomerId} {session.User.Username} {session.User.CardId}".TrimEnd();
        }
    }

    /// <summary>
    /// The self-hosted Web API apps (058, 093, 095) that the host starts beside its web host on the same HTTPS port,
    /// behind the licence check for a customer, with the cloud stand-in and the Obrefen device of ObrefenHostFixture.
    /// </summary>
    [Collection("MpsClientMfpHost")]
    public class MpsClientMfpWebApiTests : IClassFixture<ObrefenHostFixture>
    {
        private static readonly Guid Customer = ObrefenHostFixture.Customer;
        private readonly ObrefenHostFixture _host;

        public MpsClientMfpWebApiTests(ObrefenHostFixture host)
        {
            _host = host;
        }

        /// <summary>
        /// Ends in a slash, so redirect Locations compare equal to this prefix followed directly by
        /// the query.
        /// </summary>
        private string BaseUrl => $"https://127.0.0.1:{_host.HttpsPort}/";

        private static string Text(HttpResponseMessage response) => response.Content.ReadAsStringAsync().Result;

        /// <summary>
        /// A string body is sent verbatim, which lets tests post raw JSON such as an empty JSON
        /// string or an empty body; any other object is serialized with JToken.FromObject.
        /// </summary>
        private static HttpResponseMessage Post(HttpClient client, string path, object body) =>
            client.PostAsync(path, new StringContent(body is string s ? s : JToken.FromObject(body).ToString(), Encoding.UTF8, "application/json")).Result;

        /// <summary>A client of a device with the asset id (and the customer id) in its requests' headers; it does not follow redirects.</summary>
        private HttpClient Device(Guid assetId, bool customer = true)
        {
            // Accepts any server certificate because the host serves a self-signed one, and turns
            // off auto-redirect so tests can read the 302 status and its Location header
            // themselves.
            var client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (m, c, ch, e) => true, AllowAutoRedirect = false })
                { BaseAddress = new Uri(BaseUrl) };
            client.DefaultRequestHeaders.Add("X-Evritro-AssetId", assetId.ToString());
            // The km test passes false and still expects the session to carry the fixture's
            // customer, so that case checks the host finds the customer without this header.
            if (customer)
                client.DefaultRequestHeaders.Add("X-Evritro-CustomerId", Customer.ToString());
            return client;
        }

        [Fact]
        public void Km_sign_in_unlocks_the_mfp_shows_its_menu_and_logout_locks_it()
        {
            // A new asset id gives this test a session of its own, apart from the fixture's asset.
            var asset = Guid.NewGuid();
            using (var mfp = new DradevioMfpStandIn("127.0.0.1", "relay=on"))
            using (var client = Device(asset, customer: false))
            {
                // The lobby id is random, and the workflow segment Card_UserPassword is what later
                // makes the panel page report card authentication.
                var redirect = client.GetAsync($"km/api/authsession/{asset}/lobby/{Guid.NewGuid()}/Card_UserPassword").Result;
                Assert.Equal(HttpStatusCode.Found, redirect.StatusCode);
                // The redirect points at the panel page with the asset as token, the vendorApi
                // value exactly as shown, and vendor km.
                Assert.Equal($"{BaseUrl}?token={asset}&vendorApi=L2ttLw%3d%3d&vendor=km", redirect.Headers.Location.ToString());
                // After the redirect the session exists but holds only the customer, with no user
                // or card.
                Assert.Equal(Customer.ToString(), _host.Host.Session(asset));
                // The panel page shows the device's session with the workflow of the redirect.
                var page = Text(client.GetAsync(redirect.Headers.Location).Result);
                Assert.Contains($"\"AssetId\":\"{asset}\"", page);
                Assert.Contains("\"UseCardAuthentication\":true", page);

                Assert.Equal(HttpStatusCode.Forbidden, Post(client, "km/api/auth", new { Username = "alice", Password = "wrong" }).StatusCode);
                // Only this sign-in carries a card id, and that id then appears as the card in the
                // session.
                var signIn = Post(client, "km/api/auth", new { Username = "alice", Password = "pw", CardId = "KM-5" });
                Assert.Equal(HttpStatusCode.OK, signIn.StatusCode);
                Assert.Equal("km", signIn.Headers.GetValues("CYVIREN-Vendor").Single());
                // The token is nested twice: the response's AccessToken object holds an
                // AccessToken string.
                var token = (string)JObject.Parse(Text(signIn))["AccessToken"]["AccessToken"];
                Assert.Equal($"{Customer} alice KM-5", _host.Host.Session(asset));
                Assert.Equal(HttpStatusCode.OK, Post(client, "km/api/auth/register", new { Username = "alice", Password = "pw" }).StatusCode);
                var jobs = new HttpRequestMessage(HttpMethod.Get, "api/print/jobs");
                jobs.Headers.Add("Authorization", "Bearer " + token);
                // The device client has no customer header, so this request adds it alongside the
                // bearer token.
                jobs.Headers.Add("X-Evritro-CustomerId", Customer.ToString());
                // Single requires the jobs list to hold exactly one job.
                Assert.Equal("Notes.pdf", (string)JArray.Parse(Text(client.SendAsync(jobs).Result)).Single()["documentName"]);

                // An empty JSON string is refused with 403; only the signed-in token unlocks.
                Assert.Equal(HttpStatusCode.Forbidden, Post(client, "km/api/auth/unlock", "\"\"").StatusCode);
                var unlock = Post(client, "km/api/auth/unlock", $"\"{token}\"");
                Assert.Equal("Successfully unlocked MFP", (string)JObject.Parse(Text(unlock))["message"]);
                // Status reads the device's own report of its panel, so these checks see what the
                // unlock did on the device side.
                var status = DradevioMfpStandIn.Status("127.0.0.1");
                Assert.Contains("panel user alice,", status);
                Assert.Contains("panel showing the application", status);

                var menu = new HttpRequestMessage(HttpMethod.Post, "km/api/auth/showmenu") { Content = new StringContent($"\"{token}\"", Encoding.UTF8, "application/json") };
                // The browser session id S-17 travels inside the User-Agent, and the next
                // assertion expects the device to show it; TryAddWithoutValidation sets the value
                // without header parsing.
                menu.Headers.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (OAP=S-17)");
                Assert.Equal(HttpStatusCode.OK, client.SendAsync(menu).Result.StatusCode);
                Assert.Contains("panel showing the menu (browser session S-17)", DradevioMfpStandIn.Status("127.0.0.1"));

                // Logout needs no body; it locks the device and clears the user from the session
                // but keeps the session with its customer.
                var logout = Post(client, "km/api/auth/logout", "");
                Assert.Equal("Successfully locked the MFP", (string)JObject.Parse(Text(logout))["message"]);
                Assert.Contains("panel user none,", DradevioMfpStandIn.Status("127.0.0.1"));
                Assert.Equal(Customer.ToString(), _host.Host.Session(asset));
            }
        }

        [Fact]
        public void Lexmark_sign_in_card_login_email_setting_and_job_tracking_reach_the_cloud()
        {
            var asset = Guid.NewGuid();
            // The client sends the customer header as well, unlike the km test.
            using (var client = Device(asset))
            {
                var refused = Post(client, "lexmark/api/auth", new { Username = "alice", Password = "wrong" });
                Assert.Equal(HttpStatusCode.Forbidden, refused.StatusCode);
                Assert.NotNull((string)JObject.Parse(Text(refused))["error"]);
                // Here registering comes before a successful sign-in and sets the card LX-9 on the
                // session.
                Assert.Equal(HttpStatusCode.OK, Post(client, "lexmark/api/auth/register", new { Username = "alice", Password = "pw", CardId = "LX-9" }).StatusCode);
                Assert.Equal($"{Customer} alice LX-9", _host.Host.Session(asset));
                Assert.Equal("alice", (string)JObject.Parse(Text(Post(client, "lexmark/api/auth", new { Username = "alice", Password = "pw" })))["credentials"]["Username"]);

                // A token that is not a GUID is rejected as a bad request before any card check.
                Assert.Equal(HttpStatusCode.BadRequest, client.GetAsync("lexmark/api/authSession?token=device-7&cardId=LX-9&workflow=Card").Result.StatusCode);
                // A card id that differs from the one registered is refused with 403; only LX-9
                // signs in.
                Assert.Equal(HttpStatusCode.Forbidden, client.GetAsync($"lexmark/api/authSession?token={asset}&cardId=LX-0&workflow=Card").Result.StatusCode);
                var card = client.GetAsync($"lexmark/api/authSession?token={asset}&cardId=LX-9&workflow=Card").Result;
                Assert.Equal(HttpStatusCode.OK, card.StatusCode);
                Assert.Equal("alice", (string)JObject.Parse(Text(card))["credentials"]["Username"]);

                // The body is a JSON string, quotes included, and the cloud log line after it
                // shows that the answer needed a settings request to the cloud.
                Assert.Equal("\"false\"", Text(client.GetAsync($"lexmark/api/checkEmailPinWorkflow?customerId={Customer}").Result));
                Assert.NotEmpty(_host.CloudLinesWith("GET /imfp/settings -> 200"));

                // From here every request carries a bearer value made of the asset id, an
                // underscore and a new GUID.
                client.DefaultRequestHeaders.Add("Authorization", $"Bearer {asset}_{Guid.NewGuid()}");
                // Each job has two events on duplex A4 paper, 2 colour pages and 3 mono pages, so
                // a summed transaction should show 5 pages, 2 colour and 3 black-and-white.
                object Job(string type) => new
                {
                    Id = "e-" + type, Date = "2026-01-01T10:00:00Z",
                    Data = new
                    {
                        JobType = type,
                        Events = new[] { new { colorMode = "Color", duplexMode = "Duplex", paperSize = "A4", count = 2 }, new { colorMode = "Mono", duplexMode = "Duplex", paperSize = "A4", count = 3 } }
                    }
                };
                Assert.Equal(HttpStatusCode.OK, Post(client, "lexmark/api/tracking/jobData", Job("Copy")).StatusCode);
                Assert.Equal(HttpStatusCode.OK, Post(client, "lexmark/api/tracking/jobData", Job("Scan")).StatusCode);
                // The same job posted as Print is answered with 500, and no Print transaction is
                // checked.
                Assert.Equal(HttpStatusCode.InternalServerError, Post(client, "lexmark/api/tracking/jobData", Job("Print")).StatusCode);
                foreach (var type in new[] { "copy", "scan" })
                {
                    // The log line names the type in lower case, and Single requires exactly one
                    // transaction per type for this asset.
                    var line = _host.CloudLinesWith($"Transaction {type} of alice: {{\"AssetId\":\"{asset}\"").Single();
                    // The JSON starts at the first brace of the log line.
                    var transaction = JObject.Parse(line.Substring(line.IndexOf('{')));
                    // Worked through: Pages 2 + 3 = 5, PagesColor 2 from the Color event, PagesBW
                    // 3 from the Mono event.
                    Assert.Equal(new[] { 5, 2, 3 }, new[] { "Pages", "PagesColor", "PagesBW" }.Select(count => (int)transaction["Counts"][count]));
                    Assert.True((bool)transaction["Duplex"]);
                    Assert.Equal("A4", (string)transaction["PaperSize"]);
                }
            }
        }

        [Fact]
        public void Obrefen_sign_in_registers_a_card_logs_the_devices_user_out_and_mock_and_authsession_redirect_to_the_panel_page()
        {
            // Uses the fixture's fixed asset, the one its device answers for, because the card
            // swipe and the forced logout go through that device.
            var asset = ObrefenHostFixture.Asset;
            // A card swipe at the device opens its login session for the asset (102, ConvAuth).
            var card = SecurityElement.Escape("<cardDataPayload><cardReaderType>Proximity</cardReaderType><cardData><proximityCardData><dataSize>8</dataSize>"
                + "<data> 0B0C0D0E </data></proximityCardData></cardData></cardDataPayload>");
            // The escaped card payload is embedded as text in AuthDetailXml, and the device must
            // then have received an InitiateLogin call.
            _host.Soap("obrefen/ca/ca.svc", $"<InitAuthenticationSessionRequest xmlns=\"{ObrefenHostFixture.SmartAuth}\"><AuthDetailXml>{card}</AuthDetailXml></InitAuthenticationSessionRequest>");
            Assert.NotEmpty(_host.DeviceCalls("InitiateLogin", 1));
            using (var client = Device(asset))
            {
                Assert.Equal(HttpStatusCode.OK, Post(client, "obrefen/api/auth", new { Username = "alice", Password = "pw" }).StatusCode);
                // This vendor's response names the field accessToken in lower camel case, unlike
                // the km route.
                var register = Post(client, "obrefen/api/auth/register", new { Username = "alice", Password = "pw" });
                var token = (string)JObject.Parse(Text(register))["accessToken"]["AccessToken"];
                // The card in the session is the swiped data with its surrounding spaces removed.
                Assert.Equal($"{Customer} alice 0B0C0D0E", _host.Host.Session(asset));

                client.DefaultRequestHeaders.Add("Authorization", "Bearer not-the-users-token");
                Assert.Equal(HttpStatusCode.Unauthorized, Post(client, "obrefen/api/auth/logout", "").StatusCode);
                // DefaultRequestHeaders.Add appends rather than replaces, so the wrong token is
                // removed before the right one is added.
                client.DefaultRequestHeaders.Remove("Authorization");
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                var logout = Post(client, "obrefen/api/auth/logout", "");
                Assert.Equal("User successfully logged out.", (string)JObject.Parse(Text(logout))["message"]);
                // Logout sends ForceLogout to the device, and the last such call carries the
                // message shown to the user.
                var forced = XElement.Parse(_host.DeviceCalls("ForceLogout", 1).Last());
                Assert.Equal("You have been signed out.", forced.Descendants(XName.Get("MessageToUser", ObrefenHostFixture.SmartAuth)).Single().Value);

                // Without id and custid the mock route answers 404.
                Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("obrefen/api/mock?vendor=obrefen").Result.StatusCode);
                var mock = client.GetAsync($"obrefen/api/mock?id=2&vendor=obrefen&custid={Customer}").Result;
                Assert.Equal(HttpStatusCode.Found, mock.StatusCode);
                // The new session's id is the token value: the first query pair with its leading
                // "?token=" cut off.
                var session = Guid.Parse(mock.Headers.Location.Query.Split('&')[0].Substring("?token=".Length));
                Assert.Equal($"{BaseUrl}?token={session}&vendorApi=L29icmVmZW4v&vendor=obrefen", mock.Headers.Location.ToString());
                // The mock created a session for that id that holds only the customer.
                Assert.Equal(Customer.ToString(), _host.Host.Session(session));

                Assert.Equal(HttpStatusCode.BadRequest, client.GetAsync("obrefen/api/authsession/lobby").Result.StatusCode);
                var redirect = client.GetAsync($"obrefen/api/authsession/lobby/{session}/Card").Result;
                Assert.Equal(HttpStatusCode.Found, redirect.StatusCode);
                // A lobby redirect for that session and the Card workflow gives the same Location
                // as the mock.
                Assert.Equal(mock.Headers.Location, redirect.Headers.Location);
            }
        }
    }
}
