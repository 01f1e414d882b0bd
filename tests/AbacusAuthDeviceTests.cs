using System;
using System.Diagnostics;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using MirrorPlus.FrameWork.DataAccess;
using Xunit;

namespace Backend.Tests
{
    // The device jobs of the AbacusAuth site, on the site of AbacusAuthSiteTests' fixture, with the stand-ins that
    // scripts/start-abacusauth starts beside it and the device stand-ins a test starts.
    public partial class AbacusAuthSiteTests
    {
        string Run(string file) { return Path.Combine(site.Root, "out", "abacusauth", site.Port.ToString(), file); }

        // Starts a device stand-in (stubs/<folder>, program <name>.exe) as its own process; it is killed when the test ends.
        Process StartDevice(string folder, string name, string arguments)
        {
            string exe = Path.Combine(site.Root, "stubs", folder, "bin", "Debug", "net48", name + ".exe");
            return Process.Start(new ProcessStartInfo("mono", exe + " " + arguments) { UseShellExecute = false, RedirectStandardOutput = true });
        }

        /// <summary>
        /// Waiting after Kill lets the process exit fully before the test reuses its port or
        /// deletes its records file.
        /// </summary>
        static void Stop(Process device) { device.Kill(); device.WaitForExit(); }

        [Fact]
        public void ObrefenProximityCardOfAKnownUserIsAllowedAndAnUnknownCardSelfRegisters()
        {
            const string sa = "http://www.obrefen.com/webservices/office/smart_auth/1";
            string card = Unique("C"), user = User(card), newCard = Unique("C"), other = User(), records = Path.GetTempFileName();
            // The device calls from 127.0.0.1: its row names that address.
            site.Sql("delete from TR_Devices where IPAddress=@p0", "127.0.0.1");
            // The config turns on the three behaviours this test checks: proximity cards,
            // authentication by card ID, and card self-registration.
            site.Sql("insert into TR_Devices (DeviceID, DeviceName, Status, DeviceType, SerialNumber, IPAddress, ConfigData) values (@p0, 'Obrefen', 0, 2, @p1, @p2, @p3)",
                Guid.NewGuid(), Unique("SN"), "127.0.0.1", "<config mode=\"user\" enableproxcard=\"1\" authenticatebycardid=\"1\" allowcardselfregistration=\"1\"/>");
            int port = AbacusAuthSiteFixture.FreePort();
            Process device = StartDevice("ObrefenSmartAuthDevice", "ObrefenSmartAuthDevice", port + " https " + records);
            try
            {
                Assert.StartsWith("smart authentication device service", device.StandardOutput.ReadLine());
                string url = site.Url("ObrefenAuthService.asmx");
                // This registers the device's port and secure flag with the site, which the site
                // uses for its call-backs; it has to happen before the first swipe.
                site.Soap(url, "", "<request xmlns=\"http://www.obrefen.com/webservices/office/smart_auth_ext/1\"><bIsSecure>true</bIsSecure><iPortNum>" + port + "</iPortNum></request>");
                // A swipe: the card reader's payload, then the site's call-back that the device records.
                Func<string, XmlElement> swipe = id =>
                {
                    // The line count before the swipe lets the loop below notice when the
                    // call-back line is appended.
                    int before = File.ReadAllLines(records).Length;
                    string payload = "<cardDataPayload><schemaVersion><MajorVersion>1</MajorVersion><MinorVersion>0</MinorVersion><Revision>0</Revision></schemaVersion>"
                        + "<cardReaderType>Proximity</cardReaderType><cardData><proxCardData><dataSize>" + id.Length + "</dataSize><data> " + id + " </data></proxCardData></cardData></cardDataPayload>";
                    // The SOAP answer is only VoidResponse; the actual outcome reaches the device
                    // as a call-back, so the payload is escaped and sent as text inside
                    // AuthDetailXml.
                    Assert.Equal("VoidResponse", site.Soap(url, "", "<InitAuthenticationSessionRequest xmlns=\"" + sa + "\"><AuthDetailXml>"
                        + System.Security.SecurityElement.Escape(payload) + "</AuthDetailXml></InitAuthenticationSessionRequest>").LocalName);
                    // The loop polls at most 100 times, 100 ms apart, which is about 10 s. If no
                    // line arrives, the stale last line is parsed and the assertions fail instead
                    // of the test hanging.
                    for (int i = 0; i < 100 && File.ReadAllLines(records).Length == before; i++) System.Threading.Thread.Sleep(100);
                    var call = new XmlDocument();
                    call.LoadXml(File.ReadAllLines(records).Last());
                    return call.DocumentElement;
                };
                // Empty field and value ask the site for the next step; otherwise they report the
                // field just filled. The first child of the reply is the step: a field request or
                // AccessAllowed.
                Func<string, string, string, XmlElement> validate = (session, field, value) => (XmlElement)site.Soap(url, "", "<ValidateAndContinueRequest xmlns=\"" + sa + "\"><SessionID>"
                    + session + "</SessionID><LastFieldID>" + field + "</LastFieldID><LastFieldValue>" + value + "</LastFieldValue></ValidateAndContinueRequest>").FirstChild;

                // The login call-back's inner text is the session ID, which the later validate
                // calls carry.
                XmlElement login = swipe(card);
                Assert.Equal("InitiateLogin", login.GetAttribute("operation"));
                string session = login.InnerText;
                XmlElement allowed = validate(session, "", "");
                Assert.Equal("AccessAllowed", allowed.LocalName);
                Assert.Equal(user, allowed["NetworkUserName", sa].InnerText);

                // The next swipe ends the open session on the device, the one after starts a new login.
                XmlElement logout = swipe(newCard);
                // The device still has the first session open, so any card produces ForceLogout
                // for that session instead of a login.
                Assert.Equal("ForceLogout", logout.GetAttribute("operation"));
                Assert.Equal(session, logout.GetElementsByTagName("SessionID", sa)[0].InnerText);
                // For an unknown card the steps are UserName, then Password, then AccessAllowed
                // naming the user who typed their credentials.
                session = swipe(newCard).InnerText;
                Assert.Equal("UserName", validate(session, "", "")["FieldID", sa].InnerText);
                Assert.Equal("Password", validate(session, "UserName", other)["FieldID", sa].InnerText);
                Assert.Equal(other, validate(session, "Password", "pw-" + other)["NetworkUserName", sa].InnerText);
                // After that login the swiped card is stored against `other`: this is the
                // self-registration.
                Assert.Equal(newCard, SqlHelper.ExecuteDataset(site.ConnectionString, CommandType.Text, "select CardID from TR_Users where UserName=@p0",
                    new SqlParameter("@p0", other)).Tables[0].Rows[0][0]);

                // A device configured as not secure is called back over http.
                Stop(device);
                port = AbacusAuthSiteFixture.FreePort();
                device = StartDevice("ObrefenSmartAuthDevice", "ObrefenSmartAuthDevice", port + " http " + records);
                Assert.StartsWith("smart authentication device service", device.StandardOutput.ReadLine());
                site.Soap(url, "", "<request xmlns=\"http://www.obrefen.com/webservices/office/smart_auth_ext/1\"><bIsSecure>false</bIsSecure><iPortNum>" + port + "</iPortNum></request>");
                Assert.Equal("ForceLogout", swipe(card).GetAttribute("operation"));
            }
            finally
            {
                Stop(device);
                File.Delete(records);
            }
        }

