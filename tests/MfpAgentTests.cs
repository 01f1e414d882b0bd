using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using AbacusMFPAgent;
using AbacusMFPCommonLib;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings;
using MirrorPlus.FrameWork.DataAccess;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Konica MFP agent (008) as its service starts it, with a simulated pull-print panel of an
    /// in-memory MFP (the DRADEVIO SDK stand-ins) calling it on the port the Konica installer saved,
    /// the Abacus database on the SQL Server stand-in and the print client's tracking agent stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class MfpAgentTests : IDisposable
    {
        readonly string cs;
        readonly string ip = "127.0.18." + new Random().Next(1, 250);
        readonly int port = FreePort();
        readonly MfpDevice device;
        readonly AbacusMFPAgentService service = new AbacusMFPAgentService();

        public MfpAgentTests(SqlServerFixture server)
        {
            cs = server.ConnectionString("Abacus");
            SettingsWriter db = new SettingsWriter(eModuleType.Registry);
            db.WriteStringValue("DBServer", "127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433"));
            db.WriteStringValue("DBName", "Abacus");
            db.WriteStringValue("DBUID", "sa");
            db.WriteStringValue("DBPassword", "stand-in");
            SettingsWriter konica = new SettingsWriter(eModuleType.Konica);
            konica.WriteDWORDValue("konicaappport", port);
            konica.WriteDWORDValue("usesslforkonica", 0);
            device = MfpDevice.Add(ip, "12345678");
            service.StartApplication();
        }

        public void Dispose()
        {
            service.Stop();
            MfpDevice.Remove(ip);
        }

        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 10); }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        void AddDevice(string mode)
        {
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text, "delete from TR_Devices where IPAddress=@ip; delete from TR_MasterDeviceList where IpAddress=@ip", new SqlParameter("@ip", ip));
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                "insert into TR_Devices (DeviceID, DeviceName, Status, DeviceType, SerialNumber, IPAddress, ConfigData) values (@id, 'Konica 1', 0, 2, @serial, @ip, @config);" +
                "insert into TR_MasterDeviceList (Name, SerialNumber, IpAddress, FollowmeDriverName) values ('Konica 1', @serial, @ip, 'FollowMePCL')",
                new SqlParameter("@id", Guid.NewGuid()), new SqlParameter("@ip", ip), new SqlParameter("@serial", Unique("SN")),
                new SqlParameter("@config", "<config mode=\"" + mode + "\"/>"));
        }

        void AddUser(string user, string password, string pin, int printReleaseControl)
        {
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                "insert into TR_Users (UserID, UserName, Password, PIN, FName, LName, Status, printreleasecontrol, deviceopcontrol) " +
                "values (@id, @user, @password, @pin, 'Ann', 'Lee', 0, @prc, 0)",
                new SqlParameter("@id", Guid.NewGuid().ToString()), new SqlParameter("@user", user), new SqlParameter("@password", password),
                new SqlParameter("@pin", pin), new SqlParameter("@prc", printReleaseControl));
        }

        Guid StoreJob(string user, string document, int trackingPort)
        {
            Guid storeid = Guid.NewGuid();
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
            return ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0]["printed"];
        }

        [Fact]
        public void AgentAnswersThePanelOnTheSavedPortUntilTheServiceStops()
        {
            AddDevice("pin");
            PullPanel panel = new PullPanel(ip, port, false);
            Assert.IsType<ApplicationAuthenticationScreen>(panel.Begin().PanelScreen);
            panel.End();

            service.Stop();
            Assert.Throws<InvalidOperationException>(() => new PullPanel(ip, port, false).Begin());
        }

        [Fact]
        public void UserLogsInWithPasswordAndSeesTheirHeldJobs()
        {
            string user = Unique("ann");
            AddDevice("user_pwd");
            AddUser(user, "secret", Unique("p"), 0);
            StoreJob(user, "report.pdf", 9);
            StoreJob(user, "letter.doc", 9);
            StoreJob(Unique("other"), "other.pdf", 9);

            PullPanel panel = new PullPanel(ip, port, false);
            panel.Begin();
            Assert.Equal(new[] { "UserId", "Password" }, panel.AuthenticationItems().Select(c => c.ID));
            var refused = panel.Login(new Dictionary<string, string> { { "UserId", user }, { "Password", "wrong" } });
            Assert.False(refused.Result);
            Assert.Equal("Invalid user name or password", refused.ErrorMessage);

            Assert.True(panel.Login(new Dictionary<string, string> { { "UserId", user }, { "Password", "secret" } }).Result);
            Assert.Equal(user, panel.UserName);
            Assert.Equal("_jobslist_", Assert.IsType<PrintObjectScreen>(panel.Screen).ID);
            List<PrintObject> documents = panel.Documents(1);
            Assert.Equal(new[] { "letter.doc", "report.pdf" }, documents.Select(d => d.Name).OrderBy(n => n));
            string info = panel.Information(documents.Single(d => d.Name == "report.pdf"));
            Assert.Contains("Name : report.pdf\n", info);
            Assert.Contains("Size : 8.5x11\n", info);
            panel.End();
        }

        [Fact]
        public void UserTheDeviceAuthenticatedGoesStraightToTheirJobs()
        {
            string user = Unique("dee");
            AddDevice("user_pwd");
            AddUser(user, "secret", Unique("p"), 0);
            StoreJob(user, "report.pdf", 9);
            device.RelayAuthentication = true;

            PullPanel panel = new PullPanel(ip, port, false);
            Assert.False(panel.LoginExternal("8", Unique("nobody")).Result);
            Assert.True(panel.LoginExternal("8", user).Result);
            Assert.Equal("_jobslist_", Assert.IsType<PrintObjectScreen>(panel.Begin().PanelScreen).ID);
            Assert.Equal("report.pdf", panel.Documents(10).Single().Name);
            panel.End();
        }

        [Fact]
        public void ReleasedJobReachesTheTrackingAgentWithTheChosenSettingsAndDeletedJobIsCancelled()
        {
            string user = Unique("bob"), pin = Unique("p");
            AddDevice("pin");
            AddUser(user, "secret", pin, 0);
            int agentPort = FreePort();
            TrackingAgent.TrackingAgentServer agent = new TrackingAgent.TrackingAgentServer(agentPort, null);
            agent.Start();
            try
            {
                Guid release = StoreJob(user, "report.pdf", agentPort), delete = StoreJob(user, "draft.pdf", agentPort);
                PullPanel panel = new PullPanel(ip, port, false);
                panel.Begin();
                Assert.Equal("Pin", panel.AuthenticationItems().Single().ID);
                Assert.True(panel.Login(new Dictionary<string, string> { { "Pin", pin } }).Result);
                List<PrintObject> documents = panel.Documents(10);

                Assert.True(panel.PrintSettings().PrintSetting.Enabled);
                SelectedPrintSetting chosen = new SelectedPrintSetting { Copies = 2 };
                chosen.Duplex.Value = PrintDuplexType.DuplexLeftBinding;
                var started = panel.Start(documents.Where(d => d.Name == "report.pdf"), chosen);
                Assert.True(started.Result);
                Assert.Equal("Print Request Submitted.", started.JobStartMessage);
                Assert.Equal(1, Convert.ToInt32(Printed(release)));
                XmlElement job = (XmlElement)agent.Requests.Single().SelectSingleNode("/jobcontrolrequest/job");
                Assert.Equal(release.ToString(), job.GetAttribute("storageid"));
                Assert.Equal("print", job.GetAttribute("operation"));
                Assert.Equal(ip, job.GetAttribute("source_ip"));
                Assert.Equal("FollowMePCL", job.GetAttribute("device_name"));
                Assert.Equal("2", ((XmlElement)job.SelectSingleNode("attributes/item[@name='copies']")).GetAttribute("value"));
                Assert.Equal("yes", ((XmlElement)job.SelectSingleNode("attributes/item[@name='duplex']")).GetAttribute("value"));

                Assert.True(panel.Delete(documents.Where(d => d.Name == "draft.pdf")).Result);
                Assert.Equal("cancel", ((XmlElement)agent.Requests[1].SelectSingleNode("/jobcontrolrequest/job")).GetAttribute("operation"));
                panel.End();
            }
            finally
            {
                agent.Stop();
            }
        }

        [Fact]
        public void UserDeniedPrintReleaseGetsNoPrintSettingsAndNoJobStarts()
        {
            string user = Unique("cy"), pin = Unique("p");
            AddDevice("pin");
            AddUser(user, "secret", pin, (int)AbacusSessionManager.ePrintReleasePermission.PrintRelease);
            Guid job = StoreJob(user, "report.pdf", FreePort());
            PullPanel panel = new PullPanel(ip, port, false);
            panel.Begin();
            panel.AuthenticationItems();
            Assert.True(panel.Login(new Dictionary<string, string> { { "Pin", pin } }).Result);

            Assert.False(panel.PrintSettings().PrintSetting.Enabled);
            Assert.False(panel.Start(panel.Documents(10), new SelectedPrintSetting()).Result);
            Assert.Equal(0, Convert.ToInt32(Printed(job)));
            panel.End();
        }

        [Fact]
        public void BrowserSessionTakesOnlyAUserTheDeviceAuthenticated()
        {
            PullPanel browser = new PullPanel(ip, port, true);
            Assert.False(browser.LoginExternal("7", "ann").Result);

            device.RelayAuthentication = true;
            var accepted = browser.LoginExternal("7", "ann");
            Assert.True(accepted.Result);
            Assert.Equal("ann", accepted.UserName);
            browser.End();
        }
    }
}
