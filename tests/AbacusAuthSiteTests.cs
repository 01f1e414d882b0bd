/*
 * Integration tests for the AbacusAuth site. The fixture runs the start script on a block of free
 * ports and polls the AJAX handler until the site answers ACK. The tests then seed rows straight
 * into SQL Server through Sql, which binds its values as @p0, @p1 and so on. They drive the site
 * over HTTP with WebClient, through the AJAX handler with form or query parameters and through the
 * .asmx services with SOAP envelopes built by Soap. They check both the replies and the rows the
 * site wrote. Dispose kills the script's whole process group, and the satellite test does the same
 * for the second site it starts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;
using MirrorPlus.FrameWork.DataAccess;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The AbacusAuth site as scripts/start-abacusauth serves it (nginx + fastcgi-mono-server4, the sync service
    /// stand-in) on a free port, beside the SQL Server stand-in of the SqlServer collection; stopped at the end.
    /// </summary>
    public class AbacusAuthSiteFixture : IDisposable
    {
        /// <summary>
        /// Nearest ancestor of the test binaries' directory that holds scripts/start-abacusauth;
        /// the scripts are started with it as their working directory.
        /// </summary>
        public readonly string Root;
        /// <summary>
        /// Base port of the site; Port+1 through Port+5 were also free when it was chosen, and
        /// Dispose uses Port+5 to remove a certificate.
        /// </summary>
        public readonly int Port;
        public readonly string ConnectionString;
        public readonly string Mfp = DradevioMfpStandIn.Address();
        /// <summary>
        /// Three device addresses, each passed to the script in HP_DEVICES with the same password
        /// suffix.
        /// </summary>
        public readonly string[] HpDevices = { HpDeviceStandIn.Address(), HpDeviceStandIn.Address(), HpDeviceStandIn.Address() };
        /// <summary>
        /// Started under setsid, so its process id is also the id of the process group that Stop
        /// signals.
        /// </summary>
        readonly Process site;

        /// <summary>
        /// Binds port 0 so the OS picks an unused loopback port, then releases it and returns the
        /// number for a later bind.
        /// </summary>
        public static int FreePort()
        {
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public AbacusAuthSiteFixture()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "scripts", "start-abacusauth"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            Root = dir;
            // Repeats until the base port and the five after it are all free; e.g. a pick of 40000
            // also checks 40001 to 40005.
            do Port = FreePort(); while (!Free(Port + 1) || !Free(Port + 2) || !Free(Port + 3) || !Free(Port + 4) || !Free(Port + 5));
            // SQLSERVER_PORT overrides the default port 1433.
            ConnectionString = "server=127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433") + ";uid=sa;pwd=stand-in;database=Abacus;";
            // setsid puts the script in a new process group, so one negative-pid kill in Stop
            // reaches every child it spawned.
            var start = new ProcessStartInfo("setsid", "bash scripts/start-abacusauth " + Port) { WorkingDirectory = Root, UseShellExecute = false };
            // Address and password are joined with a space, as the script reads them.
            start.EnvironmentVariables["DRADEVIO_MFPS"] = Mfp + " password=secret";
            start.EnvironmentVariables["HP_DEVICES"] = string.Join(" ", HpDevices.Select(d => d + " password=secret"));
            site = Process.Start(start);
            try
            {
                // Waits until notifyevent returns ACK; each WebException sleeps 500 ms, and the
                // 241st one escapes to the outer catch. That catch disposes the fixture and
                // rethrows. A reply other than ACK also sleeps and retries.
                for (int i = 0; ; i++)
                {
                    try { if (Get("AJAXHandler.aspx?tp=notifyevent") == "ACK") break; }
                    catch (WebException) when (i < 240) { }
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch { Dispose(); throw; }
        }

        /// <summary>
        /// True when the GET succeeds; a WebException (refused connection or an error status) gives
        /// false, and other exceptions propagate.
        /// </summary>
        public static bool Answers(string url)
        {
            try { using (var web = new WebClient()) web.DownloadString(url); return true; }
            catch (WebException) { return false; }
        }

        /// <summary>
        /// True if the port can be bound on loopback right now; the listener is released at once.
        /// </summary>
        public static bool Free(int port)
        {
            try { var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, port); l.Start(); l.Stop(); return true; }
            catch (System.Net.Sockets.SocketException) { return false; }
        }

        /// <summary>
        /// A port of 0 means the fixture's own site; the satellite test passes its own port.
        /// </summary>
        public string Url(string path, int port = 0) { return "http://127.0.0.1:" + (port == 0 ? Port : port) + "/AbacusAuth/" + path; }

        /// <summary>
        /// A caller-supplied client (e.g. a PanelClient keeping a session cookie) takes precedence;
        /// otherwise the freshly created client is used.
        /// </summary>
        public string Get(string path, WebClient web = null)
        {
            using (var own = new WebClient()) return (web ?? own).DownloadString(Url(path));
        }

        /// <summary>
        /// Same client choice as Get, but sends body with UploadString.
        /// </summary>
        public string Post(string path, string body, WebClient web = null)
        {
            using (var own = new WebClient()) return (web ?? own).UploadString(Url(path), body);
        }

        // A SOAP 1.1 call; returns the body's first element.
        public XmlElement Soap(string url, string action, string body, string header = null)
        {
            using (var web = new WebClient())
            {
                web.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                web.Headers["SOAPAction"] = "\"" + action + "\"";
                // Only the user-information calls pass a header, with the values "pin" or "card".
                if (header != null) web.Headers["X-Authentication-ID-Type"] = header;
                string reply;
                // SOAP faults come back with an error status, so the catch reads the error
                // response body and it is parsed like a normal reply.
                try { reply = web.UploadString(url, "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>"); }
                catch (WebException e) when (e.Response != null) { reply = new StreamReader(e.Response.GetResponseStream()).ReadToEnd(); }
                // If the request failed without any response (e.g. connection refused) the
                // WebException escapes; the satellite test retries on that.
                var doc = new XmlDocument();
                doc.LoadXml(reply);
                // For a fault this returns the Fault element itself, which the tests check by
                // LocalName.
                return (XmlElement)doc.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
            }
        }

        public void Sql(string sql, params object[] values)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, CommandType.Text, sql,
                values.Select((v, i) => new SqlParameter("@p" + i, v)).ToArray());
        }

        /// <summary>
        /// Stops the site's process group, then removes the certificate bound to Port+5.
        /// </summary>
        public void Dispose() { Stop(site); HpDeviceStandIn.RemoveCertificate(Port + 5); }

        // Stops a script started under setsid with its process group; the kill is repeated, since the group
        // exists only once setsid has run.
        public static void Stop(Process script)
        {
            // Waits 0 ms on the first pass and 1 s after that, sending SIGTERM to the group each
            // time. It gives up after 30 tries even if the script is still running.
            for (int i = 0; i < 30 && !script.WaitForExit(i == 0 ? 0 : 1000); i++)
                Process.Start(new ProcessStartInfo("kill", "-TERM -- -" + script.Id) { UseShellExecute = false }).WaitForExit();
        }
    }

    // A browser session of the touch panel (keeps the ASP.NET session cookie).
    class PanelClient : WebClient
    {
        /// <summary>
        /// One container shared by every request of this client, so the session cookie set by the
        /// first reply is sent on later ones.
        /// </summary>
        readonly CookieContainer cookies = new CookieContainer();
        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = (HttpWebRequest)base.GetWebRequest(address);
            request.CookieContainer = cookies;
            return request;
        }
    }

    [Collection("SqlServer")]
    public partial class AbacusAuthSiteTests : IClassFixture<AbacusAuthSiteFixture>
    {
        readonly AbacusAuthSiteFixture site;
        /// <summary>
        /// xUnit builds one fixture for the class and passes it to each test, so all tests share
        /// one running site.
        /// </summary>
        public AbacusAuthSiteTests(AbacusAuthSiteFixture site) { this.site = site; }

        /// <summary>
        /// Prefix plus the first ten hex digits of a new GUID, e.g. "u" + 10 characters = 11,
        /// keeping names from colliding between tests and runs.
        /// </summary>
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 10); }

        // A user with password and PIN, and a Sharp device whose config shows the project and phase screens.
        string User(string card = null)
        {
            // PIN is characters 1 to 8 of the name (the hex after "u"), and the password is "pw-"
            // plus the name; tests log in with exactly these values.
            string user = Unique("u");
            site.Sql("insert into TR_Users (UserID, UserName, Password, PIN, EMail, CardID, Status) values (@p0, @p1, @p2, @p3, @p4, @p5, 0)",
                Guid.NewGuid(), user, "pw-" + user, user.Substring(1, 8), user + "@example.com", (object)card ?? DBNull.Value);
            return user;
        }

        string Device()
        {
            // DeviceName and SerialNumber both get @p1; DeviceType 2 with a config whose PROJECT
            // field is enabled lets the project screens list projects.
            string serial = Unique("SN");
            site.Sql("insert into TR_Devices (DeviceID, DeviceName, Status, DeviceType, SerialNumber, IPAddress, ConfigData) values (@p0, @p1, 0, 2, @p1, @p2, @p3)",
                Guid.NewGuid(), serial, "10.1." + new Random().Next(255) + "." + new Random().Next(255),
                "<config mode=\"user_pwd\"><field type=\"PROJECT\" enabled=\"1\" displaytext=\"Matter\" sort=\"name\"/></config>");
            return serial;
        }

        /// <summary>
        /// Returns the value attribute of /response/uidata; if that node is missing the cast yields
        /// null and GetAttribute throws NullReferenceException.
        /// </summary>
        static string UiData(string reply)
        {
            var doc = new XmlDocument();
            doc.LoadXml(reply);
            return ((XmlElement)doc.SelectSingleNode("/response/uidata")).GetAttribute("value");
        }

        static int MaxPages(string reply)
        {
            var doc = new XmlDocument();
            doc.LoadXml(reply);
            // Page count reported for the list query; int.Parse throws if the attribute is absent.
            return int.Parse(((XmlElement)doc.SelectSingleNode("/response/uidata")).GetAttribute("maxpages"));
        }

        [Fact]
        public void AjaxLoginAcceptsRightPasswordAndPinAndRefusesAWrongPassword()
        {
            string user = User();
            XmlDocument reply = new XmlDocument();

            // Form body is sent unencoded; a successful login reports status true and the seeded
            // email.
            reply.LoadXml(site.Post("AJAXHandler.aspx?tp=login", "method=user_password&usr=" + user + "&pwd=pw-" + user));
            Assert.Equal("true", reply.DocumentElement.GetAttribute("status"));
            Assert.Equal(user + "@example.com", reply.DocumentElement.GetAttribute("email"));

            reply.LoadXml(site.Post("AJAXHandler.aspx?tp=login", "method=user_password&usr=" + user + "&pwd=wrong"));
            Assert.Equal("false", reply.DocumentElement.GetAttribute("status"));
            // A refused login carries an empty userid.
            Assert.Equal("", reply.DocumentElement.GetAttribute("userid"));

            // PIN login needs no user name; the handler resolves the user from the eight-character
            // PIN.
            reply.LoadXml(site.Post("AJAXHandler.aspx?tp=login", "method=pin&pin=" + user.Substring(1, 8)));
            Assert.Equal(user, reply.DocumentElement.GetAttribute("userid"));

            // A password holding '=' is read whole.
            site.Sql("update TR_Users set Password=@p0 where UserName=@p1", "a=b-" + user, user);
            // Body is not URL-encoded, so the handler must split pwd on the first '=' only.
            reply.LoadXml(site.Post("AJAXHandler.aspx?tp=login", "method=user_password&usr=" + user + "&pwd=a=b-" + user));
            Assert.Equal("true", reply.DocumentElement.GetAttribute("status"));
        }

        [Fact]
        public void TouchPanelProjectListPagesFiltersAndShowsFavourites()
        {
            // Three projects share a unique prefix, so the filter matches exactly these three.
            string user = User(), serial = Device(), prefix = Unique("P");
            for (int i = 0; i < 3; i++)
                site.Sql("insert into TR_Projects (ProjectNumber, ProjectName, Status, ActiveStatus) values (@p0, @p1, 0, 0)", prefix + i, "Name " + prefix + i);
            // FieldType 1 marks the row as a project favourite for this user; only prefix+"2" is a
            // favourite.
            site.Sql("insert into TR_UserFavorites (UserName, Status, FieldType, FieldValue) values (@p0, 0, 1, @p1)", user, prefix + "2");
            // Note codes are rows with CodeIdentifier 'SN'.
            site.Sql("insert into Mi_Codes (CodeIdentifier, CodeDesc) values ('SN', @p0)", "note " + prefix);
            using (var panel = new PanelClient())
            {
                // The session the panel's script opens for a device and user.
                site.Get("AJAXHandler.aspx?tp=usr&crs=1&serial=" + serial + "&user=" + user, panel);

                // Three matches at page size 2 give two pages (3/2 rounded up); page 0 holds P…0
                // and not P…2.
                string filtered = site.Get("AJAXHandler.aspx?tp=prj&ac=filter&fs=1&p1=" + prefix + "&ps=2&cp=0", panel);
                Assert.Equal(2, MaxPages(filtered));
                Assert.Contains(prefix + "0", UiData(filtered));
                Assert.DoesNotContain(prefix + "2", UiData(filtered));
                // The third project lands on page 1.
                Assert.Contains(prefix + "2", UiData(site.Get("AJAXHandler.aspx?tp=prj&ac=filter&fs=1&p1=" + prefix + "&ps=2&cp=1", panel)));

                // Favourites view lists only the favourite project.
                string favourites = UiData(site.Get("AJAXHandler.aspx?tp=prj&favs=1&ps=10&cp=0", panel));
                Assert.Contains(prefix + "2", favourites);
                Assert.DoesNotContain(prefix + "0", favourites);

                // ps=500 makes the note list large enough to hold the new code among existing
                // ones.
                Assert.Contains("note " + prefix, UiData(site.Get("AJAXHandler.aspx?tp=notes&ps=500&cp=0", panel)));
            }
        }

        [Fact]
        public void HeldJobIsListedReleasedToTheTrackingAgentAndBillingStateSaved()
        {
            string user = User(), serial = Device();
            int agentPort = AbacusAuthSiteFixture.FreePort();
            var agent = new TrackingAgent.TrackingAgentServer(agentPort, null);
            agent.Start();
            try
            {
                Guid storeid = Guid.NewGuid();
                site.Sql("insert into TR_JobStore (StoreID, UserName, DocName, Copies, Pages, ColorPages, Duplex, Width, Length, SubmitDate, CreateDate, TrackModule, Status, Processed, ClientTrackingPort, Printed) "
                    + "values (@p0, @p1, 'held.pdf', 1, 4, 0, 0, 2100, 2970, getdate(), getdate(), '127.0.0.1', 0, 0, @p2, 0)", storeid, user, agentPort);

                // No session here: serial and user travel in every query string instead.
                string list = UiData(site.Get("AJAXHandler.aspx?tp=jobs&serial=" + serial + "&user=" + user + "&ps=5&cp=0"));
                Assert.Contains("held.pdf", list);
                Assert.Contains(storeid.ToString(), list);

                // Releasing with qty=2 must send exactly one request to the agent, carrying the
                // store id and copies 2, and set Printed to 1.
                Assert.Equal("success", UiData(site.Get("AJAXHandler.aspx?tp=jobcontrol&serial=" + serial + "&user=" + user + "&id=" + storeid + "&operation=print&qty=2")));
                XmlElement job = (XmlElement)Assert.Single(agent.Requests).SelectSingleNode("//job");
                Assert.Equal(storeid.ToString(), job.GetAttribute("storageid"));
                Assert.Equal("2", ((XmlElement)job.SelectSingleNode("attributes/item[@name='copies']")).GetAttribute("value"));
                Assert.Equal(1, Convert.ToInt32(SqlHelper.ExecuteDataset(site.ConnectionString, CommandType.Text,
                    "select Printed from TR_JobStore where StoreID=@p0", new SqlParameter("@p0", storeid)).Tables[0].Rows[0][0]));

                // Saved state is looked up through TR_UserBillingState by the device serial, and
                // exactly one row must exist.
                Assert.Contains("success", site.Get("AJAXHandler.aspx?tp=savestate&serial=" + serial + "&user=" + user + "&proj=PX1&uniq=" + user));
                DataSet state = SqlHelper.ExecuteDataset(site.ConnectionString, CommandType.Text,
                    "select b.XmlData from TR_UserBillingState u join TR_BillingState b on b.ID=u.BillingStateID where u.SerialNumber=@p0", new SqlParameter("@p0", serial));
                Assert.Contains("projectnumber=\"PX1\"", (string)Assert.Single(state.Tables[0].Rows.Cast<DataRow>())[0]);
            }
            finally { agent.Stop(); }
        }

        [Fact]
        public void SatelliteCopiesTheMainServersUsersAndDevicesThenStoresLooksUpDeletesAndRegisters()
        {
            // A satellite of the fixture's main server, with its own database (scripts/start-abacusauth <port> <main port>).
            int port;
            // The satellite needs port+2 to port+4 free, fewer than the fixture reserves.
            do port = AbacusAuthSiteFixture.FreePort(); while (!AbacusAuthSiteFixture.Free(port + 2) || !AbacusAuthSiteFixture.Free(port + 3) || !AbacusAuthSiteFixture.Free(port + 4));
            // A second argument, the main site's port, starts the script as a satellite of the
            // fixture's site.
            var start = new ProcessStartInfo("setsid", "bash scripts/start-abacusauth " + port + " " + site.Port) { WorkingDirectory = site.Root, UseShellExecute = false };
            Process satellite = Process.Start(start);
            try
            {
                // The satellite's database differs from the main one only in the database name.
                string url = site.Url("AbacusSatelliteServer.asmx", port), satelliteDb = site.ConnectionString.Replace("database=Abacus;", "database=AbacusSatellite;");
                // Retries on WebException 240 times at 500 ms while the satellite starts. It
                // returns the first child of the operation's response element.
                Func<string, string, XmlElement> call = (op, args) =>
                {
                    for (int i = 0; ; i++)
                    {
                        try { return (XmlElement)site.Soap(url, "http://tempuri.org/" + op, "<" + op + " xmlns=\"http://tempuri.org/\">" + args + "</" + op + ">").FirstChild; }
                        catch (WebException) when (i < 240) { System.Threading.Thread.Sleep(500); }
                    }
                };
                Func<string, string, int> count = (cs, table) => Convert.ToInt32(SqlHelper.ExecuteDataset(cs, CommandType.Text, "select count(*) from " + table).Tables[0].Rows[0][0]);
                string user = User(), serial = Device();

                // The main server's devices (a HostPort left NULL among them) and users, copied into the satellite's database.
                Assert.Equal("true", call("UpdateCache", "").InnerText);
                // The expected status string is built from the main database's row counts, e.g.
                // "Devices=12:Users=30"; rows added by other tests count too.
                string counts = "Devices=" + count(site.ConnectionString, "TR_Devices") + ":Users=" + count(site.ConnectionString, "TR_Users");
                // Caching runs asynchronously, so CheckStatus is polled up to 120 times at 500 ms
                // until it reports the same counts.
                for (int i = 0; i < 120 && call("CheckStatus", "<strdata/>").GetAttribute("info") != counts; i++)
                    System.Threading.Thread.Sleep(500);
                Assert.Equal(counts, call("CheckStatus", "<strdata/>").GetAttribute("info"));
                Assert.Equal("true", call("LookupData", "<VerifyCacheRequest datattype=\"User_Name\" sourcetype=\"Source_Database\" value=\"" + user + "\"/>").GetAttribute("status"));
                Assert.Equal("true", call("LookupData", "<VerifyCacheRequest datattype=\"Device_Serial\" sourcetype=\"Source_Database\" value=\"" + serial + "\"/>").GetAttribute("status"));
                // A name never inserted must not be found in the cache.
                Assert.Equal("false", call("LookupData", "<VerifyCacheRequest datattype=\"User_Name\" sourcetype=\"Source_Database\" value=\"" + Unique("none") + "\"/>").GetAttribute("status"));

                Guid storeid = Guid.NewGuid(), kept = Guid.NewGuid();
                // Builds a jobstore element for a given store id; everything but storeid is fixed.
                Func<Guid, XmlElement> save = sid => call("SaveDocument", "<jobstore storeid=\"" + sid + "\" username=\"" + user + "\" docname=\"sat.pdf\" copies=\"1\" pages=\"2\" colorpages=\"0\" duplex=\"0\" collate=\"0\" width=\"8.5\" length=\"11\" submitdate=\"2026-12-13 10:00:00\" machinename=\"PC1\" application=\"Word\" jobidentifier=\"1\" printerdriver=\"PCL\" filepath=\"/spool/1.prn\" filesize=\"100\" language=\"0\" entrytype=\"0\" createdate=\"2026-12-13 10:00:00\" trackmodule=\"" + user + "\" printed=\"0\" clientmoduleport=\"9091\" processed=\"0\"/>");
                Assert.Equal("true", save(storeid).GetAttribute("status"));
                Assert.Equal("true", save(kept).GetAttribute("status"));
                Func<string, int> stored = cs => SqlHelper.ExecuteDataset(cs, CommandType.Text,
                    "select StoreID from TR_JobStore where UserName=@p0", new SqlParameter("@p0", user)).Tables[0].Rows.Count;
                // Documents are stored only in the satellite's database, none in the main one.
                Assert.Equal(2, stored(satelliteDb));
                Assert.Equal(0, stored(site.ConnectionString));

                // Only the named document goes.
                Assert.Equal("true", call("DeleteDocuments", "<id><string>" + storeid + "</string></id>").GetAttribute("status"));
                Assert.Equal(1, stored(satelliteDb));

                Assert.Equal("true", call("Register", "").GetAttribute("status"));
                // Registration writes a line where the satellite's port stands between tabs.
                Assert.Contains("\t" + port + "\t", File.ReadAllText("/tmp/AbacusSyncServices/satellites.txt"));
            }
            finally { AbacusAuthSiteFixture.Stop(satellite); }
        }

        [Fact]
        public void ObrefenEipValidationAcceptsAKnownUserOnly()
        {
            string user = User(), url = site.Url("ObrefenEIPWebService.asmx");
            const string v = "http://www.obrefen.com/webservices/office/validation/1/";
            // SOAPAction is empty for every call to this service; replies are told apart by body
            // content.
            XmlElement version = site.Soap(url, "", "<GetInterfaceVersionRequest xmlns=\"" + v + "\"/>");
            Assert.Equal("1", version["MajorVersion"].InnerText);
            Assert.Equal("SetupResponse", site.Soap(url, "", "<SetupRequest xmlns=\"" + v + "\"/>").LocalName);

            Func<string, XmlElement> validate = id => site.Soap(url, "", "<XrxValidationRequest xmlns=\"" + v + "\"><parameters><ValidationField><name>XRX_USERID</name><value>"
                + id + "</value></ValidationField></parameters></XrxValidationRequest>");
            // A known user gets this authorization value.
            Assert.Equal("4294967295", validate(user)["Authorization"].InnerText);
            XmlElement refused = validate(Unique("none"));
            Assert.Equal("0", refused["Authorization"].InnerText);
            // An unknown id gets authorization 0 and validated false.
            Assert.Equal("false", refused.GetElementsByTagName("validated", v)[0].InnerText);
        }

        [Fact]
        public void FujiServicesFindUsersByPinAndCardAndDescribeTheRealm()
        {
            // The user gets a card id so it can be found by card as well as by PIN.
            string card = Unique("C"), user = User(card);
            const string ui = "http://www.fujixerox.co.jp/2003/12/ssm/management/user/information";
            // The fourth Soap argument sets the ID type header, so the same UserID element is read
            // as a PIN or a card.
            Func<string, string, string> userId = (id, type) => site.Soap(site.Url("XFUserInformationService.asmx"), ui + "#GetUserInformation",
                "<GetUserInformation xmlns=\"" + ui + "\"><UserID>" + id + "</UserID></GetUserInformation>", type)
                .GetElementsByTagName("UserID", ui)[0].InnerText;
            Assert.Equal(user, userId(user.Substring(1, 8), "pin"));
            Assert.Equal(user, userId(card, "card"));
            // The card lookup's reply must list eight distinct Counter identifiers.
            var counters = site.Soap(site.Url("XFUserInformationService.asmx"), ui + "#GetUserInformation",
                "<GetUserInformation xmlns=\"" + ui + "\"><UserID>" + card + "</UserID></GetUserInformation>", "card").SelectNodes("//*[local-name()='Counter']/@identifier").Cast<XmlNode>().Select(a => a.Value).ToList();
            Assert.Equal(8, counters.Distinct().Count());
            // A random PIN matches no user and must yield a Fault with reason UserUnknown.
            XmlElement unknown = site.Soap(site.Url("XFUserInformationService.asmx"), ui + "#GetUserInformation",
                "<GetUserInformation xmlns=\"" + ui + "\"><UserID>" + Unique("p") + "</UserID></GetUserInformation>", "pin");
            Assert.Equal("Fault", unknown.LocalName);
            Assert.Equal("UserUnknown", unknown.GetElementsByTagName("UnauthorizedReason", "http://www.fujixerox.co.jp/2003/12/ssm/management/fault")[0].InnerText);

            const string sc = "http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig";
            const string realms = "urn:fujixerox:names:ssm:1.0:management:AuthenticationAgentRealmCollection";
            // Describing the realm collection returns a Count attribute first and the realms in
            // ObjectList.
            XmlElement description = site.Soap(site.Url("XFStatusConfigService.asmx"), sc + "#GetDescription",
                "<GetDescription xmlns=\"" + sc + "\"><Object name=\"" + realms + "\"/></GetDescription>");
            Assert.Equal("Count", ((XmlElement)description.GetElementsByTagName("Attribute", sc)[0]).GetAttribute("name"));
            // The last listed realm's name and identifier address the GetAttribute call, whose
            // first attribute must read Abacus.
            XmlElement realm = (XmlElement)description.GetElementsByTagName("ObjectList", sc)[0].LastChild;
            XmlElement attributes = site.Soap(site.Url("XFStatusConfigService.asmx"), sc + "#GetAttribute",
                "<GetAttribute xmlns=\"" + sc + "\"><Object name=\"" + realm.GetAttribute("name") + "\" identifier=\"" + realm.GetAttribute("identifier") + "\"/></GetAttribute>");
            Assert.Equal("Abacus", attributes.GetElementsByTagName("Attribute", sc)[0].InnerText);
        }
    }
}
