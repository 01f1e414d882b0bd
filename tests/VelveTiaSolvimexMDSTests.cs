/*
 * Fills the PrintUsage database and the fixed out/solvimexmds folder, starts the Solvimex MDS site
 * with scripts/start-solvimexmds on a free port, and waits until Default.aspx answers. Tests act
 * as the MFP's browser through Browser, which keeps the ASP.NET session, posts back WebForms forms
 * by control ID and reads labels and images from the returned HTML. Besides the pages, tests check
 * the database and the device's state file (Device), which the site's calls to the MFP update. The
 * fixture is per test class and shares the database with the "SqlServer" collection, so tests that
 * change rows either put them back or change only rows that no other test reads.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Starts the Solvimex MDS site as scripts/start-solvimexmds does (115 serving 117, the e-STUDIO MFP
    /// stand-in on 127.0.0.1:49629, the print server stand-in), on PrintUsage rows made here: the MFP
    /// 127.0.0.1 (every request comes from it), its print server and fees, a user with card, PIN and
    /// balance in a group that may not copy or print in colour, an administrator and a held PDF job.
    /// </summary>
    public class SolvimexMDSSiteFixture : IDisposable
    {
        public readonly string Root, Run;
        public readonly int Port;
        public readonly int UserId;
        readonly Process site;

        public SolvimexMDSSiteFixture()
        {
            // Runs the database start script and fails the fixture if it fails; the instance is
            // not kept.
            new SqlServerFixture();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "scripts", "start-solvimexmds"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            Root = dir;
            // A fixed folder in the repository, not a temporary one, so files of earlier runs stay
            // and are cleared below.
            Run = Path.Combine(Root, "out", "solvimexmds");
            // Port + 1 is stored below as the print server's port, so Port is redrawn until it is
            // at most 65000 and Port + 1 stays a valid port.
            do Port = AbacusAuthSiteFixture.FreePort(); while (Port > 65000);
            Sql("DELETE FROM Settings; DELETE FROM Users; DELETE FROM Admins; DELETE FROM Cards; DELETE FROM Printers; DELETE FROM Servers; "
                + "DELETE FROM Configs; DELETE FROM ConfigFunction; DELETE FROM ConfigFee; DELETE FROM Groups; DELETE FROM PrintQueue");
            Sql("INSERT INTO Settings (F0, F1) VALUES ('TopAccessEWBMainPage', @p0), ('MasterServerPrimaryIp', '127.0.0.1')", "http://{0}:" + Port);
            Sql("INSERT INTO Servers (ServerID, ServerName, Uda04, ConfigID) VALUES (1, '127.0.0.1', @p0, 0)", (Port + 1).ToString());
            Sql("INSERT INTO Printers (PrinterID, PrinterName, PrinterIP, ServerID, ConfigID, TopAccessUserName, TopAccessPassword, ValidationMode, DPI) "
                + "VALUES (1, 'MFP1', '127.0.0.1', 1, 3, 'admin', '123456', 'MDS', 96)");
            Sql("INSERT INTO Configs (ConfigID, ConfigType) VALUES (1, 'A'), (2, 'G'), (3, 'P')");
            // Config 2 (the group's) forbids colour print, colour copy and fax; config 3 (the
            // printer's) has no ConfigFunction row.
            Sql("INSERT INTO ConfigFunction (ConfigID, MonoPrint, ColorPrint, MonoCopy, ColorCopy, Scan, Fax) VALUES (1, 'Y', 'Y', 'Y', 'Y', 'Y', 'Y'), (2, 'Y', 'N', 'Y', 'N', 'Y', 'N')");
            // A4 and A3 fees; the device later receives them as the pairs 0.10/0.20 and 0.50/1.00.
            Sql("INSERT INTO ConfigFee (ConfigID, PaperSize, ReplaceBlack, ReplaceTwinColor) VALUES (3, 'A4', 0.10, 0.50), (3, 'A3', 0.20, 1.00)");
            Sql("INSERT INTO Groups (GroupID, GroupName, ParentID, ConfigID) VALUES (1, 'Staff', 0, 2)");
            // 'alice' has card 12345678 and PIN 4321; 'bob' has no card and PIN 9999, so the
            // card-binding test can give him one.
            Sql("INSERT INTO Users (UserName, UserPassword, UserFullName, UserEmail, CardID, PIN, GroupID, Balance) "
                + "VALUES ('alice', 'secret', 'Alice Smith', 'alice@example.org', '12345678', '4321', 1, 25.50), ('bob', 'bobpw', 'Bob Jones', 'bob@example.org', NULL, '9999', 1, 3)");
            Sql("INSERT INTO Admins (AdminName, AdminPassword) VALUES ('boss', 'bosspw')");
            // The ID is read back because the database generates it; tests use it in MainPage and
            // web-service calls.
            UserId = Convert.ToInt32(Scalar("SELECT UserID FROM Users WHERE UserName = 'alice'"));
            Directory.CreateDirectory(Path.Combine(Run, "server", "content"));
            // The file name matches the job's ImgFileName below and is the file ContentView
            // renders.
            File.WriteAllText(Path.Combine(Run, "server", "content", "0123456789abcdef0123456789abcdef&.pdf"), TwoPagePdf());
            // The one held job (colour, follow-me) of printer 1, shown as the job count of 1 on
            // the main page.
            Sql("INSERT INTO PrintQueue (QUEUE_ID, DOCUMENT_TITLE, PRINT_SERVER, PRINTERID, ImgFileName, COLOR, USER_NAME, QUEUE_TYPE) "
                + "VALUES ('q1', 'Report', '127.0.0.1', 1, '0123456789abcdef0123456789abcdef&.pdf', 'C', 'alice', 'F')");
            // Removes pages rendered by an earlier run, so the content view has to render the PDF
            // again.
            if (Directory.Exists(Path.Combine(Run, "install", "web", "PrintImage")))
                Directory.Delete(Path.Combine(Run, "install", "web", "PrintImage"), true);
            // File.Delete does nothing when the file is missing; without the file, Device returns
            // an empty dictionary.
            File.Delete(Path.Combine(Run, "device", "state.txt"));
            // setsid starts the script in a new session, and the process is later handed to
            // AbacusAuthSiteFixture.Stop.
            site = Process.Start(new ProcessStartInfo("setsid", "bash scripts/start-solvimexmds " + Port) { WorkingDirectory = Root, UseShellExecute = false });
            try
            {
                // Up to 240 retries 500 ms apart (two minutes); after that the WebException is no
                // longer caught here, and the outer catch stops the site before rethrowing.
                for (int i = 0; ; i++)
                {
                    try { new Browser(this).Get("Default.aspx"); break; }
                    catch (WebException) when (i < 240) { Thread.Sleep(500); }
                }
            }
            catch { Dispose(); throw; }
        }

        /// <summary>A PDF of two pages, each with a blue rectangle.</summary>
        static string TwoPagePdf()
        {
            // The PDF operators set the fill colour to blue and fill a 100 x 50 rectangle at (20,
            // 20).
            string content = "0 0 1 rg 20 20 100 50 re f";
            // Objects 1 to 5 are the catalog, the page tree and two pages that share content
            // stream 5; each page is 200 x 100 points.
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R 4 0 R] /Count 2 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 100] /Contents 5 0 R >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 100] /Contents 5 0 R >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream"
            };
            string pdf = "%PDF-1.4\n";
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                // Every character is ASCII, so string lengths equal byte offsets, and each
                // object's offset is recorded before it is appended.
                offsets.Add(pdf.Length);
                pdf += (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n";
            }
            int xref = pdf.Length;
            // The xref table has the free entry 0 plus one 20-byte line per object (10-digit
            // offset, generation 00000, "n", space and newline), six entries here.
            pdf += "xref\n0 " + (objects.Length + 1) + "\n0000000000 65535 f \n" + string.Concat(offsets.Select(o => o.ToString("D10") + " 00000 n \n"));
            // Size is the object count plus the free entry (6), and startxref gives the offset
            // where the xref table begins.
            return pdf + "trailer\n<< /Size " + (objects.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n";
        }

        public string ConnectionString
        {
            get { return "server=127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433") + ";uid=sa;pwd=stand-in;database=PrintUsage;"; }
        }

        public void Sql(string sql, params object[] values)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first column of the first row, or null when the query returns no row.
        /// </summary>
        public object Scalar(string sql)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>What the MFP stand-in was told last (its state file).</summary>
        public Dictionary<string, string> Device()
        {
            string file = Path.Combine(Run, "device", "state.txt");
            // Each line is split at its first '=' only, so values may contain '='.
            return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(f => f[0], f => f[1]) : new Dictionary<string, string>();
        }

        /// <summary>
        /// The site is stopped through AbacusAuthSiteFixture.Stop with the process started by
        /// setsid.
        /// </summary>
        public void Dispose() { AbacusAuthSiteFixture.Stop(site); }
    }

    /// <summary>The MFP's browser: keeps the session, posts back the pages' forms.</summary>
    class Browser
    {
        readonly SolvimexMDSSiteFixture site;
        readonly Client web = new Client();
        /// <summary>
        /// Page is the HTML of the last reply, Url its address after redirects (Post sends the form
        /// there), and Language goes out as Accept-Language.
        /// </summary>
        public string Page, Url, Language = "en-US";

        public Browser(SolvimexMDSSiteFixture site) { this.site = site; }

        /// <summary>Keeps the session cookie and the address of the last page (after redirects).</summary>
        class Client : WebClient
        {
            /// <summary>
            /// One cookie container per Client and so per Browser: a new Browser starts a new
            /// ASP.NET session.
            /// </summary>
            readonly CookieContainer cookies = new CookieContainer();
            public string Address;

            protected override WebRequest GetWebRequest(Uri address)
            {
                HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(address);
                request.CookieContainer = cookies;
                return request;
            }

            /// <summary>
            /// ResponseUri is the address after any redirects, which is how tests see where a post
            /// led.
            /// </summary>
            protected override WebResponse GetWebResponse(WebRequest request)
            {
                WebResponse response = base.GetWebResponse(request);
                Address = response.ResponseUri.ToString();
                return response;
            }
        }

        public string Get(string path)
        {
            // Set again before each request, so a Language changed after construction is used from
            // the next call on.
            web.Headers[HttpRequestHeader.AcceptLanguage] = Language;
            Page = web.DownloadString("http://127.0.0.1:" + site.Port + "/" + path);
            Url = web.Address;
            return Page;
        }

        /// <summary>Posts the page's form back with the fields set (by control ID) and the button pressed.</summary>
        public string Post(string button, params string[] fields)
        {
            var form = new System.Collections.Specialized.NameValueCollection();
            // Carries the hidden fields (the WebForms view state and the like) back unchanged;
            // they are HTML-decoded because UploadValues encodes them again, and only inputs
            // written as type, name, id, value in that order match.
            foreach (Match hidden in Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[hidden.Groups[1].Value] = WebUtility.HtmlDecode(hidden.Groups[2].Value);
            // Finds the posted name of a control from its ID, as WebForms renders it inside the
            // master page: ctl00$...$ID.
            Func<string, string> name = id => Regex.Match(Page, "name=\"(ctl00\\$[^\"]*\\$" + id + ")\"").Groups[1].Value;
            // Fields come in pairs of control ID and value; a last, unpaired item is ignored.
            for (int i = 0; i + 1 < fields.Length; i += 2) form[name(fields[i])] = fields[i + 1];
            // The button is posted under its name, which is how the page knows which button was
            // pressed.
            form[name(button)] = button;
            web.Headers[HttpRequestHeader.AcceptLanguage] = Language;
            // UploadValues posts the form URL-encoded to the current page; the reply is decoded as
            // UTF-8.
            Page = System.Text.Encoding.UTF8.GetString(web.UploadValues(Url, form));
            Url = web.Address;
            return Page;
        }

        /// <summary>The text of the control with the ID, null when the page has none.</summary>
        public string Text(string id)
        {
            // The first element whose id ends in "_" + ID; its text runs up to the next '<' and is
            // HTML-decoded.
            Match m = Regex.Match(Page, "id=\"[^\"]*_" + id + "\"[^>]*>([^<]*)<");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>The attribute (src, alt) of the images shown whose IDs start so.</summary>
        public string[] Images(string attribute, string idStart = "")
        {
            // Only img tags written with id, src and alt in that order match; group 1 is src, any
            // other attribute name gives alt.
            return Regex.Matches(Page, "<img id=\"[^\"]*_" + idStart + "[^\"]*\" src=\"([^\"]*)\" alt=\"([^\"]*)\"").Cast<Match>()
                .Select(m => m.Groups[attribute == "src" ? 1 : 2].Value).ToArray();
        }
    }

    /// <summary>
    /// In the "SqlServer" collection, so it runs apart from the other database tests while
    /// IClassFixture starts the site once for this class.
    /// </summary>
    [Collection("SqlServer")]
    public class VelveTiaSolvimexMDSTests : IClassFixture<SolvimexMDSSiteFixture>
    {
        readonly SolvimexMDSSiteFixture site;
        public VelveTiaSolvimexMDSTests(SolvimexMDSSiteFixture site) { this.site = site; }

        [Fact]
        public void KnownCardOpensTheMainPageAndAnUnknownCardIsBound()
        {
            Browser mfp = new Browser(site);
            mfp.Get("Default.aspx");
            // The reader's P prefix in front of the stored card 12345678.
            mfp.Post("Button1", "txtUSBCardID", "P12345678");
            Assert.EndsWith("/MainPage.aspx", mfp.Url);
            Assert.Equal("Alice Smith", mfp.Text("lblUserName"));
            Dictionary<string, string> device = site.Device();
            Assert.Equal("alice", device["MDSUser"]);
            // The permissions the site sets at the device for this user, whose group may not copy
            // or print in colour.
            Assert.Equal("JobOperation,CopyJob,PrintJob,RemoteScan,StoreToLocalStorage,SendEmail,StoreToRemoteServer,StoreToUSBDevice,EWBAccess", device["MDSPermissions"]);
            Assert.Equal("25.50", device["MDSBalance"]);
            Assert.Equal("http://127.0.0.1:" + site.Port + "/MainPage.aspx", device["EWBHomePage"]);

            // An unknown card: the MFP's browser is sent to the binding page, which binds the card to bob.
            mfp = new Browser(site);
            mfp.Get("Default.aspx");
            mfp.Post("Button1", "txtUSBCardID", "PU777P1");
            // An unknown card does not log in: the site sends the device's browser to the binding
            // page for card 777.
            Assert.Equal("http://127.0.0.1:" + site.Port + "/CardBinding.aspx?cardId=777", site.Device()["EWBURL"]);
            mfp.Get("CardBinding.aspx?cardId=777");
            mfp.Post("btnRigister", "txtUserName", "bob", "txtPassword", "wrong");
            Assert.Equal("The user name or password is wrong.", mfp.Text("lblMsg"));
            mfp.Post("btnRigister", "txtUserName", "bob", "txtPassword", "bobpw");
            Assert.Contains("confirm('The card is bound to your account.')", mfp.Page);
            // Binding stores the card ID, without the reader's prefix, in the user's row; "P777"
            // then logs bob in.
            Assert.Equal("777", site.Scalar("SELECT CardID FROM Users WHERE UserName = 'bob'"));
            mfp.Get("Default.aspx");
            mfp.Post("Button1", "txtUSBCardID", "P777");
            Assert.Equal("Bob Jones", mfp.Text("lblUserName"));

            // A card ID without the reader's prefix is refused.
            mfp.Get("Default.aspx");
            mfp.Post("Button1", "txtUSBCardID", "12345678");
            Assert.Equal("Card login failed.", mfp.Text("lblMsg"));
        }

        [Fact]
        public void UserAdministratorAndPinLogins()
        {
            Browser mfp = new Browser(site);
            mfp.Get("LoginToken.aspx");
            Assert.Equal("PrintUsage account", mfp.Text("lblAuthModeValue"));
            mfp.Post("btnLogin", "txtUserName", "alice", "txtPassword", "bad");
            // A wrong password leaves the browser on the login page with a message.
            Assert.EndsWith("/LoginToken.aspx", mfp.Url);
            Assert.Equal("The user name or password is wrong.", mfp.Text("lblMsg"));
            mfp.Post("btnLogin", "txtUserName", "alice", "txtPassword", "secret");
            Assert.Equal("Alice Smith", mfp.Text("lblUserName"));

            mfp = new Browser(site);
            mfp.Get("LoginToken.aspx");
            // The administrator is logged in at the MFP with every permission and goes on to the main page.
            mfp.Post("btnLogin", "txtUserName", "boss", "txtPassword", "bosspw");
            Assert.EndsWith("/MainPage.aspx", mfp.Url);
            // The administrator appears at the device as "boss1", with DeviceSetting among the
            // permissions.
            Assert.Equal("boss1", site.Device()["MDSUser"]);
            Assert.Contains("DeviceSetting", site.Device()["MDSPermissions"]);

            // A panel whose language carries a quality value.
            mfp = new Browser(site) { Language = "en-US;q=0.9" };
            mfp.Get("LoginPIN.aspx");
            mfp.Post("btnLogin", "txtPinCode", "0000");
            Assert.Equal("The PIN is wrong.", mfp.Text("lblMsg"));
            mfp.Post("btnLogin", "txtPinCode", "9999");
            Assert.Equal("Bob Jones", mfp.Text("lblUserName"));
            Assert.Equal("bob", site.Device()["MDSUser"]);
        }

        [Fact]
        public void MainPageShowsBalanceAndRightsAndDrivesTheMfp()
        {
            Browser mfp = new Browser(site);
            mfp.Get("MainPage.aspx?userId=" + site.UserId);
            Assert.Equal(25.50m, decimal.Parse(mfp.Text("lblQuota"), System.Globalization.CultureInfo.InvariantCulture));
            // The one held job, q1.
            Assert.Equal("1", mfp.Text("lblJobCount"));
            // The group may not copy or print in colour nor fax; the printer's configuration sets no functions.
            Assert.Equal(new[] { "No", "Yes", "No", "Yes", "Yes", "No" }, mfp.Images("alt", "img"));
            mfp.Post("btnCopy");
            Assert.Equal("Copy", site.Device()["Screen"]);
            mfp.Post("btnScan");
            Assert.Equal("Scan", site.Device()["Screen"]);
            mfp.Post("Button1");
            Dictionary<string, string> device = site.Device();
            // The A4/A3 fees, black and full colour, which the Button1 post sends to the device.
            Assert.Equal("0.10/0.20", device["QuotaBlack"]);
            Assert.Equal("0.50/1.00", device["QuotaFullColor"]);

            // Only bob's row is changed, and no other test reads his quota.
            site.Sql("UPDATE Users SET Unlimited = true WHERE UserName = 'bob'");
            mfp.Get("MainPage.aspx?userId=" + site.Scalar("SELECT UserID FROM Users WHERE UserName = 'bob'"));
            Assert.Equal("Unlimited", mfp.Text("lblQuota"));

            // A browser at an address that is no printer's is handed no user.
            site.Sql("UPDATE Printers SET PrinterIP = '127.0.0.9' WHERE PrinterIP = '127.0.0.1'");
            try
            {
                Browser other = new Browser(site);
                other.Get("MainPage.aspx?userId=" + site.UserId);
                Assert.Null(other.Text("lblQuota"));
            }
            finally { site.Sql("UPDATE Printers SET PrinterIP = '127.0.0.1' WHERE PrinterIP = '127.0.0.9'"); }
        }

        [Fact]
        public void ContentViewPagesThroughAHeldPdfJob()
        {
            Browser mfp = new Browser(site);
            mfp.Get("ContentView.aspx?QueueId=q1");
            Assert.Equal("Report", mfp.Text("lblDocumentTitle"));
            Assert.Equal("2", mfp.Text("lblTotalPage"));
            // The first page rendered from the held PDF, under PrintImage/01.
            Assert.Equal("PrintImage/01/0123456789abcdef0123456789abcdef1.jpg", mfp.Images("src", "imgContent").Single());
            mfp.Post("btnPageDown");
            Assert.Equal("2", mfp.Text("lblCurrentPage"));
            string image = mfp.Images("src", "imgContent").Single();
            // Downloads the second page image through the site.
            using (WebClient web = new WebClient())
            using (System.Drawing.Image page = System.Drawing.Image.FromStream(new MemoryStream(web.DownloadData("http://127.0.0.1:" + site.Port + "/" + image))))
                Assert.Equal(200 * 96 / 72, page.Width);

            // A job whose print server name matches no Servers row, so its content cannot be
            // fetched.
            site.Sql("INSERT INTO PrintQueue (QUEUE_ID, DOCUMENT_TITLE, PRINT_SERVER, PRINTERID, ImgFileName) VALUES ('q2', 'Gone', 'elsewhere', 1, 'ffffffffffffffffffffffffffffffff&.pdf')");
            mfp.Get("ContentView.aspx?QueueId=q2");
            Assert.Contains("The job content was not found.(print server not found)", mfp.Page);
        }

        [Fact]
        public void WebServiceLogsInAndBindsCards()
        {
            // Posts a form to an ASMX method and returns the text of the reply's int element, or
            // an empty string when there is none.
            Func<string, string, string> call = (method, body) =>
            {
                using (WebClient web = new WebClient())
                {
                    web.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    string reply = web.UploadString("http://127.0.0.1:" + site.Port + "/MDSWebservice.asmx/" + method, body);
                    return Regex.Match(reply, ">([^<]*)</int>").Groups[1].Value;
                }
            };
            Assert.Equal("1", call("LoginByCard", "userID=" + site.UserId + "&printerIP=127.0.0.1"));
            Assert.Equal("http://127.0.0.1:" + site.Port + "/MainPage.aspx?userId=" + site.UserId, site.Device()["EWBURL"]);
            // -1 when the printer IP belongs to no printer.
            Assert.Equal("-1", call("LoginByCard", "userID=1&printerIP=127.0.0.9"));
            Assert.Equal("1", call("RegisterShowPage", "cardId=555&printerIP=127.0.0.1"));
            Assert.Equal("http://127.0.0.1:" + site.Port + "/CardBinding.aspx?cardId=555", site.Device()["EWBURL"]);
            Assert.Equal("1", call("RegisterCard", "cardId=556&username=alice&password=bad&blnIsdomainAuth=false"));
            Assert.Equal("1", call("RegisterCard", "cardId=556&username=dom%5Calice&password=secret&blnIsdomainAuth=false"));
            Assert.Equal("2", call("RegisterCard", "cardId=556&username=alice&password=secret&blnIsdomainAuth=false"));
            Assert.Equal("556", site.Scalar("SELECT CardID FROM Users WHERE UserName = 'alice'"));
            // Restores alice's card, which the card-login test expects.
            site.Sql("UPDATE Users SET CardID = '12345678' WHERE UserName = 'alice'");
            Assert.Equal("", call("LoginByPIN", "pinCode=4321"));
            Assert.Equal("", call("LoginByToken", "userName=alice&password=secret"));
        }
    }
}
