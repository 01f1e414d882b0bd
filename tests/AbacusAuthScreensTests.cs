using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using MirrorPlus.FrameWork.DataAccess;
using Xunit;

namespace Backend.Tests
{
    // A device's browser on the site: keeps the session cookie, sends the device's user agent and knows the page that
    // a request ended on (after the site's redirects).
    class DeviceBrowser : PanelClient
    {
        /// <summary>
        /// The default agent; the PIN login test shows that another agent string gets the XML login
        /// form at Default.aspx instead.
        /// </summary>
        public const string Sharp = "Mozilla/4.0 (compatible; MSIE 6.0) NetFront/3.5";
        readonly string agent;
        /// <summary>
        /// Set on every response, so it holds the final page of the latest request.
        /// </summary>
        public string Page;
        public DeviceBrowser(string agent = Sharp) { this.agent = agent; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            // Every request of this client, GET or POST, carries the agent string given to the
            // constructor.
            var request = (HttpWebRequest)base.GetWebRequest(address);
            request.UserAgent = agent;
            return request;
        }

        protected override WebResponse GetWebResponse(WebRequest request)
        {
            WebResponse response = base.GetWebResponse(request);
            // ResponseUri is the address after redirects, so a chain ending on
            // /AbacusAuth/Pin.aspx gives "Pin.aspx"; any path below the prefix is kept.
            Page = response.ResponseUri.AbsolutePath.Substring("/AbacusAuth/".Length);
            return response;
        }
    }

    // The flows through the site's pages as the panels, phones and browsers open them, on the site of
    // AbacusAuthSiteTests' fixture; what the pages' script sends is sent as it would send it.
    public partial class AbacusAuthSiteTests
    {
        // A form of a page posted by the browser.
        string Submit(DeviceBrowser browser, string path, params string[] fields)
        {
            var values = new NameValueCollection();
            // Fields alternate name and value, so ("keyboard_text", "wrong", "fldType", "0") adds
            // two fields; the count must be even, or fields[i + 1] is out of range.
            for (int i = 0; i < fields.Length; i += 2) values.Add(fields[i], fields[i + 1]);
            // UploadValues posts the form URL-encoded through this browser, and the reply bytes
            // are read as UTF-8.
            return System.Text.Encoding.UTF8.GetString(browser.UploadValues(site.Url(path), values));
        }

        // The Sharp device at 127.0.0.1, where the site's requests in a test come from.
        string SharpDevice(string config)
        {
            string serial = Unique("SN");
            site.Sql("delete from TR_Devices where IPAddress=@p0", "127.0.0.1");
            site.Sql("insert into TR_Devices (DeviceID, DeviceName, Status, DeviceType, SerialNumber, IPAddress, ConfigData) values (@p0, 'Sharp', 0, 2, @p1, '127.0.0.1', @p2)",
                Guid.NewGuid(), serial, config);
            using (var panel = new DeviceBrowser())
                site.Get("Main.aspx", panel); // the panel's start: the site's session of the device, made anew from its row
            return serial;
        }

        // A held job of the user, kept by the tracking agent on this machine.
        Guid HeldJob(string user, string document, int agentPort)
        {
            Guid storeid = Guid.NewGuid();
            site.Sql("insert into TR_JobStore (StoreID, UserName, DocName, Copies, Pages, ColorPages, Duplex, Width, Length, SubmitDate, CreateDate, TrackModule, Status, Processed, ClientTrackingPort, Printed) "
                + "values (@p0, @p1, @p2, 1, 3, 0, 0, 2100, 2970, getdate(), getdate(), '127.0.0.1', 0, 0, @p3, 0)", storeid, user, document, agentPort);
            return storeid;
        }

        /// <summary>
        /// 1 while the job is held, 0 once the site has deleted its row.
        /// </summary>
        int Jobs(Guid storeid)
        {
            return SqlHelper.ExecuteDataset(site.ConnectionString, CommandType.Text, "select StoreID from TR_JobStore where StoreID=@p0",
                new SqlParameter("@p0", storeid)).Tables[0].Rows.Count;
        }

        static string Attribute(XmlNode request, string item)
        {
            // Reads the value of the named item among the job's attributes in a request sent to
            // the agent; a missing item throws instead of returning a value.
            return ((XmlElement)request.SelectSingleNode("//job/attributes/item[@name='" + item + "']")).GetAttribute("value");
        }