        /// <summary>
        /// This string is both the XML namespace of the request body and the prefix of the
        /// SOAPAction.
        /// </summary>
        const string Torvalix = "urn:schemas-sc-jp:mfp:torvalix-1-1";

        // A call of the Sink service as the Sharp MFP makes it, its parameters written from the device's own types.
        XmlElement Sink(string operation, params object[] parameters)
        {
            var body = new StringBuilder("<" + operation + " xmlns=\"" + Torvalix + "\" generic=\"1\">");
            // Parameters come in pairs: an element name, then a value. Each value is serialized
            // with its own type under that root name. Each writer omits the XML declaration so the
            // fragments join into one body.
            for (int i = 0; i < parameters.Length; i += 2)
                using (XmlWriter writer = XmlWriter.Create(body, new XmlWriterSettings { OmitXmlDeclaration = true }))
                    new XmlSerializer(parameters[i + 1].GetType(), new XmlRootAttribute((string)parameters[i]) { Namespace = Torvalix }).Serialize(writer, parameters[i + 1]);
            // The SOAPAction is the namespace, a slash, and the operation name.
            return site.Soap(site.Url("Sink.asmx"), Torvalix + "/" + operation, body + "</" + operation + ">");
        }

        [Fact]
        public void SharpAuthorizeAnswersTheDeviceLimitsAJobEventUploadsItsActivityAndALogoutEndsTheSession()
        {
            string user = User(), serial = Unique("SN"), document = Unique("doc") + ".pdf";
            site.Sql("delete from TR_Devices where IPAddress=@p0", "127.0.0.1");
            site.Sql("insert into TR_Devices (DeviceID, DeviceName, Status, DeviceType, SerialNumber, IPAddress, ConfigData) values (@p0, 'Sharp', 0, 2, @p1, @p2, @p3)",
                Guid.NewGuid(), serial, "127.0.0.1", "<config mode=\"pin\"><field type=\"PROJECT\" enabled=\"1\"/></config>");
            // Serial number and address match the row inserted above, which is how the site finds
            // the device.
            var device = new MFPWebService.DEVICE_INFO_TYPE { serialnumber = serial, network_address = "127.0.0.1", uuid = serial };
            var job = new MFPWebService.MFP_JOB_ID_TYPE { Item = new MFPWebService.TORVALIX_JOB_ID_TYPE { jobtype = MFPWebService.E_MFP_JOB_TYPE.E_MFP_JOB_TYPE_PRINT, uid = "1" } };

            XmlElement limits = Sink("Authorize", "mfp-job-id", job, "user-info", new MFPWebService.CREDENTIALS_BASE_TYPE { accountid = "1" }, "device-info", device);
            // Nine limits groups are expected. COPY's FULL-COLOR limit must come back as the value
            // asserted below.
            Assert.Equal(9, limits.GetElementsByTagName("limits").Count);
            var copy = (XmlElement)limits.SelectSingleNode("//*[local-name()='limits'][@sys-name='COPY']");
            Assert.Equal("99999999", copy.SelectSingleNode(".//*[local-name()='limit'][@sys-name='FULL-COLOR']").InnerText);

            // The finished print job, 2 copies of 3 pages on 6 A4 sheets.
            Func<string, string, MFPWebService.PROPERTY_SET_TYPE> property = (name, value) => new MFPWebService.PROPERTY_SET_TYPE { sysname = name, Value = value };
            Func<string, MFPWebService.JOB_COUNT_TYPE[]> count = n => new[] { new MFPWebService.JOB_COUNT_TYPE { Value = n } };
            // 2 copies of 3 pages give the 6 sheets stated; the upload's copies and pages should
            // reflect the properties and counts given here.
            var printed = new MFPWebService.JOB_RESULTS_PRINT_TYPE
            {
                jobstatus = new MFPWebService.JOB_STATUS_TYPE { status = MFPWebService.E_JOB_STATUS_TYPE.FINISHED },
                properties = new[] { property("login-name", user), property("filename", document), property("computer-name", "PC7") },
                resources = new MFPWebService.RESOURCE_LIST_COPY_TYPE { paperout = new[] { new MFPWebService.RESOURCE_PAPER_TYPE
                    { copiescount = count("2"), pagecount = count("3"), sheetcount = "6", property = new[] { property("papersize", "A4"), property("color-mode", "MONOCHROME") } } } }
            };
            Sink("Event", "event-data", new MFPWebService.EVENT_DATA_TYPE { deviceinfo = device, details = new MFPWebService.DETAILS_ON_JOB_COMPLETED_TYPE { JobResults = printed } });
            var upload = new XmlDocument();
            // The unique document name picks out this job's upload; Single fails if there is no
            // matching line or more than one.
            upload.LoadXml(File.ReadAllLines(Run("activities.txt")).Single(line => line.Contains(document)));
            var activity = (XmlElement)upload.SelectSingleNode("/activities/activity/document");
            Assert.Equal(user, activity.GetAttribute("username"));
            Assert.Equal("2", activity.GetAttribute("copies"));
            Assert.Equal("3", activity.GetAttribute("pages"));

            // The user logged in at the panel with the PIN (on to the project screen), then the MFP's logout event.
            using (var panel = new DeviceBrowser())
            {
                site.Get("Main.aspx", panel);
                // The PIN is the eight characters after the first one of the user name. The panel
                // login is what makes GetUserInfo name the user.
                Submit(panel, "Pin.aspx", "keyboard_text", user.Substring(1, 8), "fldType", "0");
            }
            Func<XmlElement> userInfo = () => Sink("GetUserInfo", "arg", new MFPWebService.GETUSERINFO_ARG_TYPE { deviceinfo = device });
            Assert.Contains(user, userInfo().InnerXml);
            Sink("Event", "event-data", new MFPWebService.EVENT_DATA_TYPE { deviceinfo = device, details = new MFPWebService.DETAILS_ON_USER_LOGOUT_TYPE() });
            // After the logout event, GetUserInfo no longer names the user, so the session is
            // gone.
            Assert.DoesNotContain(user, userInfo().InnerXml);
        }

