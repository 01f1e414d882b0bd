/*
 * Starts one real host behind the licence check for the tests, with a separate Evritro cloud
 * process seeded from a JSON file, a generated HTTPS certificate, and a device session already
 * stored, then checks the panel page, pull print, logging, health, TestUI and the deployment SOAP
 * service over HTTPS. WebHostFixture sets everything up in a fixed order: it writes the cloud
 * seed, starts the cloud, makes the certificate, creates the host, points the host's
 * Communication.json at the cloud port, gets a user token, stores client credentials, then starts
 * the host and seeds licence and session. WebHostRunner reaches into the bootstrapper's private
 * Autofac container to read and seed the host's services directly. The tests share one fixture, so
 * state such as released jobs carries over from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Autofac;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Deployment.Interface;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Evritro.Rest;
using Mps.Client.Mfp.Service.Commons.Utilities.Implementation;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The host (099) started behind the licence check as MpsClientMfpHostStartTests does, with the certificate of
    /// scripts/make-certificate on its HTTPS port and the Evritro cloud stand-in (its own process) at the cloud
    /// addresses of Communication.json. The cloud knows the site's client, the user alice and her held jobs, and its
    /// customer's PIN code setting makes the host check the devices' attestation tokens; a
    /// device session of alice's is in the host's session store, as a device sign-in leaves it.
    /// </summary>
    public sealed class WebHostFixture : IDisposable
    {
        /// <summary>
        /// Fixed ids, so the cloud seed, the device headers and the stored session all name the
        /// same customer and asset.
        /// </summary>
        public static readonly Guid Customer = Guid.Parse("2b1e5c0a-4c1d-4f57-9a55-1d7e0d7a3c11");
        public static readonly Guid Asset = Guid.Parse("7f0c2a9e-61b4-4a8e-b3a9-0c5f8e2d4b21");
        /// <summary>
        /// A unique temp folder per fixture holds the cloud seed, the host's files and its logs;
        /// Dispose deletes it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "mfpwebhost-" + Guid.NewGuid().ToString("N"));
        private readonly Process _cloud;
        private readonly string _certificate;

        public WebHostFixture()
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var root = bin;
            while (!File.Exists(Path.Combine(root, "scripts", "make-certificate"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            var cloudPort = MpsClientMfpHostStartTests.FreePort();
            HttpsPort = MpsClientMfpHostStartTests.FreePort();
            BaseUrl = "https://127.0.0.1:" + HttpsPort + "/";

            Directory.CreateDirectory(_folder);
            // Builds a held job submitted hoursAgo hours before now.
            var job = new Func<string, string, int, int, JObject>((owner, name, pages, hoursAgo) => new JObject
            {
                ["Identifier"] = Guid.NewGuid().ToString(), ["Owner"] = owner, ["DocumentName"] = name, ["TotalPages"] = pages,
                ["CustomerId"] = Customer, ["SubmittedTime"] = DateTime.UtcNow.AddHours(-hoursAgo)
            });
            // The seed gives the user three jobs, 2 pages three hours ago, 5 pages one hour ago
            // and 1 page two hours ago, plus another owner's 4-page job. The pull-print test
            // expects the newest-first order Slides, Memo, Report, with 3 documents and 2 + 5 + 1
            // = 8 pages. DisplayJobOwner false is why job owners come back empty, and the Harbour
            // theme's colour and button text appear on the panel page.
            File.WriteAllText(Path.Combine(_folder, "cloud.json"), new JObject
            {
                ["Clients"] = new JArray(new JObject { ["ClientId"] = "site", ["ClientSecret"] = "secret", ["CustomerId"] = Customer }),
                ["Users"] = new JArray(new JObject { ["Username"] = "alice", ["Password"] = "pw", ["CustomerId"] = Customer }),
                ["Customers"] = new JObject
                {
                    [Customer.ToString()] = new JObject
                    {
                        ["Settings"] = new JObject { ["EnablePullPrint"] = true, ["DisplayJobOwner"] = false, ["Theme"] = "Harbour", ["JobRequestLimit"] = 50, ["PinCodeEnabled"] = true },
                        ["Themes"] = new JObject
                        {
                            ["Harbour"] = new JObject
                            {
                                ["Name"] = "Harbour", ["Version"] = "3",
                                ["Mfp"] = new JObject { ["color_primary"] = "#123456", ["res_home_printAllButtonText"] = "Print everything" }
                            }
                        }
                    }
                },
                ["Jobs"] = new JArray(job("alice", "Report.pdf", 2, 3), job("alice", "Slides.pptx", 5, 1), job("alice", "Memo.docx", 1, 2), job("bob", "Other.pdf", 4, 1))
            }.ToString());
            // Runs the cloud executable under mono with its port and seed file as arguments.
            _cloud = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(bin, "EvritroCloud.exe")}\" {cloudPort} \"{Path.Combine(_folder, "cloud.json")}\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is redirected, so it is read and thrown away; otherwise a full pipe
            // could block the cloud process on writing.
            _cloud.OutputDataReceived += (sender, e) => { };
            _cloud.BeginOutputReadLine();

            // Waits for the script to finish, so the certificate for this port exists before the
            // host starts.
            Process.Start(new ProcessStartInfo("bash", "scripts/make-certificate " + HttpsPort) { WorkingDirectory = root, UseShellExecute = false }).WaitForExit();
            // The certificate's base path for this port; Dispose deletes its .cer and .pvk files.
            _certificate = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener", HttpsPort.ToString());

            Host = MpsClientMfpHostStartTests.CreateHost<WebHostRunner>(_folder, HttpsPort);
            var communication = Path.Combine(_folder, "App_data", "Configuration", "Communication.json");
            // Swaps the default cloud address for the real cloud port before Start; the file must
            // already exist here because CreateHost produced it.
            File.WriteAllText(communication, File.ReadAllText(communication).Replace("127.0.0.1:5001", "127.0.0.1:" + cloudPort));

            // A password grant as the seeded user; Cloud keeps retrying until the cloud process
            // answers.
            var token = Cloud(cloudPort, "grant_type=password&username=alice&password=pw")["access_token"].ToString();
            Host.StoreClientCredentials("site", "secret");
            Host.Start();
            // Start, then the licence-check start, then the customer key and the session: the last
            // two resolve services from the bootstrapper's container, so they come after Start
            // here.
            Host.StartBehindTheCheck();
            Host.BehindTheCheckFor(Customer);
            Host.SaveSession(Customer, Asset, "alice", token);
            UserToken = token;
        }

        public int HttpsPort { get; }
        public string BaseUrl { get; }
        public WebHostRunner Host { get; }
        public string UserToken { get; }

        /// <summary>
        /// Reads the whole log on each access, so Contains checks see every line written so far.
        /// </summary>
        public string RuntimeLog => File.ReadAllText(Path.Combine(_folder, "Logs", "Runtime.log"));

        /// <summary>Asks the cloud's token endpoint, waiting for the stand-in to answer.</summary>
        private static JObject Cloud(int port, string form)
        {
            using (var client = new HttpClient())
            {
                // Retries every 200 ms. A connection failure surfaces from Result as
                // AggregateException and is swallowed only while under 30 seconds; after that the
                // filter is false and the exception propagates. Success returns at once, so the
                // sleep only runs after a failed try.
                for (var waited = Stopwatch.StartNew(); ; Thread.Sleep(200))
                {
                    try
                    {
                        var content = new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded");
                        var response = client.PostAsync($"http://127.0.0.1:{port}/login/connect/token", content).Result;
                        return JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    }
                    catch (AggregateException) when (waited.Elapsed.TotalSeconds < 30)
                    {
                    }
                }
            }
        }

        /// <summary>A client that trusts the host's self-signed certificate.</summary>
        public HttpClient Client(bool deviceHeaders = true)
        {
            // Trusts any certificate because the host's is self-signed; redirects are followed,
            // unlike the other file's device client.
            var client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (m, c, ch, e) => true })
                { BaseAddress = new Uri(BaseUrl) };
            // Device headers name the seeded asset and customer, the vendor hp and the user token
            // saved in the session; without them the job list answers 404.
            if (deviceHeaders)
            {
                client.DefaultRequestHeaders.Add("X-Evritro-AssetId", Asset.ToString());
                client.DefaultRequestHeaders.Add("X-Evritro-CustomerId", Customer.ToString());
                client.DefaultRequestHeaders.Add("X-Evritro-Vendor", "hp");
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + UserToken);
            }
            return client;
        }

        public void Dispose()
        {
            // Stops the host, purges the stored client credentials, kills the cloud process and
            // removes the certificate files and the temp folder.
            Host.Stop();
            Host.ClearClientCredentials();
            _cloud.Kill();
            File.Delete(_certificate + ".cer");
            File.Delete(_certificate + ".pvk");
            Directory.Delete(_folder, true);
        }
    }

    /// <summary>The host's runner, with the device session and client credentials the tests give it.</summary>
    public partial class WebHostRunner : MpsClientMfpHostStartTests.HostRunner
    {
        /// <summary>
        /// Reads the bootstrapper's private _container field by reflection on every access; if the
        /// field were missing, GetField would return null and the access would throw.
        /// </summary>
        private ILifetimeScope Container => (ILifetimeScope)typeof(Mps.Client.Mfp.Service.ServiceBootstrapper)
            .GetField("_container", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(_bootstrapper);

        public void StoreClientCredentials(string clientId, string secret) =>
            new CredentialStorage().Store(new ClientCredentials { ClientId = clientId, ClientSecret = secret });

        public void ClearClientCredentials() => new CredentialStorage().Purge();

        /// <summary>
        /// Stores a session the way a device sign-in leaves it: workflow Card_UserPassword, user
        /// name and access token, with no card, so Session reports the customer and user name only.
        /// </summary>
        public void SaveSession(Guid customerId, Guid assetId, string username, string accessToken)
        {
            var sessions = Container.Resolve<ISessionService>();
            var session = sessions.CreateSession(customerId, assetId);
            session.Device.AuthWorkflows = new AuthenticationWorkflows("Card_UserPassword");
            session.User.Username = username;
            session.User.AccessToken = new AccessToken { AccessToken = accessToken };
            // Wait blocks until the session is saved, so requests right after the fixture is built
            // see it.
            sessions.SaveSessionAsync(session).Wait();
        }

        /// <summary>Behind the licence check as a verified customer key of the customer leaves it (no Key.dat is made; the tests give its customer and RSA key).</summary>
        public void BehindTheCheckFor(Guid customer, string privateRsaKey = null)
        {
            // Sets Registration by reflection on the provider's runtime type; the RSA key defaults
            // to null.
            var keys = Container.Resolve<Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces.ICustomerKeyProvider>();
            keys.GetType().GetProperty("Registration").SetValue(keys,
                new Mps.Client.Mfp.SecureJobIndexerProxy.Implementations.CustomerKey { CustomerId = customer.ToString(), PrivateRsaKey = privateRsaKey });
        }

        /// <summary>
        /// Requires a stored session for the asset; the lookup result is dereferenced directly.
        /// </summary>
        public bool TouchlessPrintUserOptOut(Guid assetId) =>
            Container.Resolve<ISessionService>().GetSessionAsync(assetId).Result.User.UserFeatureSettings.TouchlessPrintUserOptOut;
    }

    /// <summary>
    /// Same collection as the Web API tests, so xUnit never runs the two classes in parallel
    /// against the one HTTPS setup.
    /// </summary>
    [Collection("MpsClientMfpHost")]
    public class MpsClientMfpWebHostTests : IClassFixture<WebHostFixture>
    {
        private readonly WebHostFixture _host;

        public MpsClientMfpWebHostTests(WebHostFixture host)
        {
            _host = host;
        }

        private static string Text(HttpResponseMessage response) => response.Content.ReadAsStringAsync().Result;

        /// <summary>
        /// JObject.FromObject needs an object-shaped body, so an empty anonymous object posts "{}".
        /// </summary>
        private HttpResponseMessage Post(HttpClient client, string path, object body) =>
            client.PostAsync(path, new StringContent(body is string s ? s : JObject.FromObject(body).ToString(), Encoding.UTF8, "application/json")).Result;

        [Fact]
        public void Panel_page_shows_the_device_session_with_the_customers_theme_strings_and_client_state()
        {
            using (var client = _host.Client(deviceHeaders: false))
            {
                // No device headers: the asset comes from the token query value, and
                // Other=hp:IsAuthMode together with the UIContextId header shows up in the client
                // state.
                var request = new HttpRequestMessage(HttpMethod.Get, $"?vendor=hp&token={WebHostFixture.Asset}&Other=hp:IsAuthMode");
                request.Headers.Add("OXPd.UIContextId", "ui-7");
                var page = client.SendAsync(request).Result;
                var html = Text(page);

                Assert.Equal(HttpStatusCode.OK, page.StatusCode);
                Assert.Contains("background: #123456", html);
                Assert.Contains(">Print everything<", html);
                Assert.Contains(">Pages: <", html);
                Assert.Contains("src=\"js/app.hp.pull.js?v=", html);
                // Cuts the JSON between "var clientState = " and ";</script>"; if the marker is
                // missing, indexing the split result throws.
                var state = JObject.Parse(html.Split(new[] { "var clientState = " }, StringSplitOptions.None)[1].Split(new[] { ";</script>" }, StringSplitOptions.None)[0]);
                Assert.Equal(WebHostFixture.Asset.ToString(), (string)state["AssetId"]);
                Assert.Equal(_host.UserToken, (string)state["AccessToken"]["AccessToken"]);
                Assert.Equal(_host.BaseUrl, (string)state["BaseUrl"]);
                Assert.Equal("ui-7", (string)state["HpClientState"]["UIContextId"]);
                Assert.True((bool)state["HpClientState"]["IsAuthMode"]);
                Assert.False((bool)state["DisplayJobOwner"]);
                Assert.Equal("1 page", (string)state["DynamicStrings"]["JobListViewModel_PagesLabel_Single"]);

                var script = client.GetAsync("js/app.js").Result;
                Assert.Equal(HttpStatusCode.OK, script.StatusCode);
                // 604800 seconds is seven days of caching for static scripts.
                Assert.Equal("max-age=604800", script.Headers.CacheControl.ToString());
                Assert.Equal("*", script.Headers.GetValues("Access-Control-Allow-Origin").Single());

                // A token with no stored session still gets a page, carrying the message that the
                // device cannot show print jobs.
                var unknown = client.GetAsync($"?vendor=hp&token={Guid.NewGuid()}").Result;
                Assert.Contains("This device cannot show your print jobs", Text(unknown));
            }
        }

        [Fact]
        public void Pull_print_lists_sums_deletes_and_releases_the_users_held_jobs_through_the_cloud()
        {
            using (var client = _host.Client())
            {
                var jobs = JArray.Parse(Text(client.GetAsync("api/print/jobs").Result));
                // Newest first: one, two and three hours old; the other owner's job is not listed.
                Assert.Equal(new[] { "Slides.pptx", "Memo.docx", "Report.pdf" }, jobs.Select(j => (string)j["documentName"]));
                Assert.All(jobs, j => Assert.Equal("", (string)j["owner"]));
                var summary = JObject.Parse(Text(client.GetAsync("api/print/jobs/summary").Result));
                Assert.Equal(3, (int)summary["documentCount"]);
                Assert.Equal(8, (int)summary["totalPageCount"]);

                // jobs[1] is the 1-page Memo.docx; the answer lists the deleted id.
                var deleted = JObject.Parse(Text(Post(client, "api/print/jobs/actions/delete", new { JobIds = new[] { (string)jobs[1]["identifier"] } })));
                Assert.Equal((string)jobs[1]["identifier"], (string)deleted["jobs"].Single());
                var left = JArray.Parse(Text(client.GetAsync("api/print/jobs").Result));
                Assert.Equal(new[] { "Slides.pptx", "Report.pdf" }, left.Select(j => (string)j["documentName"]));

                // left[0] is Slides.pptx; once released it leaves the list.
                var released = JObject.Parse(Text(Post(client, "api/print/jobs/actions/release", new { JobIds = new[] { (string)left[0]["identifier"] } })));
                Assert.Equal((int)Evritro.Mps.SecurePullPrint.iMFP.DataService.Models.JobReleaseStatus.Success, (int)released["jobs"].Single()["releaseStatus"]);
                Assert.Equal(new[] { "Report.pdf" }, JArray.Parse(Text(client.GetAsync("api/print/jobs").Result)).Select(j => (string)j["documentName"]));
                // Releases the rest, so later tests on this fixture find no held jobs.
                Post(client, "api/print/jobs/actions/releaseAll", new { });
                Assert.Empty(JArray.Parse(Text(client.GetAsync("api/print/jobs").Result)));
            }
            // Without device headers the job list is not found.
            using (var client = _host.Client(deviceHeaders: false))
                Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("api/print/jobs").Result.StatusCode);
        }

        [Fact]
        public void Panel_log_lines_are_written_to_the_hosts_runtime_log()
        {
            using (var client = _host.Client())
            {
                // A level-2 panel message with the device's identity ends up as a line in the
                // host's Runtime.log.
                var response = Post(client, "api/log/submit", new
                {
                    Vendor = "hp", CustomerId = WebHostFixture.Customer, AssetId = WebHostFixture.Asset.ToString(), UserId = "alice",
                    LogMessages = new[] { new { Level = 2, Message = "panel: job list shown" } }
                });

                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("panel: job list shown", _host.RuntimeLog);
            }
        }

        [Fact]
        public void Touchless_print_opt_out_is_saved_in_the_device_session()
        {
            using (var client = _host.Client())
            {
                // An empty body is enough; the flag is read back straight from the session store.
                var response = Post(client, "api/userSession/touchlessOptOut", "");

                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.True(_host.Host.TouchlessPrintUserOptOut(WebHostFixture.Asset));
            }
        }

        [Fact]
        public void Health_checks_answer_for_the_host_and_for_the_cloud()
        {
            using (var client = _host.Client())
            {
                Assert.Equal(HttpStatusCode.OK, client.GetAsync("api/healthcheck").Result.StatusCode);
                // The cloud check passes only while the cloud process answers.
                Assert.Equal(HttpStatusCode.OK, client.GetAsync("api/healthcheck/cloud").Result.StatusCode);
            }
        }

        [Fact]
        public void TestUI_pages_are_served_and_device_feature_results_are_logged()
        {
            using (var client = _host.Client(deviceHeaders: false))
            {
                Assert.Contains("Panel browser tests", Text(client.GetAsync("TestUI").Result));
                Assert.Contains("<h1>AJAX</h1>", Text(client.GetAsync("TestUI/AJAX").Result));
                Assert.Equal("application/json", client.GetAsync("TestUI/ajaxTempData.json").Result.Content.Headers.ContentType.MediaType);

                var form = new FormUrlEncodedContent(new Dictionary<string, string>
                    { ["Heading"] = "Auto test", ["FeatureData"] = "JSON=object; flex=true", ["MakeModel"] = "LaserJet M527", ["UserAgent"] = "panel" });
                // The echo uses camel-case names, and the log records the model as "Make/Model:
                // ...".
                var echo = JObject.Parse(Text(client.PostAsync("TestUI/DeviceFeatureTest", form).Result));

                Assert.Equal("LaserJet M527", (string)echo["makeModel"]);
                Assert.Contains("Make/Model: LaserJet M527", _host.RuntimeLog);
            }
        }

        [Fact]
        public void Deployment_service_answers_over_https_with_the_start_scripts_certificate()
        {
            // WCF does not use an HttpClientHandler, so the process-wide callback is set to accept
            // the self-signed certificate and reset in the finally block.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            // Transport security makes the basic SOAP binding run over HTTPS on the host's port.
            var factory = new ChannelFactory<IMfpDeployment>(new BasicHttpBinding(BasicHttpSecurityMode.Transport),
                _host.BaseUrl + "Mps.Client.Mfp/MfpDeployment/MfpDeployment.svc");
            try
            {
                // The response echoes the workflow id wf-1 and reports it as not installed.
                var response = factory.CreateChannel().IsInstalled(new Dictionary<string, string> { ["WorkflowId"] = "wf-1" }, out var result);

                Assert.True(response.Success);
                Assert.Equal("wf-1", response.WorkflowId);
                Assert.False(result.IsInstalled);
            }
            finally
            {
                // Abort ends the factory without the close exchange and does not throw on a
                // faulted channel.
                factory.Abort();
                ServicePointManager.ServerCertificateValidationCallback = null;
            }
        }
    }
}