        /// <summary>
        /// The same PIN is posted with different fldType values: with this config, 2 leads to
        /// quickselect.aspx and 0 to project.aspx.
        /// </summary>
        [Fact]
        public void SharpPinLoginShowsTheErrorOfAWrongPinAndGoesOnToTheBillingScreens()
        {
            string user = User();
            SharpDevice("<config mode=\"pin\"><field type=\"BillToCost\" enabled=\"1\"/><field type=\"PROJECT\" enabled=\"1\"/></config>");
            using (var panel = new DeviceBrowser())
            {
                string pin = site.Get("Main.aspx", panel);
                Assert.Equal("Pin.aspx", panel.Page);
                Assert.Contains("id=\"pin_error\" style=\"display:none\"", pin);
                Assert.Contains("id=\"btn_forward\"", pin);
                // A wrong PIN re-renders Pin.aspx with the error element shown.
                Assert.Contains("id=\"pin_error\" style=\"display:\"", Submit(panel, "Pin.aspx", "keyboard_text", "wrong", "fldType", "0"));

                Submit(panel, "Pin.aspx", "keyboard_text", user.Substring(1, 8), "fldType", "2");
                Assert.Equal("quickselect.aspx", panel.Page);
                Submit(panel, "Pin.aspx", "keyboard_text", user.Substring(1, 8), "fldType", "0");
                Assert.Equal("project.aspx", panel.Page);
            }
            // A panel of another browser gets the XML login form, here for the device's PIN.
            using (var panel = new DeviceBrowser("Mozilla/5.0 (Torvalix)"))
            {
                Assert.Contains("<input name=\"id_pin\"", site.Get("Main.aspx", panel));
                Assert.Equal("Default.aspx", panel.Page);
            }
        }

        /// <summary>
        /// Every billing field is enabled, so after the password the panel passes project, phase,
        /// free-form custom field, bill code, notes and note text, each checked through panel.Page.
        /// </summary>
        [Fact]
        public void SharpUserAndPasswordLoginGoesThroughTheBillingScreensToTheUnlockThatStaysBehindTheLicenceCheck()
        {
            string user = User(), project = Unique("P"), phase = Unique("H"), billcode = Unique("B");
            site.Sql("insert into TR_Projects (ProjectNumber, ProjectName, Status, ActiveStatus) values (@p0, @p0, 0, 0)", project);
            site.Sql("insert into Tr_ProjectPhases (ProjectNumber, PhaseNumber, PhaseName, Status, ActiveStatus) values (@p0, @p1, @p1, 0, 0)", project, phase);
            site.Sql("insert into Tr_CustomFields (FldCode, Name, Status) values (@p0, 'Cost centre', 0)", Unique("F"));
            site.Sql("insert into MI_BillingCodes (CodeID, CodeDesc, Status) values (@p0, @p0, 0)", billcode);
            site.Sql("insert into Mi_Codes (CodeIdentifier, CodeDesc) values ('SN', @p0)", Unique("note"));
            SharpDevice("<config mode=\"user_pwd\"><field type=\"BillToCost\" enabled=\"1\"/><field type=\"PROJECT\" enabled=\"1\"/><field type=\"PHASE\" enabled=\"1\"/>"
                + "<field type=\"CustomField\" enabled=\"1\" entrytype=\"text\"/><field type=\"BILL\" enabled=\"1\"/><field type=\"NOTE\" enabled=\"1\" displaytext=\"text field\"/></config>");
            using (var panel = new DeviceBrowser())
            {
                site.Get("Main.aspx", panel);
                Assert.Equal("User.aspx", panel.Page);
                // The user search through the AJAX handler must list the new user as selectable
                // before the form chooses them.
                Assert.Contains("onselect('" + user + "')", UiData(site.Get("AJAXHandler.aspx?tp=usr&fs=1&p1=" + user + "&ps=10&cp=0", panel)));

                // Choosing the user puts the name in the password page's hidden selected_user
                // field, which the next posts send back.
                string password = Submit(panel, "user.aspx", "selected_data", user);
                Assert.Contains("name=\"selected_user\" id=\"selected_user\" value=\"" + user + "\"", password);
                // A wrong password shows the error, and the right one ("pw-" plus the name) moves
                // on to the project screen.
                Assert.Contains("id=\"pin_error\" style=\"visibility:visible\"", Submit(panel, "password.aspx", "selected_user", user, "keyboard_text", "wrong", "fldType", "0"));
                Submit(panel, "password.aspx", "selected_user", user, "keyboard_text", "pw-" + user, "fldType", "0");
                Assert.Equal("project.aspx", panel.Page);

                // Each list must offer its new item before the form chooses it.
                Assert.Contains("onselect('" + project + "')", UiData(site.Get("AJAXHandler.aspx?tp=prj&fs=1&p1=" + project + "&ps=10&cp=0", panel)));
                Submit(panel, "project.aspx", "selected_data", project);
                Assert.Equal("phase.aspx", panel.Page);
                Assert.Contains("onselect('" + phase + "')", UiData(site.Get("AJAXHandler.aspx?tp=phs&ps=10&cp=0", panel)));
                Submit(panel, "phase.aspx", "selected_data", phase);
                Assert.Equal("customfield_freeform.aspx", panel.Page);
                // The free-form custom field is entered by a GET of its page carrying the value,
                // not by a post.
                site.Get("customfield_freeform.aspx?fldType=0&notes_value=CC7", panel);
                Assert.Equal("billcode.aspx", panel.Page);
                Assert.Contains("onselect('" + billcode + "')", UiData(site.Get("AJAXHandler.aspx?tp=bc&fs=1&p1=" + billcode + "&ps=10&cp=0", panel)));
                string notes = Submit(panel, "billcode.aspx", "selected_data", billcode);
                Assert.Equal("notes.aspx", panel.Page);
                Assert.Contains("href=\"notestext.aspx\"", notes);

                // The last screen unlocks the panel; the site's MFPCoreWS client needs the licence, so the device gets nothing.
                site.Get("notestext.aspx?fldType=0&notes_value=urgent", panel);
                Assert.Equal("notestext.aspx", panel.Page);
                Assert.Equal("", File.ReadAllText(Run("sharp-mfp.txt")));
            }
        }

