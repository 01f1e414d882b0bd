/*
 * Integration tests for a print-management client's handling of one printer family: they start
 * helper processes (a scripted SNMP agent, a smart authentication device service and a cloud
 * service) on loopback, then check the SNMP client, the convenience authentication client and the
 * hosted SOAP services against them. ObrefenSnmpDevice writes its MIB to a temp file that the
 * agent rewrites on each SET, so tests read results back from that file. ObrefenHostFixture starts
 * every process and the host once for the host test class. Its tests send SOAP bodies as the
 * device would and poll the cloud's printed lines and the device's request records for the
 * effects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.Obrefen.Utils;
using Mps.Client.Mfp.Obrefen.Utils.Enum;
using Mps.Client.Mfp.Obrefen.Utils.Implementation;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>An Obrefen device's SNMP agent: the SNMP agent stand-in as its own process on UDP 161 of a loopback address.</summary>
    public sealed class ObrefenSnmpDevice : IDisposable
    {
        /// <summary>The device table (processor 1, printer 2), the localization and the settings of MasterConfig.xml.</summary>
        public static readonly string[] Mib =
        {
            "1.3.6.1.2.1.25.3.2.1.1.1 int 1", "1.3.6.1.2.1.25.3.2.1.1.2 int 2",
            "1.3.6.1.2.1.25.3.2.1.2.1 oid 1.3.6.1.2.1.25.3.1.3", "1.3.6.1.2.1.25.3.2.1.2.2 oid 1.3.6.1.4.1.253.8.52.2.55",
            "1.3.6.1.2.1.43.5.1.1.2.1 int 2", "1.3.6.1.2.1.43.7.1.1.2.1.2 string en", "1.3.6.1.2.1.43.7.1.1.3.1.2 string US",
            "1.3.6.1.4.1.253.8.90.2.1.1.1 int 1", "1.3.6.1.4.1.253.8.90.2.1.3.1 int 443",
            "1.3.6.1.4.1.253.8.90.1.1.1.1 string none", "1.3.6.1.4.1.253.8.90.1.1.2.1 string", "1.3.6.1.4.1.253.8.90.1.1.3.1 string",
            "1.3.6.1.4.1.253.8.90.1.1.4.1 string", "1.3.6.1.4.1.253.8.90.1.1.5.1 string", "1.3.6.1.4.1.253.8.90.1.1.6.1 string",
            // The EIP services command and the services' switches (on), local login and accounting codes (off), the card reader checks.
            "1.3.6.1.4.1.253.8.74.6.1.1.0 int 0", "1.3.6.1.4.1.253.8.74.6.1.2.0 string", "1.3.6.1.4.1.253.8.74.6.1.3.0 string",
            "1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.1 int 1", "1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.3 int 1", "1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.4 int 1",
            "1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.9 int 1", "1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.10 int 1", "1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.11 int 1",
            "1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.12 int 1", "1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.21 int 1",
            "1.3.6.1.4.1.253.8.74.6.2.1.7.6.157.143.5 int 2", "1.3.6.1.4.1.253.8.74.6.2.1.7.6.157.143.6 int 2",
            "1.3.6.1.4.1.253.8.74.6.2.1.7.6.101.143.5 int 2", "1.3.6.1.4.1.253.8.74.6.2.1.7.6.157.143.15 int 1"
        };

        /// <summary>
        /// The agent process, started in the constructor and killed in Dispose; its MIB file lives
        /// as long as it does.
        /// </summary>
        private readonly Process _agent;

        public ObrefenSnmpDevice(string address, string user, string authPassword, string privPassword, string auth = "SHA", string priv = "AES")
        {
            // Each instance gets its own temp MIB file seeded from Mib, so writes made by one test
            // never reach another device's file.
            MibFile = Path.GetTempFileName();
            File.WriteAllLines(MibFile, Mib);
            // Arguments are passed positionally as address:161, MIB file, user, auth type, auth
            // password, privacy type and privacy password, so their order must match what the
            // agent reads.
            _agent = Process.Start(new ProcessStartInfo("mono",
                $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SnmpAgent.exe")}\" {address}:161 {MibFile} {user} {auth} {authPassword} {priv} {privPassword}")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading the first output line blocks until the agent prints it, so no test queries
            // the agent before it has announced itself; any other first line fails construction.
            Assert.StartsWith("SNMP agent on udp", _agent.StandardOutput.ReadLine());
        }

        /// <summary>
        /// Lines are "OID type value"; a string entry with no value has only two parts.
        /// </summary>
        public string MibFile { get; }

        /// <summary>The value the agent holds for the OID (it writes its MIB back after each SET).</summary>
        public string Value(string oid) =>
            File.ReadAllLines(MibFile).Select(l => l.Split(new[] { ' ' }, 3)).Single(p => p[0] == oid).ElementAtOrDefault(2) ?? "";

        /// <summary>
        /// Kill comes before WaitForExit and both before the delete, so the file is removed only
        /// once the agent can no longer write to it.
        /// </summary>
        public void Dispose()
        {
            _agent.Kill();
            _agent.WaitForExit();
            File.Delete(MibFile);
        }
    }

    /// <summary>A log provider that keeps the lines of every category.</summary>
    public class RecordingLogProvider : ILogProvider, ILogger
    {
        /// <summary>
        /// Shared by all three categories; callers read it directly, so any access outside Add
        /// should take the same lock.
        /// </summary>
        public readonly List<string> Lines = new List<string>();
        public ILogger Runtime => this;
        public ILogger Deployment => this;
        public ILogger Timing => this;
        public bool IncludeVerbose { get; set; } = true;
        /// <summary>
        /// Every overload ignores the vendor and keeps only the formatted text; the exception
        /// overload appends the exception's text after a space before formatting.
        /// </summary>
        public void Log(Vendor vendor, string messageFormat, params object[] args) => Add(messageFormat, args);
        public void LogError(Vendor vendor, string error, params object[] args) => Add(error, args);
        public void LogError(Vendor vendor, Exception exception, string messageFormat, params object[] args) => Add(messageFormat + " " + exception, args);
        public void LogVerbose(Vendor vendor, string messageFormat, params object[] args) => Add(messageFormat, args);

        /// <summary>
        /// Formatting only when arguments exist keeps a message with literal braces and no
        /// arguments from going through string.Format, which would throw on unmatched braces; the
        /// lock keeps concurrent log calls from corrupting the list.
        /// </summary>
        private void Add(string format, object[] args)
        {
            lock (Lines)
                Lines.Add(args.Length > 0 ? string.Format(format, args) : format);
        }
    }

    /// <summary>
    /// Sharing the xUnit collection with the other host tests keeps these tests from running in
    /// parallel with them.
    /// </summary>
    [Collection("MpsClientMfpHost")]
    public class MpsClientMfpObrefenTests
    {
        /// <summary>
        /// Points at the pristine copy under app_data_orig, which the SNMP clients read for their
        /// settings.
        /// </summary>
        public static string MasterConfig => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "app_data_orig", "Obrefen", "MasterConfig.xml");

        private static string Root
        {
            get
            {
                // Walks up from the binary folder, trimming a trailing slash so GetDirectoryName
                // yields the parent, until a folder holding scripts/make-certificate is found; the
                // fixture repeats this walk.
                var root = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(root, "scripts", "make-certificate"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
                return root;
            }
        }

        [Fact]
        public void SnmpClient_reads_the_devices_settings_and_writes_its_convenience_authentication_over_SNMP_v2_and_v3()
        {
            using (var device = new ObrefenSnmpDevice("127.0.19.1", "Xadmin", "auth-secret", "priv-secret"))
            {
                // The first client uses SNMPv2 with read and write communities, the second SNMPv3
                // with the agent's SHA/AES user; both must pass the same reads and writes.
                var clients = new[]
                {
                    new SnmpClient(new RecordingLogProvider(), "127.0.19.1", "admin-pw", 2000, "public", "private", MasterConfig),
                    new SnmpClient(new RecordingLogProvider(), "127.0.19.1", "admin-pw", 2000, "Xadmin", SnmpAuthType.SHA, "auth-secret", SnmpPrivType.AES, "priv-secret", MasterConfig)
                };
                foreach (var client in clients)
                {
                    int ssl = 0;
                    Assert.True(client.TestConnection());
                    Assert.True(client.getSSLEnabled(ref ssl));
                    Assert.Equal(1, ssl);
                    Assert.True(client.getHttpsPortNumber(out var port));
                    Assert.Equal(443, port);
                    Assert.True(client.getDeviceLanguage(out var language));
                    // The language is expected to be the MIB's "en" and "US" strings joined as
                    // "en-US".
                    Assert.Equal("en-US", language);
                    // No entry in Mib lets this read succeed, so it is expected to return false.
                    Assert.False(client.getHttpPortNumber(out _));

                    // The MIB persists across loop passes, so a distinct title per client proves
                    // the second client's write actually landed instead of reading back the first
                    // one's.
                    var title = client == clients[0] ? "Secure Print v2" : "Secure Print v3";
                    // After the writes, the assertions read the agent's rewritten MIB file:
                    // enabling switches the first settings entry from "none" to "convenience", and
                    // the host name and port land in separate entries, port 4321 read back as
                    // "0.0.0.0.4321".
                    Assert.True(client.setConvAuthEnabled(true));
                    Assert.True(client.setHostname("print.example", "4321"));
                    Assert.True(client.setServerPath("/obrefen/ca/ca.svc"));
                    Assert.True(client.setTitle(title));
                    Assert.True(client.setPrompt("Swipe your card"));
                    Assert.Equal("convenience", device.Value("1.3.6.1.4.1.253.8.90.1.1.1.1"));
                    Assert.Equal("print.example", device.Value("1.3.6.1.4.1.253.8.90.1.1.6.1"));
                    Assert.Equal("0.0.0.0.4321", device.Value("1.3.6.1.4.1.253.8.90.1.1.2.1"));
                    Assert.Equal(title, device.Value("1.3.6.1.4.1.253.8.90.1.1.4.1"));
                    Assert.True(client.getTitle(out var read));
                    Assert.Equal(title, read);
                }
            }
        }

        [Fact]
        public void ConvAuthClient_opens_one_login_on_the_device_and_forces_the_logout_of_that_session_only()
        {
            // The device process is started on a free port over HTTPS and appends each request it
            // receives to the records file.
            var port = MpsClientMfpHostStartTests.FreePort();
            var records = Path.GetTempFileName();
            var device = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(Root, "stubs", "ObrefenSmartAuthDevice", "bin", "Debug", "net48", "ObrefenSmartAuthDevice.exe")}\" {port} https {records}")
                { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // Blocks until the device prints its first line, so the client calls start only
                // once it is running.
                device.StandardOutput.ReadLine();
                // Constructed with host, 80 and the device's port; the last call in the try block
                // uses the same port for both numbers with a false flag and is expected to get
                // null.
                var client = new ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth.ServiceClient.ConvAuthClient("127.0.0.1", 80, port);
                Assert.Equal(1, client.SendGetInterfaceVersionRequest(true).MajorVersion);
                // One login at a time: a second session is refused while s-1 is open, and a forced
                // logout names only its own session, so s-2's logout fails and s-1's succeeds.
                Assert.True(client.SendInitiateLoginRequest("s-1", false));
                Assert.False(client.SendInitiateLoginRequest("s-2", false));
                Assert.False(client.SendForceLogoutRequest("s-2", true, "Signed out"));
                Assert.True(client.SendForceLogoutRequest("s-1", true, "Signed out"));
                // The records file's last line is the logout request the device just received; its
                // message must be the text passed in.
                var logout = XElement.Parse(File.ReadAllLines(records).Last());
                Assert.Equal("Signed out", logout.Descendants(XName.Get("MessageToUser", ObrefenHostFixture.SmartAuth)).Single().Value);
                Assert.Null(new ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth.ServiceClient.ConvAuthClient("127.0.0.1", port, port).SendGetInterfaceVersionRequest(false));
            }
            finally
            {
                device.Kill();
                device.WaitForExit();
                File.Delete(records);
                // The client takes any device certificate for the whole process (104's TlsHack); the other tests check theirs.
                ServicePointManager.ServerCertificateValidationCallback = null;
                // The device's listener certificate files are keyed by port, so each run removes
                // the pair for the port it used.
                var certificate = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", ".mono", "httplistener", port.ToString());
                File.Delete(certificate + ".cer");
                File.Delete(certificate + ".pvk");
            }
        }

        [Fact]
        public void SnmpV3_of_an_MD5_DES_user_is_answered_a_wrong_digest_or_privacy_password_gets_no_client_and_v2_writes_need_the_write_community()
        {
            using (new ObrefenSnmpDevice("127.0.19.2", "Xadmin", "auth-secret", "priv-secret", "MD5", "DES"))
            {
                // The matching MD5/DES credentials connect; a wrong privacy password or a wrong
                // auth type is expected to fail inside the constructor, which therefore already
                // talks to the agent.
                Assert.True(new SnmpClient(new RecordingLogProvider(), "127.0.19.2", "", 1000, "Xadmin", SnmpAuthType.MD5, "auth-secret", SnmpPrivType.DES, "priv-secret", MasterConfig).TestConnection());
                Assert.ThrowsAny<Exception>(() => new SnmpClient(new RecordingLogProvider(), "127.0.19.2", "", 1000, "Xadmin", SnmpAuthType.MD5, "auth-secret", SnmpPrivType.DES, "wrong", MasterConfig));
                Assert.ThrowsAny<Exception>(() => new SnmpClient(new RecordingLogProvider(), "127.0.19.2", "", 1000, "Xadmin", SnmpAuthType.SHA, "auth-secret", SnmpPrivType.DES, "priv-secret", MasterConfig));
                // Both communities are "public", so reads succeed while the title write is refused
                // by the agent.
                var readOnly = new SnmpClient(new RecordingLogProvider(), "127.0.19.2", "", 1000, "public", "public", MasterConfig);
                Assert.True(readOnly.getTitle(out _));
                Assert.False(readOnly.setTitle("x"));
            }
        }
    }

    /// <summary>
    /// The host (099) started behind the licence check as MpsClientMfpHostStartTests does, on HTTPS with the start
    /// script's certificate, the Evritro cloud stand-in (which knows the site's client and alice with her card) and an
    /// Obrefen device at 127.0.0.1: its SNMP agent (SNMPv3 user of ObrefenSettings.xml) and its smart authentication
    /// service on port 443, both processes of their own.
    /// </summary>
    public sealed class ObrefenHostFixture : IDisposable
    {
        /// <summary>
        /// XML namespace of the smart authentication messages, shared by the tests that parse
        /// device records and SOAP replies.
        /// </summary>
        public const string SmartAuth = "http://www.obrefen.com/webservices/office/smart_auth/1";
        /// <summary>
        /// The asset GUID is sent in every default SOAP query and, in "N" format (32 hex digits, no
        /// hyphens), is the session ID the host opens on the device.
        /// </summary>
        public static readonly Guid Asset = Guid.Parse("5d0b8a61-3f2c-4c1e-9d7a-2b6e4f8a9c03");
        public static readonly Guid Customer = Guid.Parse("9a7c3e15-0b42-4d6f-8e21-6c5d4b3a2f10");
        /// <summary>
        /// Per-run folder for the cloud data, device records, JBA log and the host's own data and
        /// logs; Dispose deletes it recursively.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "mfpobrefen-" + Guid.NewGuid().ToString("N"));
        private readonly Process _cloud, _device;
        private readonly ObrefenSnmpDevice _snmp;
        private readonly List<string> _cloudLines = new List<string>();

        public ObrefenHostFixture()
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var root = bin;
            while (!File.Exists(Path.Combine(root, "scripts", "make-certificate"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            // Two free ports are taken, one for the cloud process and one for the host's HTTPS
            // listener.
            var cloudPort = CloudPort = MpsClientMfpHostStartTests.FreePort();
            HttpsPort = MpsClientMfpHostStartTests.FreePort();
            Directory.CreateDirectory(_folder);
            // The cloud data holds one client credential, one customer with card registration
            // disabled and the public half of CustomerKey, one user with card 04A1B2C3, and one
            // submitted job.
            File.WriteAllText(Path.Combine(_folder, "cloud.json"), new JObject
            {
                ["Clients"] = new JArray(new JObject { ["ClientId"] = "site", ["ClientSecret"] = "secret", ["CustomerId"] = Customer }),
                ["Customers"] = new JObject
                {
                    [Customer.ToString()] = new JObject { ["Settings"] = new JObject { ["CardRegistrationDisabled"] = true }, ["PublicRsaKey"] = CustomerKey.ToXmlString(false) }
                },
                ["Users"] = new JArray(new JObject
                {
                    ["Username"] = "alice", ["Password"] = "pw", ["DisplayName"] = "Alice Example", ["Email"] = "alice@example.com", ["Cards"] = new JArray("04A1B2C3"), ["CustomerId"] = Customer
                }),
                ["Jobs"] = new JArray(new JObject
                {
                    ["Identifier"] = Guid.NewGuid().ToString(), ["Owner"] = "alice", ["DocumentName"] = "Notes.pdf", ["TotalPages"] = 2, ["CustomerId"] = Customer, ["SubmittedTime"] = DateTime.UtcNow
                })
            }.ToString());
            _cloud = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(bin, "EvritroCloud.exe")}\" {cloudPort} \"{Path.Combine(_folder, "cloud.json")}\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is collected asynchronously under a lock; a null line arrives when the stream
            // closes, which CloudLines filters out.
            _cloud.OutputDataReceived += (sender, e) => { lock (_cloudLines) _cloudLines.Add(e.Data); };
            _cloud.BeginOutputReadLine();
            // The certificate for the host's HTTPS port must exist before the host starts, so this
            // waits for the script to exit.
            Process.Start(new ProcessStartInfo("bash", "scripts/make-certificate " + HttpsPort) { WorkingDirectory = root, UseShellExecute = false }).WaitForExit();

            _snmp = new ObrefenSnmpDevice("127.0.0.1", "Xadmin", "auth-secret", "priv-secret");
            DeviceRecords = Path.Combine(_folder, "device.txt");
            JbaLog = Path.Combine(_folder, "jba.txt");
            File.WriteAllText(DeviceRecords, "");
            // The device service listens on the real HTTPS port 443, where the default SOAP query
            // says the device is, and serves the JBA log file.
            _device = Process.Start(new ProcessStartInfo("mono",
                $"\"{Path.Combine(root, "stubs", "ObrefenSmartAuthDevice", "bin", "Debug", "net48", "ObrefenSmartAuthDevice.exe")}\" 443 https {DeviceRecords} {JbaLog}")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Waiting for its first line keeps the host from starting before the device service is
            // up.
            Assert.StartsWith("smart authentication device service", _device.StandardOutput.ReadLine());

            // The program's data as its start leaves it: MasterConfig.xml from app_data_orig, ObrefenSettings.xml with the SNMPv3 user.
            Directory.CreateDirectory(Path.Combine(bin, "App_data", "Obrefen"));
            // Overwrites any earlier copy so every run starts from the pristine configuration.
            File.Copy(Path.Combine(bin, "app_data_orig", "Obrefen", "MasterConfig.xml"), Path.Combine(bin, "App_data", "Obrefen", "MasterConfig.xml"), true);
            // CreateHost lays out the host's data under the folder; the settings and
            // Communication.json edits below rely on those files, so they must follow it and
            // precede Start.
            Host = MpsClientMfpHostStartTests.CreateHost<WebHostRunner>(_folder, HttpsPort);
            var settings = XDocument.Load(Path.Combine(_folder, "Obrefen", "ObrefenSettings.xml"));
            settings.Root.Element("SnmpV3AdministratorAccountPassword").Value = "auth-secret";
            settings.Root.Element("SnmpV3PrivacyPassword").Value = "priv-secret";
            settings.Save(Path.Combine(_folder, "Obrefen", "ObrefenSettings.xml"));
            var communication = Path.Combine(_folder, "App_data", "Configuration", "Communication.json");
            // Default endpoints on 5001 and 5002 are redirected to cloudPort and cloudPort + 1.
            File.WriteAllText(communication, File.ReadAllText(communication).Replace("127.0.0.1:5001", "127.0.0.1:" + cloudPort)
                .Replace("127.0.0.1:5002", "127.0.0.1:" + (cloudPort + 1)));

            // Credentials are stored before Start, and the licence check is passed the full
            // private key of CustomerKey before the host is started behind it.
            Host.StoreClientCredentials("site", "secret");
            Host.Start();
            Host.BehindTheCheckFor(Customer, CustomerKey.ToXmlString(true));
            Host.StartBehindTheCheck();
        }

        /// <summary>The RSA key of the customer key (its public half known to the cloud).</summary>
        public static readonly System.Security.Cryptography.RSACryptoServiceProvider CustomerKey = new System.Security.Cryptography.RSACryptoServiceProvider(2048);

        /// <summary>
        /// CustomerKey is static, so every fixture instance in the process shares one 2048-bit key.
        /// </summary>
        public int CloudPort { get; }
        public int HttpsPort { get; }
        public WebHostRunner Host { get; }
        public ObrefenSnmpDevice Snmp => _snmp;
        public string DeviceRecords { get; }

        /// <summary>The device's job based accounting log, which it serves at /acct/.</summary>
        public string JbaLog { get; }

        /// <summary>
        /// Read fresh on each access, so it always reflects the log as written so far.
        /// </summary>
        public string RuntimeLog => File.ReadAllText(Path.Combine(_folder, "Logs", "Runtime.log"));

        /// <summary>How often the host has asked a device's JBA log whether it holds jobs (ConvAuth does at each sign-in).</summary>
        public int JbaChecks => Regex.Matches(File.ReadAllText(Path.Combine(_folder, "Logs", "Deployment.log")), "Unhandled jobs detected").Count;

        public string[] CloudLines
        {
            // Returns a snapshot copy under the lock, so callers can enumerate it while output
            // keeps arriving.
            get { lock (_cloudLines) return _cloudLines.Where(l => l != null).ToArray(); }
        }

        /// <summary>
        /// A SOAP request as the device sends it to a service of the host (the query string its convenience
        /// authentication settings hold): the body's first element, or the fault's detail.
        /// </summary>
        public XmlElement Soap(string path, string body, string query = null, string action = "")
        {
            // The host's certificate comes from the script, so this client accepts any server
            // certificate for its own requests only.
            using (var client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (m, c, ch, e) => true }))
            {
                var content = new StringContent("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>",
                    Encoding.UTF8, "text/xml");
                content.Headers.Add("SOAPAction", "\"" + action + "\"");
                // A null query sends the default asset, workflow and port; passing "" sends the
                // path with no query at all, as the accounting calls do.
                var response = client.PostAsync($"https://127.0.0.1:{HttpsPort}/{path}{query ?? $"?assetId={Asset}&wf=Card_UserPassword&port=443"}", content).Result;
                var document = new XmlDocument();
                var text = response.Content.ReadAsStringAsync().Result;
                document.LoadXml(text);
                // The reply's Body is parsed for its first child; a Fault is replaced by the first
                // element of its detail, or kept as the Fault when it has no detail, so tests can
                // test typed faults by local name.
                var result = (XmlElement)document.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
                return result.LocalName == "Fault" ? (XmlElement)result.SelectSingleNode("detail/*") ?? result : result;
            }
        }

        /// <summary>The cloud stand-in's printed lines that contain the text, waiting for the first (or as many as asked) up to the seconds given.</summary>
        public string[] CloudLinesWith(string text, int atLeast = 1, int seconds = 20)
        {
            // Polls every 100 ms; after the timeout it returns whatever matched, possibly fewer
            // than asked, so a caller taking Last() or Single() fails there rather than here.
            for (var waited = Stopwatch.StartNew(); ; Thread.Sleep(100))
            {
                var lines = CloudLines.Where(l => l.Contains(text)).ToArray();
                if (lines.Length >= atLeast || waited.Elapsed.TotalSeconds > seconds)
                    return lines;
            }
        }

        /// <summary>The device's recorded calls of the operation, waiting for the first.</summary>
        public string[] DeviceCalls(string operation, int atLeast)
        {
            // With atLeast 0 this returns at once, which tests use to count the calls already
            // recorded before acting.
            for (var waited = Stopwatch.StartNew(); ; Thread.Sleep(100))
            {
                var calls = File.ReadAllLines(DeviceRecords).Where(l => l.Contains("operation=\"" + operation + "\"")).ToArray();
                if (calls.Length >= atLeast || waited.Elapsed.TotalSeconds > 20)
                    return calls;
            }
        }

        public void Dispose()
        {
            // The host is stopped before the processes it talks to are killed; the certificate
            // files for HttpsPort are then removed from the listener folder, and the run folder
            // last.
            Host.Stop();
            Host.ClearClientCredentials();
            _cloud.Kill();
            _device.Kill();
            _snmp.Dispose();
            var certificates = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener");
            File.Delete(Path.Combine(certificates, HttpsPort + ".cer"));
            File.Delete(Path.Combine(certificates, HttpsPort + ".pvk"));
            Directory.Delete(_folder, true);
        }
    }

    [Collection("MpsClientMfpHost")]
    public class MpsClientMfpObrefenHostTests : IClassFixture<ObrefenHostFixture>
    {
        private const string SmartAuth = ObrefenHostFixture.SmartAuth;
        private readonly ObrefenHostFixture _host;

        public MpsClientMfpObrefenHostTests(ObrefenHostFixture host)
        {
            _host = host;
        }

        /// <summary>
        /// The payload is XML-escaped so it travels as text inside AuthDetailXml; dataSize is the
        /// ID's length, e.g. 8 for "04A1B2C3".
        /// </summary>
        internal static string Card(string id) => SecurityElement.Escape(
            "<cardDataPayload><schemaVersion><MajorVersion>1</MajorVersion><MinorVersion>0</MinorVersion><Revision>0</Revision></schemaVersion>"
            + $"<cardReaderType>Proximity</cardReaderType><cardData><proximityCardData><dataSize>{id.Length}</dataSize><data> {id} </data></proximityCardData></cardData></cardDataPayload>");

        /// <summary>
        /// Static with the fixture passed in, so other test classes can perform a swipe with their
        /// own fixture.
        /// </summary>
        internal static XmlElement Swipe(ObrefenHostFixture host, string card) => host.Soap("obrefen/ca/ca.svc",
            $"<InitAuthenticationSessionRequest xmlns=\"{SmartAuth}\"><AuthDetailXml>{Card(card)}</AuthDetailXml></InitAuthenticationSessionRequest>");

        private XmlElement Swipe(string card) => Swipe(_host, card);

        /// <summary>
        /// Empty field ID and value by default, which the tests use to ask the host to continue a
        /// session just opened by a swipe.
        /// </summary>
        private XmlElement Validate(string session, string field = "", string value = "") => _host.Soap("obrefen/ca/ca.svc",
            $"<ValidateAndContinueRequest xmlns=\"{SmartAuth}\"><SessionID>{session}</SessionID><LastFieldID>{field}</LastFieldID><LastFieldValue>{value}</LastFieldValue></ValidateAndContinueRequest>");

        private XmlElement Close(string session) => _host.Soap("obrefen/ca/ca.svc",
            $"<CloseSessionRequest xmlns=\"{SmartAuth}\"><SessionID>{session}</SessionID><Reason>xeUserInitiated</Reason></CloseSessionRequest>");

        /// <summary>A JBA record of a finished job, as the device logs it.</summary>
        private static string JbaJob(string id, string type, string block) =>
            $"\"JBA:{id}\"\njob-identifier={id}\njob-owner=alice\nsystem-job-identifier=S{id}\nsystem-job-type={type}\njob-type={type}\n" +
            $"jba-completed-reasons=completed\n{block}\naccounting-information-avp=XRX_ACCTID,acct-7\naccounting-information-avp=XRX_USERID,alice\n";

        [Fact]
        public void ConvAuth_card_swipe_opens_the_device_login_allows_the_cards_user_and_closes_the_session()
        {
            // The log written here is expected to be reported as one copy transaction with 1
            // colour and 2 black-and-white pages, per the assertions below.
            File.WriteAllText(_host.JbaLog, JbaJob("11", "copy", "jba-media-block-1=plain,stationery,210x297,3,1,2,1\njba-total-duplex-sheets=1"));
            // Counts taken before acting make the waits independent of earlier tests, since the
            // class fixture and its logs are shared.
            var copies = _host.CloudLines.Count(l => l.Contains("Transaction copy of alice"));
            var before = _host.DeviceCalls("InitiateLogin", 0).Length;
            Assert.Equal("VoidResponse", Swipe("04A1B2C3").LocalName);
            var login = _host.DeviceCalls("InitiateLogin", before + 1);
            // The host's login request on the device carries the session ID, which must be the
            // asset in "N" format.
            var session = XElement.Parse(login.Last()).Descendants(XName.Get("SessionID", SmartAuth)).Single().Value;
            Assert.Equal(ObrefenHostFixture.Asset.ToString("N"), session);

            // Validation returns the card user's display name, account ID and email from the
            // cloud's user entry.
            var allowed = Validate(session)["AccessAllowed", SmartAuth];
            Assert.Equal("Alice Example", allowed["NetworkUserName", SmartAuth].InnerText);
            Assert.Equal("alice", allowed["AcctUserID", SmartAuth].InnerText);
            Assert.Equal("alice@example.com", allowed["EmailAddress", SmartAuth].InnerText);
            // The device's JBA log is recorded as the user's copy transaction at the cloud.
            var copy = JObject.Parse(_host.CloudLinesWith("Transaction copy of alice", copies + 1).Last().Split(new[] { ": " }, 2, StringSplitOptions.None)[1]);
            Assert.Equal(ObrefenHostFixture.Asset, (Guid)copy["AssetId"]);
            Assert.Equal(1, (int)copy["Counts"]["PagesColor"]);
            Assert.Equal(2, (int)copy["Counts"]["PagesBW"]);

            Assert.Equal("VoidResponse", Close(session).LocalName);
            // After the session is closed the same ID is no longer known to the host and
            // validation aborts with that message.
            var refused = Validate(session);
            Assert.Equal("AbortException", refused.LocalName);
            Assert.Equal("Invalid user session for this asset id.", refused["ResidualText", SmartAuth].InnerText);
        }

        [Fact]
        public void ConvAuth_refuses_an_unknown_card_and_closing_another_session_is_no_such_session()
        {
            // The swipe itself succeeds even for an unknown card; the refusal only shows when the
            // device asks to continue.
            Assert.Equal("VoidResponse", Swipe("FFFF0000").LocalName);
            var refused = Validate(ObrefenHostFixture.Asset.ToString("N"));
            Assert.Equal("AbortException", refused.LocalName);
            Assert.Equal("quitAfterBadEntry", refused["LoggedReason", SmartAuth].InnerText);
            // Closing an ID the host never opened comes back as a fault whose detail is
            // NoSuchSessionException.
            Assert.Equal("NoSuchSessionException", Close("another-session").LocalName);
        }
    
        private const string JobLimits = "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1";

        [Fact]
        public void Accounting_approves_a_job_by_its_limits_and_reports_the_devices_JBA_log_on_a_change()
        {
            // Sent with an empty query and the approval SOAP action; an estimate of 4
            // black-and-white impressions for the user is expected to be approved, echoing the job
            // identifier.
            var approval = _host.Soap("obrefen/acc/acc.svc", $"<JobApprovalRequest xmlns=\"{JobLimits}\"><JobApprovalRequestPayload xmlns=\"http://www.obrefen.com/webservices/JobLimits/1\">"
                + "<JobIdentifier xmlns=\"http://schemas.obrefen.com/enterprise/eipjobmodel/1\"><JobIdentifierString>J-42</JobIdentifierString></JobIdentifier>"
                + "<JobType xmlns=\"http://schemas.obrefen.com/enterprise/eipjobmodel/1\">copy</JobType>"
                + "<AcctInfo><AcctAttrName>XRX_USERID</AcctAttrName><AcctAttrValue>alice</AcctAttrValue></AcctInfo>"
                + "<JobEstimationDetails><CopyJobEstimation><NumberOfDuplexSheets>1</NumberOfDuplexSheets><PageSet><numOfBWImpressionsThisMedia>4</numOfBWImpressionsThisMedia></PageSet></CopyJobEstimation></JobEstimationDetails>"
                + "</JobApprovalRequestPayload></JobApprovalRequest>", "", "http://xml.namespaces.obrefen.com/enterprise/JobLimitsDeviceClient/1/JobApproval");
            Assert.Equal("JobApprovalResponse", approval.LocalName);
            var payload = approval.FirstChild;
            Assert.Equal("Proceed", payload["ProceedState", "http://www.obrefen.com/webservices/JobLimits/1"].InnerText);
            Assert.Equal("J-42", payload.SelectSingleNode("*[local-name()='JobIdentifier']/*").InnerText);

            // The device's convenience authentication path names its asset and HTTPS port; alice signs in at it.
            var snmp = new SnmpClient(new RecordingLogProvider(), "127.0.0.1", "", 1000, "Xadmin", SnmpAuthType.SHA, "auth-secret", SnmpPrivType.AES, "priv-secret", MpsClientMfpObrefenTests.MasterConfig);
            // Rewriting the server path through the fixture's agent gives the convenience
            // authentication settings the asset, workflow and HTTPS port query built by
            // ConvAuthQueryParams.
            Assert.True(snmp.setServerPath("obrefen/ca/ca.svc?" + ConvAuthQueryParams.CreateString(ObrefenHostFixture.Asset.ToString(), "Card_UserPassword", 443)));
            var copies = _host.CloudLines.Count(l => l.Contains("Transaction copy of alice"));
            var checks = _host.JbaChecks;
            Assert.Equal("VoidResponse", Swipe("04A1B2C3").LocalName);
            var session = ObrefenHostFixture.Asset.ToString("N");
            Assert.Equal("AccessAllowed", Validate(session).FirstChild.LocalName);
            // Waits until the sign-in's JBA check shows up in the deployment log (or 20 s pass),
            // so the log written next is only handled by the change notification below.
            for (var waited = Stopwatch.StartNew(); _host.JbaChecks == checks && waited.Elapsed.TotalSeconds < 20; Thread.Sleep(100))
            {
            }

            // Three jobs: a copy expected to count 2 black-and-white pages with duplex, a scan
            // expected once, and a print with zero counts.
            File.WriteAllText(_host.JbaLog, JbaJob("21", "copy", "jba-media-block-1=plain,stationery,210x297,3,1,2,1\njba-total-duplex-sheets=1")
                + JbaJob("22", "scan", "jba-image-block-1=210x297,2,0,0,2,0") + JbaJob("23", "print", "jba-media-block-1=plain,stationery,210x297,0,0,0,0"));
            Assert.Equal("VoidResponse", _host.Soap("obrefen/acc/acc.svc", $"<VoidRequest xmlns=\"{JobLimits}\"/>", "",
                "http://xml.namespaces.obrefen.com/enterprise/JobLimitsDeviceClient/1/AccountingLogChange").LocalName);
            var copy = JObject.Parse(_host.CloudLinesWith("Transaction copy of alice", copies + 1).Last().Split(new[] { ": " }, 2, StringSplitOptions.None)[1]);
            Assert.Equal(2, (int)copy["Counts"]["PagesBW"]);
            Assert.True((bool)copy["Duplex"]);
            var scan = JObject.Parse(_host.CloudLinesWith("Transaction scan of alice").Single().Split(new[] { ": " }, 2, StringSplitOptions.None)[1]);
            Assert.Equal(ObrefenHostFixture.Asset, (Guid)scan["AssetId"]);
            // After reporting, the host is expected to leave the device's JBA log empty.
            Assert.Equal("", File.ReadAllText(_host.JbaLog));
            Assert.Equal("VoidResponse", Close(session).LocalName);
        }
    }
}