        [Fact]
        public void EipSwipeSetsTheDevicesConvenienceAuthenticationOverSnmp()
        {
            // The device's agent on port 161 of an address of its own, its MIB in a file: the model, the hrDeviceTable
            // (processor at index 7) and the convenience authentication settings of masterConfig.xml for that index.
            string address = "127.0." + new Random().Next(1, 250) + "." + new Random().Next(2, 250), mib = Path.GetTempFileName();
            const string auth = "1.3.6.1.4.1.253.8.90.1.1.";
            // Each line is an OID, a type and a value. Setting 1 starts as int 2 and settings 2–5
            // start empty, so any value found afterwards was written by the site.
            File.WriteAllLines(mib, new[] { "1.3.6.1.2.1.1.2.0 oid 1.3.6.1.4.1.253.8.62.1", "1.3.6.1.2.1.25.3.2.1.1.7 int 7",
                "1.3.6.1.2.1.25.3.2.1.2.7 oid 1.3.6.1.2.1.25.3.1.3", "1.3.6.1.2.1.25.3.2.1.3.7 string Controller",
                auth + "1.7 int 2", auth + "2.7 string", auth + "3.7 string", auth + "4.7 string", auth + "5.7 string" });
            Process agent = StartDevice("Snmp/Agent", "SnmpAgent", address + " " + mib);
            try
            {
                Assert.StartsWith("SNMP agent", agent.StandardOutput.ReadLine());
                var reply = new XmlDocument();
                // The swipe request points the site at the agent's address and passes the site's
                // own port for the device to call back on.
                reply.LoadXml(site.Post("AJAXHandler.aspx?tp=eip", "type=swipe&pip=" + address + "&user=admin&password=x&serverport=" + site.Port));
                Assert.Equal("Success", reply.DocumentElement.GetAttribute("status"));

                // The agent writes SETs back into the MIB file, so rereading it shows what the
                // site set.
                string[] set = File.ReadAllLines(mib);
                Assert.Contains(auth + "1.7 int 1", set);
                // Exactly one line must hold setting 2 as a string ending in a dot and the site's
                // port.
                Assert.Single(set, line => line.StartsWith(auth + "2.7 string ") && line.EndsWith("." + site.Port));
                Assert.Contains(auth + "3.7 string /AbacusAuth/ObrefenAuthService.asmx", set);
                Assert.Contains(auth + "4.7 string Abacus Login", set);
                Assert.Contains(auth + "5.7 string Please swipe your card.", set);
            }
            finally
            {
                Stop(agent);
                File.Delete(mib);
            }
        }