        /// <summary>
        /// Four held jobs share one agent: one is printed from the job list with options, one
        /// deleted, one printed and one cancelled from the followmejobs list; another user's job
        /// must survive both lists.
        /// </summary>
        [Fact]
        public void SharpPrintReleaseListsTheUsersHeldJobsPrintsThemWithOptionsAndDeletesThem()
        {
            string user = User();
            SharpDevice("<config mode=\"pin\"/>");
            int agentPort = AbacusAuthSiteFixture.FreePort();
            // A TrackingAgentServer on a free port records what the site sends, and the asserts
            // read the release XML from its Requests.
            var agent = new TrackingAgent.TrackingAgentServer(agentPort, null);
            agent.Start();
            try
            {
                Guid printed = HeldJob(user, "report.pdf", agentPort), deleted = HeldJob(user, "draft.pdf", agentPort), again = HeldJob(user, "memo.pdf", agentPort),
                    old = HeldJob(user, "old.pdf", agentPort);
                using (var panel = new DeviceBrowser())
                {
                    // Not logged in: the application's home page sends the panel to the login, which comes back to it.
                    site.Get("SharpHome.aspx", panel);
                    Assert.Equal("Pin.aspx", panel.Page);
                    // fldType 1 takes the panel on to PrintRetrievalJobs.aspx.
                    Submit(panel, "Pin.aspx", "keyboard_text", user.Substring(1, 8), "fldType", "1");
                    Assert.Equal("PrintRetrievalJobs.aspx", panel.Page);
                    string list = UiData(site.Get("AJAXHandler.aspx?tp=jobs&ps=5&cp=0", panel));
                    Assert.Contains("onselect_multiplelist('" + printed + "')", list);
                    Assert.Contains("draft.pdf", list);

                    string options = Submit(panel, "PrintOptions.aspx", "selected_data", printed.ToString(), "operation", "print");
                    Assert.Contains("Documents (1) Selected", options);
                    Assert.Contains("name=\"print_quantity\"", options);
                    string status = Submit(panel, "DocumentStatus.aspx", "selected_data", printed.ToString(), "operation", "print", "print_quantity", "2", "dupVal", "yes", "stapVal", "no", "clrVal", "default");
                    string post = Regex.Match(status, "var post_data = \"(.*)\";").Groups[1].Value.Replace("\\u0026", "&");
                    Assert.Equal("success", UiData(site.Post("AJAXHandler.aspx?tp=jobcontrol", post, panel)));
                    // The release must produce exactly one agent request, carrying quantity 2 as
                    // copies and duplex yes.
                    XmlDocument release = Assert.Single(agent.Requests);
                    Assert.Equal("2", Attribute(release, "copies"));
                    Assert.Equal("yes", Attribute(release, "duplex"));

                    Submit(panel, "PrintRetrievalJobs.aspx", "selected_data", deleted.ToString(), "operation", "delete");
                    Assert.Equal(0, Jobs(deleted));
                    // Another user's job is not the panel user's to delete.
                    Guid theirs = HeldJob(User(), "theirs.pdf", agentPort);
                    Submit(panel, "PrintRetrievalJobs.aspx", "selected_data", theirs.ToString(), "operation", "delete");
                    Submit(panel, "followmejobs.aspx", "selected_data", theirs.ToString(), "operation", "delete");
                    Assert.Equal(1, Jobs(theirs));

                    // The older job list of the panel with the user's Print Options and Delete, its options, a print with them, a delete.
                    string older = site.Get("followmejobs.aspx", panel);
                    Assert.Contains("onselect_multiplelist('" + again + "')", older);
                    Assert.Contains("id=\"btn_options\"", older);
                    Assert.Contains("id=\"btn_delete\"", older);
                    Assert.Contains("name=\"print_quantity\"", Submit(panel, "followmeprintoptions.aspx", "selected_data", again.ToString(), "operation", "print"));
                    Submit(panel, "followmejobs.aspx", "selected_data", again.ToString(), "operation", "print", "print_quantity", "3");
                    // Printing from the older list sends a second request with copies 3 and the
                    // job's store id.
                    Assert.Equal("3", Attribute(agent.Requests.Last(), "copies"));
                    Assert.Equal(again.ToString(), ((XmlElement)agent.Requests.Last().SelectSingleNode("//job")).GetAttribute("storageid"));
                    Submit(panel, "followmejobs.aspx", "selected_data", old.ToString(), "operation", "delete");
                    // Deleting a held job reaches the agent as a cancel operation for that store
                    // id and removes the row.
                    Assert.Equal("cancel", ((XmlElement)agent.Requests.Last().SelectSingleNode("//job[@storageid='" + old + "']")).GetAttribute("operation"));
                    Assert.Equal(0, Jobs(old));
                }
            }
            finally { agent.Stop(); }
        }

