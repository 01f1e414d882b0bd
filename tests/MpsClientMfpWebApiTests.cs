using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Autofac;
using Evritro.Mfp.Services.Lib.Session;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>What the Web API apps' tests ask of the host's session store.</summary>
    public partial class WebHostRunner
    {
        /// <summary>
        /// The KM session of the device as a licensed site leaves it: the customer its key names (on this site there is
        /// no key, so the session's customer is empty) and the device's administrator password.
        /// </summary>
        public void LicenseKmSession(Guid assetId, Guid customerId, string devicePassword)
        {
            var sessions = Container.Resolve<ISessionService>();
            var session = KmSession.Convert(sessions.GetSessionAsync(assetId).Result);
            session.CustomerId = customerId;
            session.DevicePassword = devicePassword;
            sessions.SaveSessionAsync(session).Wait();
        }

        /// <summary>The device's session as "customer user card", or null.</summary>
        public string Session(Guid assetId)
        {
            var session = Container.Resolve<ISessionService>().GetSessionAsync(assetId).Result;
            return session == null ? null : $"{session.CustomerId} {session.User.Username} {session.User.CardId}".TrimEnd();
        }
    }

    /// <summary>The self-hosted Web API apps that the host starts beside its web host, on the same HTTPS port.</summary>
    [Collection("MpsClientMfpHost")]
    public class MpsClientMfpWebApiTests : IClassFixture<WebHostFixture>
    {
        private readonly WebHostFixture _host;

        public MpsClientMfpWebApiTests(WebHostFixture host)
        {
            _host = host;
        }

        private static string Text(HttpResponseMessage response) => response.Content.ReadAsStringAsync().Result;

        private static HttpResponseMessage Post(HttpClient client, string path, object body) =>
            client.PostAsync(path, new StringContent(body is string s ? s : JToken.FromObject(body).ToString(), Encoding.UTF8, "application/json")).Result;

        /// <summary>A client of a device with the asset id in its requests' headers; it does not follow redirects.</summary>
        private HttpClient Device(Guid assetId)
        {
            var client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (m, c, ch, e) => true, AllowAutoRedirect = false })
                { BaseAddress = new Uri(_host.BaseUrl) };
            client.DefaultRequestHeaders.Add("X-Evritro-AssetId", assetId.ToString());
            return client;
        }

        [Fact]
        public void Km_sign_in_unlocks_the_mfp_shows_its_menu_and_logout_locks_it()
        {
            var asset = Guid.NewGuid();
            using (var mfp = new DradevioMfpStandIn("127.0.0.1", "password=12345678", "relay=on"))
            using (var client = Device(asset))
            {
                var redirect = client.GetAsync($"km/api/authsession/{asset}/lobby/{Guid.NewGuid()}/Card_UserPassword").Result;
                Assert.Equal(HttpStatusCode.Found, redirect.StatusCode);
                Assert.StartsWith($"{_host.BaseUrl}?token={asset}&vendorApi=", redirect.Headers.Location.ToString());
                Assert.EndsWith("&vendor=km", redirect.Headers.Location.ToString());
                Assert.Equal(Guid.Empty.ToString(), _host.Host.Session(asset));
                _host.Host.LicenseKmSession(asset, WebHostFixture.Customer, "12345678");

                var refused = Post(client, "km/api/auth", new { Username = "alice", Password = "wrong" });
                Assert.Equal(HttpStatusCode.Forbidden, refused.StatusCode);
                var signIn = Post(client, "km/api/auth", new { Username = "alice", Password = "pw", CardId = "04A1B2C3" });
                Assert.Equal(HttpStatusCode.OK, signIn.StatusCode);
                Assert.Equal("km", signIn.Headers.GetValues("CYVIREN-Vendor").Single());
                var token = (string)JObject.Parse(Text(signIn))["AccessToken"]["AccessToken"];
                Assert.Equal($"{WebHostFixture.Customer} alice 04A1B2C3", _host.Host.Session(asset));
                Assert.Equal(HttpStatusCode.OK, Post(client, "km/api/auth/register", new { Username = "alice", Password = "pw" }).StatusCode);

                Assert.Equal(HttpStatusCode.Forbidden, Post(client, "km/api/auth/unlock", "\"\"").StatusCode);
                var unlock = Post(client, "km/api/auth/unlock", $"\"{token}\"");
                Assert.Equal("Successfully unlocked MFP", (string)JObject.Parse(Text(unlock))["message"]);
                var status = DradevioMfpStandIn.Status("127.0.0.1");
                Assert.Contains("panel user alice,", status);
                Assert.Contains("panel showing the application", status);

                var menu = new HttpRequestMessage(HttpMethod.Post, "km/api/auth/showmenu") { Content = new StringContent($"\"{token}\"", Encoding.UTF8, "application/json") };
                menu.Headers.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (OAP=S-17)");
                Assert.Equal(HttpStatusCode.OK, client.SendAsync(menu).Result.StatusCode);
                Assert.Contains("panel showing the menu (browser session S-17)", DradevioMfpStandIn.Status("127.0.0.1"));

                var logout = Post(client, "km/api/auth/logout", "");
                Assert.Equal("Successfully locked the MFP", (string)JObject.Parse(Text(logout))["message"]);
                Assert.Contains("panel user none,", DradevioMfpStandIn.Status("127.0.0.1"));
                Assert.Equal(WebHostFixture.Customer.ToString(), _host.Host.Session(asset));
            }
        }

        [Fact]
        public void Lexmark_sign_in_card_login_email_setting_and_job_tracking_reach_the_cloud()
        {
            var asset = Guid.NewGuid();
            using (var client = Device(asset))
            {
                client.DefaultRequestHeaders.Add("X-Evritro-CustomerId", WebHostFixture.Customer.ToString());
                var refused = Post(client, "lexmark/api/auth", new { Username = "alice", Password = "wrong" });
                Assert.Equal(HttpStatusCode.Forbidden, refused.StatusCode);
                Assert.NotNull((string)JObject.Parse(Text(refused))["error"]);
                var register = Post(client, "lexmark/api/auth/register", new { Username = "alice", Password = "pw", CardId = "LX-9" });
                Assert.Equal(HttpStatusCode.OK, register.StatusCode);
                Assert.Equal($"{WebHostFixture.Customer} alice LX-9", _host.Host.Session(asset));
                Assert.Equal("alice", (string)JObject.Parse(Text(Post(client, "lexmark/api/auth", new { Username = "alice", Password = "pw" })))["credentials"]["Username"]);

                // A card login asks the cloud with the customer of the site's customer key: behind the licence check there is none.
                Assert.Equal(HttpStatusCode.BadRequest, client.GetAsync("lexmark/api/authSession?token=device-7&cardId=LX-9&workflow=Card").Result.StatusCode);
                var card = client.GetAsync($"lexmark/api/authSession?token={asset}&cardId=LX-9&workflow=Card").Result;
                Assert.Equal(HttpStatusCode.Forbidden, card.StatusCode);
                Assert.StartsWith("Customer Id must not be null or empty", (string)JObject.Parse(Text(card))["error"]);

                Assert.Equal("\"false\"", Text(client.GetAsync($"lexmark/api/checkEmailPinWorkflow?customerId={WebHostFixture.Customer}").Result));
                Assert.Contains("GET /imfp/settings -> 200", _host.CloudLog);

                client.DefaultRequestHeaders.Add("Authorization", $"Bearer {asset}_{Guid.NewGuid()}");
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
                Assert.Equal(HttpStatusCode.InternalServerError, Post(client, "lexmark/api/tracking/jobData", Job("Print")).StatusCode);
                foreach (var type in new[] { "copy", "scan" })
                {
                    var line = _host.CloudLog.Split('\n').Single(l => l.StartsWith($"Transaction {type} of alice: "));
                    var transaction = JObject.Parse(line.Substring(line.IndexOf('{')));
                    Assert.Equal(asset.ToString(), (string)transaction["AssetId"]);
                    Assert.Equal(new[] { 5, 2, 3 }, new[] { "Pages", "PagesColor", "PagesBW" }.Select(count => (int)transaction["Counts"][count]));
                    Assert.True((bool)transaction["Duplex"]);
                    Assert.Equal("A4", (string)transaction["PaperSize"]);
                }
            }
        }

        [Fact]
        public void Obrefen_mock_session_and_authsession_redirect_to_the_panel_page()
        {
            using (var client = Device(Guid.NewGuid()))
            {
                Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("obrefen/api/mock?vendor=obrefen").Result.StatusCode);
                var mock = client.GetAsync($"obrefen/api/mock?id=2&vendor=obrefen&custid={WebHostFixture.Customer}").Result;
                Assert.Equal(HttpStatusCode.Found, mock.StatusCode);
                var token = Guid.Parse(mock.Headers.Location.Query.Split('&')[0].Substring("?token=".Length));
                Assert.Equal($"{_host.BaseUrl}?token={token}&vendorApi=L29icmVmZW4v&vendor=obrefen", mock.Headers.Location.ToString());
                Assert.Equal(WebHostFixture.Customer.ToString(), _host.Host.Session(token));

                Assert.Equal(HttpStatusCode.BadRequest, client.GetAsync("obrefen/api/authsession/lobby").Result.StatusCode);
                var redirect = client.GetAsync($"obrefen/api/authsession/lobby/{token}/Card").Result;
                Assert.Equal(HttpStatusCode.Found, redirect.StatusCode);
                Assert.Equal(mock.Headers.Location, redirect.Headers.Location);
            }
        }
    }
}
