/*
 * Runs the MFP agent service end to end against a SQL Server database. The constructor writes the
 * database and port settings the service reads, starts a device process serving two addresses, and
 * starts the service, which Dispose stops. Helpers insert devices, users and stored jobs directly
 * with SqlHelper. Panel drives a scripted user session at a device's panel and returns its
 * transcript as text. Tests assert on that transcript, on TR_JobStore's printed column and on the
 * XML job requests a TrackingAgentServer received.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using AbacusMFPAgent;
using AbacusMFPCommonLib;
using MirrorPlus.FrameWork.DataAccess;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Konica MFP agent (008) as its service starts it, with the pull-print panel of an MFP of the
    /// DRADEVIO MFP stand-in process calling it on the port the Konica installer saved, the Abacus
    /// database on the SQL Server stand-in and the print client's tracking agent stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class MfpAgentTests : IDisposable
    {
        readonly string cs;
        /// <summary>
        /// Two distinct device addresses: the device process is given a password option for ip and
        /// relay=on for relayIp, and only relayIp's sessions accept device-login in these tests.
        /// </summary>
        readonly string ip = DradevioMfpStandIn.Address(), relayIp = DradevioMfpStandIn.Address();
        /// <summary>
        /// The agent's listening port, reserved per test instance and saved below in the module
        /// settings the service reads when it starts.
        /// </summary>
        readonly int port = FreePort();
        readonly DradevioMfpStandIn mfp;
        readonly AbacusMFPAgentService service = new AbacusMFPAgentService();

        public MfpAgentTests(SqlServerFixture server)
        {
            cs = server.ConnectionString("Abacus");
            SettingsWriter db = new SettingsWriter(eModuleType.Registry);
            // The server port comes from SQLSERVER_PORT and defaults to 1433, written as
            // host,port.
            db.WriteStringValue("DBServer", "127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433"));
            db.WriteStringValue("DBName", "Abacus");
            db.WriteStringValue("DBUID", "sa");
            db.WriteStringValue("DBPassword", "stand-in");
            SettingsWriter konica = new SettingsWriter(eModuleType.Konica);
            // These settings must be in place before StartApplication, since the service answers
            // on the saved port; SSL is switched off for the panel connection.
            konica.WriteDWORDValue("konicaappport", port);
            konica.WriteDWORDValue("usesslforkonica", 0);
            mfp = new DradevioMfpStandIn(ip + " password=12345678", relayIp + " relay=on");
            // Started last, after the settings and the device process exist.
            service.StartApplication();
        }

        public void Dispose()
        {
            // Runs after every test, including the one that already stopped the service itself, so
            // Stop is called twice there.
            service.Stop();
            mfp.Dispose();
        }

        // A user's steps at the pull-print panel of the device at the address; what the panel showed.
        string Panel(string address, params string[] steps)
        {
            // The panel is always driven in pull mode against the agent on loopback at this
            // instance's port; each step is one user action.
            return DradevioMfpStandIn.Panel(address, "pull", "127.0.0.1:" + port, steps);
        }

        /// <summary>
        /// Ten hex characters of a GUID keep names, PINs and serials unique across tests sharing
        /// the database.
        /// </summary>
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 10); }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        void AddDevice(string mode, string ip)
        {
            // Removes any earlier rows for the address first, so a test that adds ip or relayIp
            // again replaces the device rather than duplicating it.
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text, "delete from TR_Devices where IPAddress=@ip; delete from TR_MasterDeviceList where IpAddress=@ip", new SqlParameter("@ip", ip));
            // Inserts the device and a master-list row sharing one random serial;
            // FollowmeDriverName is what the tracking agent later receives as device_name, and the
            // mode in ConfigData picks the login controls (user_pwd gives UserId and Password, pin
            // gives Pin).
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                "insert into TR_Devices (DeviceID, DeviceName, Status, DeviceType, SerialNumber, IPAddress, ConfigData) values (@id, 'Konica 1', 0, 2, @serial, @ip, @config);" +
                "insert into TR_MasterDeviceList (Name, SerialNumber, IpAddress, FollowmeDriverName) values ('Konica 1', @serial, @ip, 'FollowMePCL')",
                new SqlParameter("@id", Guid.NewGuid()), new SqlParameter("@ip", ip), new SqlParameter("@serial", Unique("SN")),
                new SqlParameter("@config", "<config mode=\"" + mode + "\"/>"));
        }

        void AddUser(string user, string password, string pin, int printReleaseControl)
        {
            // A printReleaseControl of 0 leaves release allowed, while the PrintRelease permission
            // value gets release refused, as the denied-release test shows.
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                "insert into TR_Users (UserID, UserName, Password, PIN, FName, LName, Status, printreleasecontrol, deviceopcontrol) " +
                "values (@id, @user, @password, @pin, 'Ann', 'Lee', 0, @prc, 0)",
                new SqlParameter("@id", Guid.NewGuid().ToString()), new SqlParameter("@user", user), new SqlParameter("@password", password),
                new SqlParameter("@pin", pin), new SqlParameter("@prc", printReleaseControl));
        }

        Guid StoreJob(string user, string document, int trackingPort)
        {
            Guid storeid = Guid.NewGuid();
            // Stores a 3-page, 1-copy job with the given tracking port, so its release or delete
            // is sent to the agent on that port; width 2159.0 and length 2794.0 show on the panel
            // as Size 8.5x11.
            SqlHelper.ExecuteNonQuery(cs, CommandType.StoredProcedure, "usp_JobStore_i",
                new SqlParameter("@username", user), new SqlParameter("@docname", document), new SqlParameter("@copies", 1),
                new SqlParameter("@pages", 3), new SqlParameter("@colorpages", (object)0), new SqlParameter("@duplex", (object)0),
                new SqlParameter("@collate", (object)0), new SqlParameter("@width", 2159.0), new SqlParameter("@length", 2794.0),
                new SqlParameter("@submitdate", DateTime.Now), new SqlParameter("@machinename", "PC1"),
                new SqlParameter("@application", "Word"), new SqlParameter("@jobidentifier", "7"),
                new SqlParameter("@printerdriver", "PCL6"), new SqlParameter("@filepath", "/spool/" + storeid + ".prn"),
                new SqlParameter("@filesize", 2048L), new SqlParameter("@language", (object)0), new SqlParameter("@entrytype", (object)0),
                new SqlParameter("@createdate", DateTime.Now), new SqlParameter("@trackmodule", "127.0.0.1"),
                new SqlParameter("@status", (object)0), new SqlParameter("@processed", (object)0),
                new SqlParameter("@clienttrackingport", trackingPort), new SqlParameter("@storeid", storeid));
            return storeid;
        }

        object Printed(Guid storeid)
        {
            DataSet ds = SqlHelper.ExecuteDataset(cs, CommandType.Text, "select printed from TR_JobStore where storeid=@id", new SqlParameter("@id", storeid));
            // Returns null when no row has the storeid, otherwise the raw printed column for
            // Convert.ToInt32.
            return ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0]["printed"];
        }

        [Fact]
        public void UserLogsInListsReleasesTwoJobsToTheTrackingAgentAndDeletesOne()
        {
            string user = Unique("ann");
            AddDevice("user_pwd", ip);
            AddUser(user, "secret", Unique("p"), 0);
            int agentPort = FreePort();
            // A tracking agent on its own free port; every job stored below names this port, so
            // releases and deletes reach it and are kept in Requests.
            TrackingAgent.TrackingAgentServer agent = new TrackingAgent.TrackingAgentServer(agentPort, null);
            agent.Start();
            try
            {
                Guid report = StoreJob(user, "report.pdf", agentPort), letter = StoreJob(user, "letter.doc", agentPort), draft = StoreJob(user, "draft.pdf", agentPort);
                // Another user's job, which must stay out of this user's list of 3.
                StoreJob(Unique("other"), "other.pdf", agentPort);
                // Between this panel's list and its release, a user of another device lists their jobs and ends the session.
                string other = Unique("dee"), pause = Path.Combine(Path.GetTempPath(), Unique("pause"));
                AddDevice("user_pwd", relayIp);
                AddUser(other, "secret", Unique("p"), 0);
                StoreJob(other, "memo.pdf", agentPort);
                // The panel runs on a worker task because its pause step holds the script until
                // the pause file is deleted; the wrong password first exercises the refusal path.
                var panel = System.Threading.Tasks.Task.Run(() => Panel(ip, "open", "login UserId=" + user + " Password=wrong", "login UserId=" + user + " Password=secret", "list page=1",
                    "show report.pdf", "pause " + pause, "release report.pdf letter.doc copies=2 duplex=DuplexLeftBinding", "delete draft.pdf", "close"));
                // Waits up to 60 s (600 x 100 ms) for the panel to create the pause file, the
                // point after it listed and showed jobs but before it released any.
                for (int i = 0; i < 600 && !File.Exists(pause); i++) System.Threading.Thread.Sleep(100);
                // The other device's session lists only its own user's single job while the first
                // session is held mid-way.
                Assert.Contains("list: 1 documents", Panel(relayIp, "device-login " + other + " 8", "open", "list", "close"));
                // Deleting the file lets the held panel go on to release, delete and close.
                File.Delete(pause);
                // Result blocks until the whole script has finished.
                string shown = panel.Result;
                Assert.Contains("login: controls UserId, Password\nlogin: refused: Invalid user name or password\n", shown);
                Assert.Contains("login: logged in as " + user + ", screen PrintObjectScreen _jobslist_", shown);
                Assert.Contains("list: 3 documents\n", shown);
                Assert.Contains("\n  Name : report.pdf\n", shown);
                Assert.Contains("\n  Size : 8.5x11\n", shown);
                Assert.Contains("release report.pdf letter.doc: Print Request Submitted.\n", shown);
                Assert.Contains("delete draft.pdf: deleted\n", shown);

                // Both released jobs are marked printed in the store.
                Assert.Equal(1, Convert.ToInt32(Printed(report)));
                Assert.Equal(1, Convert.ToInt32(Printed(letter)));
                XmlElement[] jobs = agent.Requests.Select(r => (XmlElement)r.SelectSingleNode("/jobcontrolrequest/job")).ToArray();
                // Only report and letter were sent with operation print; both sides are sorted, so
                // the order of arrival does not matter.
                Assert.Equal(new[] { report.ToString(), letter.ToString() }.OrderBy(id => id), jobs.Where(j => j.GetAttribute("operation") == "print").Select(j => j.GetAttribute("storageid")).OrderBy(id => id));
                XmlElement job = jobs.First(j => j.GetAttribute("storageid") == report.ToString());
                Assert.Equal(ip, job.GetAttribute("source_ip"));
                Assert.Equal("FollowMePCL", job.GetAttribute("device_name"));
                // The release step's copies=2 and duplex=DuplexLeftBinding reach the agent as
                // copies 2 and duplex yes.
                Assert.Equal("2", ((XmlElement)job.SelectSingleNode("attributes/item[@name='copies']")).GetAttribute("value"));
                Assert.Equal("yes", ((XmlElement)job.SelectSingleNode("attributes/item[@name='duplex']")).GetAttribute("value"));
                // The deleted draft reaches the agent as exactly one cancel request.
                Assert.Equal(draft.ToString(), jobs.Single(j => j.GetAttribute("operation") == "cancel").GetAttribute("storageid"));
            }
            finally
            {
                // Stops the agent even when an assertion failed.
                agent.Stop();
            }
        }

        [Fact]
        public void AgentAnswersThePanelOnTheSavedPortUntilTheServiceStops()
        {
            AddDevice("pin", ip);
            Assert.StartsWith("open: screen ApplicationAuthenticationScreen", Panel(ip, "open", "close"));

            service.Stop();
            // Once the service has stopped, nothing answers on the saved port and the panel
            // reports that.
            Assert.StartsWith("open: error: No pull-print application answers on 127.0.0.1:" + port, Panel(ip, "open"));
        }

        [Fact]
        public void UserTheDeviceAuthenticatedGoesStraightToTheirJobs()
        {
            string user = Unique("dee");
            AddDevice("user_pwd", relayIp);
            AddUser(user, "secret", Unique("p"), 0);
            // Port 9 is only stored; nothing is released in this test.
            StoreJob(user, "report.pdf", 9);

            // An unknown user is refused before the real user is accepted; after acceptance, open
            // goes straight to the job list without a login screen.
            string shown = Panel(relayIp, "device-login " + Unique("nobody") + " 8", "device-login " + user + " 8", "open", "list", "close");
            Assert.Contains("device-login: refused", shown);
            Assert.Contains("device-login: accepted " + user + "\nopen: screen PrintObjectScreen _jobslist_", shown);
            Assert.Contains("list: 1 documents\n  report.pdf: ", shown);
        }

        [Fact]
        public void UserDeniedPrintReleaseGetsNoPrintSettingsAndNoJobStarts()
        {
            string user = Unique("cy"), pin = Unique("p");
            AddDevice("pin", ip);
            AddUser(user, "secret", pin, (int)AbacusSessionManager.ePrintReleasePermission.PrintRelease);
            // A fresh free port with no listener; the job must never be sent, since release is
            // refused.
            Guid job = StoreJob(user, "report.pdf", FreePort());

            string shown = Panel(ip, "login Pin=" + pin, "release report.pdf", "close");
            Assert.Contains("login: controls Pin\nlogin: logged in as " + user, shown);
            Assert.Contains("release: print settings not offered\nrelease report.pdf: refused: Printing is not allowed.", shown);
            Assert.Equal(0, Convert.ToInt32(Printed(job)));

            // A login at a panel whose last session never ended takes the new user's rights.
            string next = Unique("dan"), nextPin = Unique("p");
            AddUser(next, "secret", nextPin, 0);
            StoreJob(next, "memo.pdf", FreePort());
            // This session is left without close, so the next Panel call logs in while it is still
            // open.
            Panel(ip, "login Pin=" + pin);
            Assert.Contains("release: print settings offered", Panel(ip, "login Pin=" + nextPin, "release memo.pdf", "close"));
        }

        [Fact]
        public void BrowserSessionTakesOnlyAUserTheDeviceAuthenticated()
        {
            // Uses the browser app instead of pull; ip's session refuses device-login while
            // relayIp's accepts it.
            Assert.StartsWith("device-login: refused", DradevioMfpStandIn.Panel(ip, "browser", "127.0.0.1:" + port, "device-login ann 7"));
            Assert.StartsWith("device-login: accepted ann\n", DradevioMfpStandIn.Panel(relayIp, "browser", "127.0.0.1:" + port, "device-login ann 7", "close"));
        }
    }
}