        [Fact]
        public void SharpFollowMeListOffersNoPrintOptionsOrDeleteToAUserDeniedThem()
        {
            string user = User();
            site.Sql("update TR_Users set printreleasecontrol=@p0 where UserName=@p1", 6, user); // Delete and PrintOptions denied
            SharpDevice("<config mode=\"pin\"/>");
            using (var panel = new DeviceBrowser())
            {
                // The home page sends the panel to the PIN login, and fldType 1 brings it back to
                // print release.
                site.Get("SharpHome.aspx", panel);
                Submit(panel, "Pin.aspx", "keyboard_text", user.Substring(1, 8), "fldType", "1");
                string list = site.Get("followmejobs.aspx", panel);
                // The list keeps its print button but must not show the options or delete buttons.
                Assert.Contains("id=\"btn_print\"", list);
                Assert.DoesNotContain("id=\"btn_options\"", list);
                Assert.DoesNotContain("id=\"btn_delete\"", list);
            }
        }

        [Fact]
        public void EipPinLoginOpensTheHomeWhoseJobListReleasesWithOptionsAndDeletes()
        {
            string user = User(), serial = Unique("SN");
            site.Sql("insert into TR_Devices (DeviceID, DeviceName, Status, DeviceType, SerialNumber, IPAddress, ConfigData) values (@p0, 'EIP', 0, 2, @p1, @p2, '<config mode=\"pin\"/>')",
                Guid.NewGuid(), serial, "10.2." + new Random().Next(255) + "." + new Random().Next(255));
            int agentPort = AbacusAuthSiteFixture.FreePort();
            var agent = new TrackingAgent.TrackingAgentServer(agentPort, null);
            agent.Start();
            try
            {
                Guid printed = HeldJob(user, "report.pdf", agentPort), deleted = HeldJob(user, "draft.pdf", agentPort), plain = HeldJob(user, "memo.pdf", agentPort);
                using (var eip = new DeviceBrowser("Mozilla/4.0 (compatible; picoforms)"))
                {
                    // The serial comes back in the hidden deviceserial field, which every later
                    // post repeats.
                    string home = site.Get("ObrefenHome.aspx?DebugMode=true&Serial=" + serial, eip);
                    Assert.Contains("action=\"PinLogin.aspx\"", home);
                    Assert.Contains("name=\"deviceserial\" id=\"deviceserial\" value=\"" + serial + "\"", home);
                    // A wrong PIN shows the error; the right one shows the user name and ends on
                    // Home.aspx.
                    Assert.Contains("visibility:visible", Submit(eip, "PinLogin.aspx", "deviceserial", serial, "keyboard_text", "wrong"));
                    Assert.Contains("<div id=\"user_name\">" + user + "</div>", Submit(eip, "PinLogin.aspx", "deviceserial", serial, "keyboard_text", user.Substring(1, 8)));
                    Assert.Equal("Home.aspx", eip.Page);

                    Assert.Contains("<option value=\"" + deleted + "\">", Submit(eip, "eipfollowmejobs.aspx", "user_name", user, "deviceserial", serial, "user_action", "refresh"));
                    string options = Submit(eip, "eipjoboptions.aspx", "jobslist", printed.ToString(), "user_name", user, "deviceserial", serial);
                    // The options form posts back to itself, so its __VIEWSTATE is copied from the
                    // page and sent with the print action.
                    string viewstate = Regex.Match(options, "name=\"__VIEWSTATE\" id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
                    // Copies 3 and chkDuplex 1 must reach the agent as copies 3 and duplex 1, and
                    // the browser must end on the job list.
                    Submit(eip, "eipjoboptions.aspx", "__VIEWSTATE", viewstate, "jobslist", printed.ToString(), "user_name", user, "deviceserial", serial,
                        "user_action", "print", "txtcopies", "3", "chkDuplex", "1", "chkStaple", "0", "chkColor", "bw");
                    Assert.Equal("eipfollowmejobs.aspx", eip.Page);
                    XmlDocument release = Assert.Single(agent.Requests);
                    Assert.Equal("3", Attribute(release, "copies"));
                    Assert.Equal("1", Attribute(release, "duplex"));
                    // Deleting by selected_data removes the job's row.
                    Submit(eip, "eipfollowmejobs.aspx", "user_name", user, "deviceserial", serial, "user_action", "delete", "selected_data", deleted.ToString());
                    Assert.Equal(0, Jobs(deleted));

                    // What the EIP application registered on the device opens: its description, the billing and print-release pages.
                    Assert.Contains("<label>Print Retrieval</label>", site.Get("Description.aspx", eip));
                    Assert.Contains("<label>Billing</label>", site.Get("Description.aspx?mode=billing", eip));
                    Assert.Contains("encodeURIComponent(\"" + user + "\")", site.Get("ProjectBilling.aspx?User=" + user + "&Serial=" + serial, eip));
                    // savestate must answer success for the serial, user and project in the query.
                    Assert.Contains("success", site.Get("AJAXHandler.aspx?tp=savestate&crs=1&serial=" + serial + "&user=" + user + "&proj=P7&uniq=" + user, eip));
                    Assert.Contains("<div id=\"user_name\">" + user + "</div>", site.Get("XPRLite.aspx?User=" + user + "&Serial=" + serial, eip));
                    Assert.Contains(printed.ToString(), UiData(site.Get("AJAXHandler.aspx?tp=jobs&serial=" + serial + "&user=" + user + "&ps=5&cp=0", eip)));
                }
                // Options that the user is denied are not applied, though the form posts them.
                site.Sql("update TR_Users set printreleasecontrol=@p0 where UserName=@p1", 16 + 128, user); // Duplex and Color denied
                using (var eip = new DeviceBrowser("Mozilla/4.0 (compatible; picoforms)"))
                {
                    // A fresh browser refreshes the list before the third job's options are
                    // opened.
                    Submit(eip, "eipfollowmejobs.aspx", "user_name", user, "deviceserial", serial, "user_action", "refresh");
                    string options = Submit(eip, "eipjoboptions.aspx", "jobslist", plain.ToString(), "user_name", user, "deviceserial", serial);
                    Submit(eip, "eipjoboptions.aspx", "__VIEWSTATE", Regex.Match(options, "name=\"__VIEWSTATE\" id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value,
                        "jobslist", plain.ToString(), "user_name", user, "deviceserial", serial, "user_action", "print", "txtcopies", "2", "chkDuplex", "1", "chkColor", "clr");
                    XmlDocument release = agent.Requests.Last();
                    Assert.Equal("2", Attribute(release, "copies"));
                    // The form posted duplex 1 and colour clr, but the request carries 0 for both;
                    // copies 2 is still applied.
                    Assert.Equal("0", Attribute(release, "duplex"));
                    Assert.Equal("0", Attribute(release, "color"));
                }
            }
            finally { agent.Stop(); }
        }

        [Fact]
        public void EprHomeAsksItsUsersPinWhenTheSettingsSaySoAndEprLiteReleasesOnTheChosenDevice()
        {
            string user = User(), other = User(), serial = Unique("SN");
            site.Sql("insert into TR_Devices (DeviceID, DeviceName, Status, DeviceType, SerialNumber, IPAddress, RemoteHost) values (@p0, 'EPR printer', 0, 2, @p1, '10.3.0.1', 'printhost')",
                Guid.NewGuid(), serial);
            // With both settings deleted the page refuses the user. The two rows inserted next
            // enable it and make it ask for the PIN.
            site.Sql("delete from TR_AppSettings where Name in ('Enble_PR_FromBP', 'PR_AuthenticateUser_FromBP')");
            Assert.Contains("You are not authorized", site.Get("EprHome.aspx?User=" + user));
            site.Sql("insert into TR_AppSettings (Name, SettingValue) values ('Enble_PR_FromBP', '1'), ('PR_AuthenticateUser_FromBP', '1')");
            int agentPort = AbacusAuthSiteFixture.FreePort();
            var agent = new TrackingAgent.TrackingAgentServer(agentPort, null);
            agent.Start();
            try
            {
                Guid job = HeldJob(user, "epr.pdf", agentPort);
                using (var browser = new DeviceBrowser("Mozilla/5.0"))
                {
                    site.Get("EprHome.aspx?User=" + user, browser);
                    Assert.Equal("Pin.aspx", browser.Page);
                    // Another user's PIN keeps the browser on Pin.aspx: the PIN must belong to the
                    // User named in the query.
                    Submit(browser, "Pin.aspx", "keyboard_text", other.Substring(1, 8));
                    Assert.Equal("Pin.aspx", browser.Page);
                    string lite = Submit(browser, "Pin.aspx", "keyboard_text", user.Substring(1, 8));
                    Assert.Equal("EprLite.aspx", browser.Page);
                    // EprLite lists the device by serial, showing its name and RemoteHost in
                    // parentheses.
                    Assert.Contains("<option value=\"" + serial + "\">EPR printer  ( printhost )</option>", lite);
                    Assert.Contains("onselect_multiplelist('" + job + "')", UiData(site.Get("AJAXHandler.aspx?tp=jobs&user=" + user + "&ps=5&cp=0", browser)));
                    // jobEPRcontrol with release and qty 1 releases the job on the chosen serial,
                    // seen as one agent request for its store id.
                    Assert.Equal("success", UiData(site.Get("AJAXHandler.aspx?tp=jobEPRcontrol&serial=" + serial + "&user=" + user + "&id=" + job + "&operation=release&qty=1", browser)));
                    Assert.Equal(job.ToString(), ((XmlElement)Assert.Single(agent.Requests).SelectSingleNode("//job")).GetAttribute("storageid"));
                    Assert.Contains("progress_flower.gif", site.Get("XPR.aspx?User=" + user + "&Serial=" + serial, browser));
                }
            }
            finally { agent.Stop(); }
        }

        [Fact]
        public void PhoneLogsInWithItsPinFindsAPrinterNearbyAndReleasesADocumentThere()
        {
            string user = User(), serial = Unique("SN"), printer = Unique("Printer");
            site.Sql("insert into TR_Devices (DeviceID, DeviceName, Status, DeviceType, SerialNumber, IPAddress) values (@p0, @p1, 0, 2, @p2, '10.4.0.1')", Guid.NewGuid(), printer, serial);
            site.Sql("insert into TR_MasterDeviceList (Name, SerialNumber, FollowmeDriverName, PrinterCode) values (@p0, @p1, 'PCL', 'PC1')", printer, serial);
            int agentPort = AbacusAuthSiteFixture.FreePort();
            var agent = new TrackingAgent.TrackingAgentServer(agentPort, null);
            agent.Start();
            try
            {
                Guid job = HeldJob(user, "phone.pdf", agentPort);
                using (var phone = new DeviceBrowser("Mozilla/5.0 (iPhone)"))
                {
                    // A wrong PIN gives the login error. The right one with adminmode true goes to
                    // mSelectPrinter.aspx, already listing the printer.
                    Assert.Contains("failed to login or invalid pin", Submit(phone, "mLogin.aspx?login=1", "PIN", "wrong"));
                    Assert.Contains("SubmitDoc('" + serial + "')", Submit(phone, "mLogin.aspx?login=1", "PIN", user.Substring(1, 8), "adminmode", "true"));
                    Assert.Equal("mSelectPrinter.aspx", phone.Page);

                    // The administrator stands at the printer and saves its place; a phone beside it finds it, one farther away does not.
                    Assert.Contains("[Location SAVED]", Submit(phone, "mSelectPrinter.aspx?choose=1&adminmode=true", "serialnumber", serial, "adminmode", "true", "lat", "48.8584", "lon", "2.2945"));
                    // An empty serial with the search text "GPS:" looks printers up by lat and
                    // lon; only the latitude varies between calls.
                    Func<string, string> near = lat => Submit(phone, "mSelectPrinter.aspx?choose=1", "serialnumber", "", "searchtext", "GPS:", "lat", lat, "lon", "2.2945");
                    // 48.85841 is 0.00001 degree (about 1 m) from the saved latitude and finds the
                    // printer; 48.8594 is 0.001 degree (about 111 m) away and must not.
                    Assert.Contains("SubmitDoc('" + serial + "')", near("48.85841"));
                    Assert.DoesNotContain("SubmitDoc('" + serial + "')", near("48.8594"));

                    // Choosing the printer opens mDocuments.aspx with the user's held job.
                    Assert.Contains("SelectDoc('" + job + "')", Submit(phone, "mSelectPrinter.aspx?choose=1", "serialnumber", serial));
                    Assert.Equal("mDocuments.aspx", phone.Page);
                    string print = Submit(phone, "mPrintDocument.aspx", "id", job.ToString(), "operation", "release");
                    Assert.Contains("<div id=\"serial\">" + serial + "</div>", print);
                    // The release goes through the AJAX handler with serial, user and job id, and
                    // produces one agent request for that job.
                    Assert.Equal("success", UiData(site.Get("AJAXHandler.aspx?tp=jobcontrol&serial=" + serial + "&user=" + user + "&id=" + job + "&operation=release", phone)));
                    Assert.Equal(job.ToString(), ((XmlElement)Assert.Single(agent.Requests).SelectSingleNode("//job")).GetAttribute("storageid"));

                    site.Get("mLogin.aspx?logout=true", phone);
                    // After logout the documents page must no longer show the job.
                    Assert.DoesNotContain(job.ToString(), site.Get("mDocuments.aspx", phone));
                }
            }
            finally { agent.Stop(); }
        }

        [Fact]
        public void FujiCardRegisterShowsTheCardSwipedAfterTheUsersLoginAndRegistersItWithTheirPin()
        {
            string card = Unique("C"), user = User();
            SharpDevice("<config mode=\"pin\" authenticatebycardid=\"1\"/>");
            const string ui = "http://www.fujixerox.co.jp/2003/12/ssm/management/user/information";
            // Sends a SOAP GetUserInformation for an id and an identification type and returns the
            // reply's element; a card nobody owns gives a Fault.
            Func<string, string, XmlElement> userInformation = (id, type) => site.Soap(site.Url("XFUserInformationService.asmx"), ui + "#GetUserInformation",
                "<GetUserInformation xmlns=\"" + ui + "\"><UserID>" + id + "</UserID></GetUserInformation>", type);
            using (var fuji = new DeviceBrowser("Mozilla/5.0 (fx-ewb)"))
            {
                // The PIN lookup comes first and the unregistered card second; the page then must
                // show that card in fldCardID and the user in txtUserName.
                userInformation(user.Substring(1, 8), "pin");
                Assert.Equal("Fault", userInformation(card, "card").LocalName);
                string page = site.Get("FujiCardRegister.aspx?serial=" + Unique("SN"), fuji);
                Assert.Contains("id=\"fldCardID\" value=\"" + card + "\"", page);
                Assert.Contains("id=\"txtUserName\" value=\"" + user + "\"", page);
                // Posts the JSON the page's script sends: P1 user, P2 PIN, P3 card, P4 the device
                // address. A wrong PIN fails and the user's PIN registers the card.
                Func<string, string> register = pin => site.Post("FujiCardRegister.aspx", "{\"Action\":\"xfcardregister\",\"P1\":\"" + user + "\",\"P2\":\"" + pin + "\",\"P3\":\"" + card + "\",\"P4\":\"127.0.0.1\"}", fuji);
                Assert.Contains("\"Success\":false", register("wrong"));
                Assert.Contains("\"Message\":\"Card registered successfully\"", register(user.Substring(1, 8)));
            }
            // After registration the card lookup returns the user's UserID.
            Assert.Equal(user, userInformation(card, "card").GetElementsByTagName("UserID", ui)[0].InnerText);
        }

        [Fact]
        public void InstallKonicaSendsTheDeviceFieldsOfItsPageToTheKonicaInstaller()
        {
            // admin=1 shows the device address, password and server port fields but no dport
            // field.
            string page = site.Get("InstallKonica.aspx?admin=1");
            foreach (string field in new[] { "pip", "password", "svrport" })
                Assert.Contains("name=\"" + field + "\"", page);
            Assert.DoesNotContain("name=\"dport\"", page);
            Assert.Contains("konica('reboot')", page);
            var reply = new XmlDocument();
            // getapps through tp=konica with the site's Mfp address and password secret must get a
            // reply whose root status is Success.
            reply.LoadXml(site.Post("AJAXHandler.aspx?tp=konica", "app=getapps&pip=" + site.Mfp + "&password=secret&svrport=50003"));
            Assert.Equal("Success", reply.DocumentElement.GetAttribute("status"));
        }

        [Fact]
        public void JobMonitorWarnsOfAJobHeldOnTheDeviceOfTheSession()
        {
            // The device's SNMP agent with one job of the XES job table held (status 12, 8), on an address of its own.
            string address = "127.0." + new Random().Next(1, 250) + "." + new Random().Next(2, 250), mib = Path.GetTempFileName(), serial = Unique("SN"), user = User();
            const string jobs = "1.3.6.1.4.1.253.8.59.6.1.1.", names = "1.3.6.1.4.1.253.8.51.5.1.1.4.1.";
            // Each line written is an OID, a type and a value; the file's path is passed to the
            // agent started below.
            File.WriteAllLines(mib, new[] { jobs + "5.1.7 int 100", jobs + "6.1.7 int 200", jobs + "4.1.7 int 3", jobs + "9.1.7 int 12", jobs + "10.1.7 int 8",
                "1.3.6.1.4.1.253.8.59.16.1.1.7.1.7 int 0",
                names + "100.3 string report.pdf", names + "200.3 string " + user });
            site.Sql("insert into TR_Devices (DeviceID, DeviceName, Status, DeviceType, SerialNumber, IPAddress) values (@p0, 'XES', 0, 2, @p1, @p2)", Guid.NewGuid(), serial, address);
            Process agent = StartDevice("Snmp/Agent", "SnmpAgent", address + " " + mib);
            try
            {
                // The agent's first output line must announce it before any request is made.
                Assert.StartsWith("SNMP agent", agent.StandardOutput.ReadLine());
                using (var browser = new DeviceBrowser("Mozilla/5.0"))
                {
                    // Without a login the monitor returns nothing. After a login carrying the
                    // device's serial, it starts with a warning.
                    Assert.Equal("", site.Get("JobMonHandler.aspx", browser).Trim());
                    Submit(browser, "mLogin.aspx?serial=" + serial + "&login=1", "PIN", user.Substring(1, 8));
                    Assert.StartsWith("<response><font color=red>warning(", site.Get("JobMonHandler.aspx", browser));
                }
            }
            finally
            {
                // The agent and the MIB file are removed even when an assertion fails.
                Stop(agent);
                File.Delete(mib);
            }
        }
    }
}