        [Fact]
        public void FujiInstallSetsTheAuthenticationAgentAndRestartReachesTheDevice()
        {
            int port = AbacusAuthSiteFixture.FreePort();
            Process device = StartDevice("FujiDevice", "FujiDevice", port + " admin secret");
            try
            {
                Assert.StartsWith("Fuji device", device.StandardOutput.ReadLine());
                Func<string, XmlElement> fuji = request =>
                {
                    var reply = new XmlDocument();
                    // Device address, port, credentials and server port are fixed; each call adds
                    // its request type and options after them.
                    reply.LoadXml(site.Post("AJAXHandler.aspx?tp=fuji", "pip=127.0.0.1&deviceport=" + port + "&user=admin&password=secret&serverport=" + site.Port + "&" + request));
                    return reply.DocumentElement;
                };
                XmlElement installed = fuji("type=install&apptype=ct&cardmode=1");
                Assert.Equal("Success", installed.GetAttribute("status"));
                // After install, the device reports that it needs a reboot, and the site passes
                // that status back in its reply.
                Assert.Contains("Device status: needReboot", installed.InnerXml);

                XmlElement restarted = fuji("type=restart");
                Assert.Equal("Success", restarted.GetAttribute("status"));
                Assert.Equal("Restart Device request submitted", ((XmlElement)restarted.SelectSingleNode("uidata")).GetAttribute("value"));
                using (var web = new System.Net.WebClient { Credentials = new System.Net.NetworkCredential("admin", "secret") })
                {
                    var state = new XmlDocument();
                    // Reading the device's management page directly confirms that the restart
                    // request arrived and that install set the authentication service path.
                    state.LoadXml(web.DownloadString("http://127.0.0.1:" + port + "/ssm/Management/"));
                    Assert.Equal("System restart in 30 s", state.SelectSingleNode("/device/Operation").InnerText);
                    Assert.Contains("/AbacusAuth/XFUserInformationService.asmx", state.OuterXml);
                }
                // A second password parameter is appended; the test expects Failed, so it relies
                // on the site using the later value.
                Assert.Equal("Failed", fuji("type=restart&password=wrong").GetAttribute("status"));
            }
            finally { Stop(device); }
        }

        [Fact]
        public void ScansToEmailAreStoredAndHandedToTheEmailProcessor()
        {
            // Unique names let each stored file and mail line be matched to its own post.
            string[] names = { Unique("scan") + ".pdf", Unique("scan") + ".pdf" };
            foreach (string name in names)
                Assert.Equal("STE ACK", site.Post("AJAXHandler.aspx?tp=scantoemail&file=" + name + "&emailto=to-" + name + "@example.com&emailfrom=me@example.com", "%PDF " + name));

            foreach (string name in names)
            {
                Assert.Equal("%PDF " + name, File.ReadAllText(Path.Combine("/tmp/AbacusAuth/scantoemail", name)));
                var mail = new XmlDocument();
                // mails.txt holds one mail request per line, and Single requires exactly one line
                // naming this file.
                mail.LoadXml(File.ReadAllLines(Run("mails.txt")).Single(line => line.Contains(name)));
                Assert.Equal("me@example.com", mail.SelectSingleNode("/mail_request/from/address/@id").Value);
                Assert.Equal("to-" + name + "@example.com", mail.SelectSingleNode("/mail_request/to/address/@id").Value);
                var attachment = (XmlElement)mail.SelectSingleNode("/mail_request/attchments/attachment");
                Assert.Equal(name, attachment.GetAttribute("name"));
                // The attachment data is Base64 of the stored bytes; decoded, it must equal the
                // body that was posted.
                Assert.Equal("%PDF " + name, Encoding.UTF8.GetString(Convert.FromBase64String(attachment.GetAttribute("data"))));
            }
        }
    }
}
