/*
 * Integration tests that run the Abacus login, device, job-release and activity-upload code
 * against a live SQL Server database, with in-process tracking-agent and sum servers standing in
 * for the network peers. The constructor runs before every test, because xUnit builds a fresh
 * class instance per test. It points the registry settings of the main and satellite modules at
 * the database and makes sure the satellite tables exist. Tests seed rows through SqlHelper, call
 * the library, then check the rows again and the XML the listening servers captured. Satellite
 * behaviour needs its own AppDomain, whose configuration says ServerMode=satellite;
 * SatelliteServer carries the calls across that boundary.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using Abacus.DataAccess;
using Abacus.FollowmeJobProcessor;
using Abacus.Satellite.DataAccess;
using AbacusMFPCommonLib;
using AbacusSessionManager;
using MirrorPlus.FrameWork.DataAccess;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Abacus data access (002, 006), the follow-me job processor (070) and the Abacus libraries
    /// (AbacusMFPCommonLib, AbacusSessionManager) against the SQL Server stand-in. The registry
    /// settings point the main server's database (Abacus) and a satellite's (AbacusSatellite, made
    /// here) at the stand-in on this machine.
    /// </summary>
    [Collection("SqlServer")]
    public class AbacusTests
    {
        /// <summary>
        /// Connection string to the Abacus database on the fixture's server, used by every direct
        /// SQL step the tests make.
        /// </summary>
        readonly string cs;

        /// <summary>
        /// The "SqlServer" collection shares one fixture, and xUnit runs the tests of a collection
        /// one after another, so these registry writes never race.
        /// </summary>
        public AbacusTests(SqlServerFixture server)
        {
            cs = server.ConnectionString("Abacus");
            // The port comes from the environment so the database can sit on a mapped port;
            // without it the default SQL Server port 1433 is used.
            string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";
            foreach (eModuleType module in new[] { eModuleType.Registry, eModuleType.Satellite })
            {
                SettingsWriter writer = new SettingsWriter(module);
                writer.WriteStringValue("DBServer", "127.0.0.1," + port);
                // Only the satellite module gets the separate AbacusSatellite name, so main-server
                // and satellite code read different tables.
                writer.WriteStringValue("DBName", module == eModuleType.Satellite ? "AbacusSatellite" : "Abacus");
                writer.WriteStringValue("DBUID", "sa");
                writer.WriteStringValue("DBPassword", "stand-in");
            }
            // The statement copies the shape of the abacus user, device and job-store tables into
            // the abacussatellite schema, and only creates them when they are missing, so running
            // it again before every test is harmless.
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                "create schema if not exists abacussatellite;" +
                "create table if not exists abacussatellite.tr_users (like abacus.tr_users including all);" +
                "create table if not exists abacussatellite.tr_devices (like abacus.tr_devices including all);" +
                "create table if not exists abacussatellite.tr_jobstore (like abacus.tr_jobstore including all)");
        }

        /// <summary>
        /// Appends the first 10 hex digits of a dashless Guid, so "ann" becomes a 13-character
        /// name; the suffix keeps rows from earlier runs or other tests from matching.
        /// </summary>
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 10); }

        /// <summary>
        /// Returns a port that was free a moment ago. Tests use it either for a server they start
        /// at once or as an address where nothing listens.
        /// </summary>
        static int FreePort()
        {
            // Port 0 lets the operating system choose any free port; the port is read back from
            // the bound endpoint before the listener is stopped.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Inserts an active user (Status 0) in department "Sales" with a new Guid as UserID. Only
        /// the print release permission varies per test; device control stays 0.
        /// </summary>
        void AddUser(string user, string password, string pin, string card, int printReleaseControl)
        {
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                "insert into TR_Users (UserID, UserName, Password, PIN, CardID, FName, LName, EMail, Department, Status, printreleasecontrol, deviceopcontrol) " +
                "values (@id, @user, @password, @pin, @card, 'Ann', 'Lee', 'ann@example.com', 'Sales', 0, @prc, 0)",
                new SqlParameter("@id", Guid.NewGuid().ToString()), new SqlParameter("@user", user), new SqlParameter("@password", password),
                new SqlParameter("@pin", pin), new SqlParameter("@card", card), new SqlParameter("@prc", printReleaseControl));
        }

        [Fact]
        public void UserLogsInByPasswordPinAndCardAndWrongPasswordIsRefused()
        {
            // Unique PIN and card values mean that looking up by PIN or card can only match this
            // user.
            string user = Unique("ann"), pin = Unique("p"), card = Unique("c");
            // The user gets the Delete print-release value, which the next assertions read back
            // through the permissions object.
            AddUser(user, "secret", pin, card, (int)ePrintReleasePermission.Delete);
            AbacusDataAccessManager dam = AbacusDataAccessManager.Instance;
            string error;

            // "user_password" logs in by name and password and ignores the PIN argument; on
            // success the department comes back from the stored row.
            LoggedonUser byPassword = dam.ProcessUserLogin("user_password", user, "secret", "", out error);
            Assert.Equal(user, byPassword.ID);
            Assert.Equal("Sales", byPassword.Department);
            // The test expects the CanDelete check to report denied under the stored Delete value,
            // while Copies stays allowed.
            Assert.True(byPassword.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.CanDelete));
            Assert.False(byPassword.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.Copies));

            // A "pin" login ignores name and password, and the PIN alone finds the user.
            Assert.Equal(user, dam.ProcessUserLogin("pin", "", "", pin, out error).ID);
            Assert.Equal(user, dam.GetUserInfoByCardID(card).ID);
            Assert.Equal(user, dam.GetUserInfoByPIN(pin).ID);

            // A wrong password returns null and fills the out error with the fixed message checked
            // below.
            Assert.Null(dam.ProcessUserLogin("user_password", user, "wrong", "", out error));
            Assert.Equal("Invalid user name or password", error);
            // An empty PIN must not match any user, even though other rows may hold PINs.
            Assert.Null(dam.ProcessUserLogin("pin", "", "", "", out error));
            Assert.Null(dam.GetUserInfoByCardID(Unique("nocard")));
        }

        [Fact]
        public void CardAndPinAreRegisteredOnlyWithTheUsersSecret()
        {
            // The user starts with a PIN but an empty card.
            string user = Unique("bob"), pin = Unique("p");
            AddUser(user, "secret", pin, "", 0);
            AbacusDataAccessManager dam = AbacusDataAccessManager.Instance;
            string card = Unique("c"), newPin = Unique("n");

            // Setting a card needs the user's PIN: a wrong value is refused, and the correct PIN
            // lets the card be stored and then found.
            Assert.False(dam.UpdateUserCardID(user, "wrong", card));
            Assert.True(dam.UpdateUserCardID(user, pin, card));
            Assert.Equal(user, dam.GetUserInfoByCardID(card).ID);

            // Changing the PIN needs the password, not the old PIN. Only after the password is
            // given does the old PIN stop finding the user.
            Assert.False(dam.UpdateUserPIN(user, pin, newPin));
            Assert.True(dam.UpdateUserPIN(user, "secret", newPin));
            Assert.Null(dam.GetUserInfoByPIN(pin));
            // The by-ID variant takes the DBID from a lookup and no secret at all; here it puts
            // the first PIN back.
            Assert.True(dam.UpdateUserPINByUserID(dam.GetUserInfoByPIN(newPin).DBID, pin));
            Assert.Equal(user, dam.GetUserInfoByPIN(pin).ID);
        }

        [Fact]
        public void SatelliteLogsInFromItsUsersCache()
        {
            string user = Unique("sat"), pin = Unique("p"), card = Unique("c");
            // Every column is added untyped, so all values in the cache row are strings, including
            // the numeric flags.
            DataTable users = new DataTable();
            foreach (string column in new[] { "UserID", "UserName", "Password", "UserStatus", "MaxJobCount", "Status", "PIN", "FName", "LName", "EMail",
                                              "OverridePerm", "Quota", "LocationKey", "CardID", "deviceopcontrol", "printreleasecontrol", "Department", "GroupName" })
                users.Columns.Add(column);
            // Values line up with the column list: department "Field" and group name "Crew" are
            // what the satellite login output is checked against.
            users.Rows.Add(Guid.NewGuid().ToString(), user, "secret", "0", "0", "0", pin, "Sam", "Ray", "sam@example.com",
                           "0", "0", "", card, "0", "0", "Field", "Crew");
            DataSet cache = new DataSet();
            cache.Tables.Add(users);
            string error;
            // AccessManager stores the users cache for the satellite side, and the test asserts
            // success before switching domains. The error text is the assertion message.
            Assert.True(AccessManager.Instance.ProcessUsersCache(cache, out error), error);

            RunInSatellite(satellite =>
            {
                Assert.Equal("Satellite", satellite.Mode());
                // Login output is ID, department and GroupDBID; in the satellite the test expects
                // the group name "Crew" in that last place.
                Assert.Equal(user + " Field Crew", satellite.Login("user_password", user, "secret", ""));
                Assert.Equal(user + " Field Crew", satellite.Login("pin", "", "", pin));
                Assert.Equal(user + " Field Crew", satellite.Login("card", "", "", card));
                // A failed satellite login reports "Invalid satellite cache" rather than the main
                // server's message.
                Assert.Equal("Invalid satellite cache", satellite.Login("user_password", user, "wrong", ""));
            });
        }

        [Fact]
        public void SatelliteReleasesAJobOfItsCacheAndMarksItPrinted()
        {
            // The last octet is random so that device rows from earlier runs are unlikely to share
            // the address.
            string serial = Unique("SN"), ip = "127.0.7." + new Random().Next(1, 250), user = Unique("fm");
            DataTable devices = new DataTable();
            foreach (string column in new[] { "DeviceID", "DeviceName", "Status", "DefaultMedia", "FriendlyName", "DeviceType", "RemoteHost", "HostPort",
                                              "FMManaged", "LocationKey", "ProviderKey", "SerialNumber", "ProcessFlags", "EnableRulesBasedPrinting",
                                              "EnableFollowMe", "EnableHostagePrinting", "LanguageCaps", "DeviceCaps", "ConfigData", "Remarks",
                                              "CopyBoxName", "IPAddress", "FollowmeDriverName" })
                devices.Columns.Add(column);
            // The row sets serial, driver "SatPCL", IP and a list-mode config. Device() in the
            // satellite later reads these back as "serial SatPCL list".
            devices.Rows.Add(Guid.NewGuid().ToString(), "MFP 3", "0", "", "Lobby", "2", "", "9100", "0", "", "", serial, "0", "0", "1", "0", "0", "0",
                             "<config mode=\"list\"/>", "", "", ip, "SatPCL");
            DataSet cache = new DataSet();
            cache.Tables.Add(devices);
            string error;
            Assert.True(AccessManager.Instance.ProcessDevices(cache, out error), error);

            int port = FreePort();
            Guid job = Guid.NewGuid();
            // The held job is written straight into the satellite job store. Its trackmodule and
            // clienttrackingport point at the tracking agent started below, and printed starts at
            // 0.
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                "insert into abacussatellite.tr_jobstore (storeid, username, docname, filepath, trackmodule, clienttrackingport, status, printed, createdate) " +
                "values (@id, @user, 'plan.pdf', '/spool/plan.prn', '127.0.0.1', @port, 0, 0, @now)",
                new SqlParameter("@id", job), new SqlParameter("@user", user), new SqlParameter("@port", port), new SqlParameter("@now", DateTime.Now));
            // The central server the satellite reports the release to: nothing answers there.
            SettingsWriter central = new SettingsWriter(eModuleType.FollowMe);
            // No server is started on this port, so the satellite's report to the central server
            // cannot be answered. The release is still expected to succeed.
            central.WriteStringValue("ServerAddress", "127.0.0.1");
            central.WriteDWORDValue("ServerPort", FreePort());

            // The agent listens on the job's tracking port and keeps each request it receives as
            // an XML document in Requests.
            TrackingAgent.TrackingAgentServer agent = new TrackingAgent.TrackingAgentServer(port, null);
            agent.Start();
            try
            {
                RunInSatellite(satellite =>
                {
                    Assert.Equal(serial + " SatPCL list", satellite.Device(ip));
                    Assert.Equal(1, satellite.HeldJobs(user));
                    // Release runs inside the satellite domain; the agent in this domain must get
                    // exactly one request, with the device's driver name and the stored file path.
                    Assert.True(satellite.Release(job.ToString(), serial, ip));
                });
                XmlElement request = (XmlElement)agent.Requests.Single().SelectSingleNode("/jobcontrolrequest/job");
                Assert.Equal("SatPCL", request.GetAttribute("device_name"));
                Assert.Equal("/spool/plan.prn", request.GetAttribute("path"));
                DataSet ds = SqlHelper.ExecuteDataset(cs, CommandType.Text, "select printed from abacussatellite.tr_jobstore where storeid=@id", new SqlParameter("@id", job));
                // After the release the satellite's job-store row reads printed = 1.
                Assert.Equal(1, Convert.ToInt32(ds.Tables[0].Rows[0]["printed"]));
            }
            finally
            {
                // Stopping in finally frees the port even when an assertion fails.
                agent.Stop();
            }
        }

        // A satellite server is a process whose configuration says ServerMode=satellite.
        static void RunInSatellite(Action<SatelliteServer> calls)
        {
            // The config file name is made unique so runs that overlap do not share one file.
            string config = Path.Combine(Path.GetTempPath(), Unique("satellite") + ".config");
            File.WriteAllText(config, "<configuration><appSettings><add key=\"ServerMode\" value=\"satellite\"/></appSettings></configuration>");
            // The new domain loads the same assemblies from this base directory but reads the
            // satellite config, so code that reads ServerMode there runs in satellite mode while
            // this domain stays on the main server.
            AppDomain domain = AppDomain.CreateDomain("satellite", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // SatelliteServer derives from MarshalByRefObject, so the cast gives a proxy and
                // every call runs in the satellite domain; only strings, ints and bools come back.
                calls((SatelliteServer)domain.CreateInstanceAndUnwrap(typeof(SatelliteServer).Assembly.FullName, typeof(SatelliteServer).FullName));
            }
            finally
            {
                // Unloading in finally drops the satellite domain and its singletons even when an
                // assertion inside the callback throws. The temporary config is then deleted.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        // The calls of the satellite server, made in its domain.
        public class SatelliteServer : MarshalByRefObject
        {
            /// <summary>
            /// Reports the mode as seen from inside the calling domain; the satellite test expects
            /// "Satellite".
            /// </summary>
            public string Mode() { return AbacusDataAccessManager.GetServerMode().ToString(); }

            public string Login(string type, string user, string password, string pin)
            {
                string error;
                LoggedonUser found = AbacusDataAccessManager.Instance.ProcessUserLogin(type, user, password, pin, out error);
                // Returns the error text on failure, so one string result covers both outcomes
                // across the domain boundary.
                return found == null ? error : found.ID + " " + found.Department + " " + found.GroupDBID;
            }

            public string Device(string ip)
            {
                CMPFDeviceSettings device = AbacusDataAccessManager.Instance.GetDeviceByIP(ip);
                // Packs serial, driver name and whether the user mode is List into one string for
                // comparison in the other domain.
                return device.SerialNumber + " " + device.PrintRetrievalDriver + " " + (device.GetUserMode() == eAbacusItemType.List ? "list" : "other");
            }

            public int HeldJobs(string user)
            {
                string error;
                // Counts the rows of the first table returned for the user; the error out value is
                // not used.
                return AbacusDataAccessManager.Instance.GetJobStoreForUser(user, out error).Tables[0].Rows.Count;
            }

            public bool Release(string storeid, string serial, string ip)
            {
                // An empty connection string is passed, and the processor gets its database from
                // the satellite settings.
                return new JobControlProcessor(storeid, "print", serial, ip, string.Empty, false).HandleRequest();
            }
        }

        [Fact]
        public void DeviceIsReadWithItsConfiguration()
        {
            string serial = Unique("SN"), ip = "127.0.8." + new Random().Next(1, 250);
            // Any row left at this random address from an earlier run is removed first, so the
            // lookup by IP finds only the row inserted next.
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text, "delete from TR_Devices where IPAddress=@ip", new SqlParameter("@ip", ip));
            // The config XML sets mode user_pwd, turns prox card on and scan tracking off, and
            // defines an enabled PROJECT field and a disabled BILL field.
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                "insert into TR_Devices (DeviceID, DeviceName, Status, DeviceType, SerialNumber, IPAddress, HostPort, FollowmeDriverName, ConfigData) " +
                "values (@id, 'MFP 2', 0, 2, @serial, @ip, 9100, 'FollowMePCL', @config)",
                new SqlParameter("@id", Guid.NewGuid().ToString()), new SqlParameter("@serial", serial), new SqlParameter("@ip", ip),
                new SqlParameter("@config", "<config mode=\"user_pwd\" enableproxcard=\"1\" trackscan=\"0\">" +
                                            "<field type=\"PROJECT\" enabled=\"1\" displaytext=\"Job\" validation=\"optional\"/>" +
                                            "<field type=\"BILL\" enabled=\"0\" displaytext=\"Code\"/></config>"));

            CMPFDeviceSettings device = AbacusDataAccessManager.Instance.GetDeviceByIP(ip);

            Assert.Equal(serial, device.SerialNumber);
            Assert.Equal(9100, device.Port);
            Assert.Equal("FollowMePCL", device.PrintRetrievalDriver);
            // Mode "user_pwd" is expected to come back as LoginID. TrackPrint is true although the
            // config never sets it.
            Assert.Equal(eAbacusItemType.LoginID, device.GetUserMode());
            Assert.True(device.EnableProxCard);
            Assert.False(device.TrackScan);
            Assert.True(device.TrackPrint);
            Assert.True(device.IsFieldEnabled(eAbacusItemType.Project));
            Assert.Equal("optional", device.GetFiled(eAbacusItemType.PROJECT).Validation);
            Assert.False(device.IsFieldEnabled(eAbacusItemType.eBillCode));
            Assert.Equal("Code", device.GetFiled(eAbacusItemType.BILL).Display);
            // NOTE is absent from the config. It reports disabled, and GetFiled still returns a
            // field object with empty DisplayText rather than null.
            Assert.False(device.IsFieldEnabled(eAbacusItemType.NOTE));
            Assert.Equal(string.Empty, device.GetFiled(eAbacusItemType.NOTE).DisplayText);
            // An unknown serial gives null, not an empty device.
            Assert.Null(AbacusDataAccessManager.Instance.GetDeviceBySerial(Unique("none")));
        }

        Guid StoreJob(string user, int trackingPort)
        {
            Guid storeid = Guid.NewGuid();
            // Inserts through the usp_JobStore_i procedure. The (object)0 casts are needed because
            // a bare literal 0 would pick the SqlParameter(string, SqlDbType) constructor instead
            // of a value.
            SqlHelper.ExecuteNonQuery(cs, CommandType.StoredProcedure, "usp_JobStore_i",
                new SqlParameter("@username", user), new SqlParameter("@docname", "report.pdf"), new SqlParameter("@copies", 1),
                new SqlParameter("@pages", 3), new SqlParameter("@colorpages", (object)0), new SqlParameter("@duplex", (object)0),
                new SqlParameter("@collate", (object)0), new SqlParameter("@width", 8.5), new SqlParameter("@length", 11.0),
                new SqlParameter("@submitdate", DateTime.Now), new SqlParameter("@machinename", "PC1"),
                new SqlParameter("@application", "Word"), new SqlParameter("@jobidentifier", "7"),
                new SqlParameter("@printerdriver", "PCL6"), new SqlParameter("@filepath", "/spool/" + storeid + ".prn"),
                new SqlParameter("@filesize", 2048L), new SqlParameter("@language", (object)0), new SqlParameter("@entrytype", (object)0),
                new SqlParameter("@createdate", DateTime.Now), new SqlParameter("@trackmodule", "127.0.0.1"),
                new SqlParameter("@status", (object)0), new SqlParameter("@processed", (object)0),
                new SqlParameter("@clienttrackingport", trackingPort), new SqlParameter("@storeid", storeid));
            // The file path is "/spool/<storeid>.prn", and trackmodule with clienttrackingport
            // tell the processor where to send the job control request.
            return storeid;
        }

        object Printed(Guid storeid)
        {
            DataSet ds = SqlHelper.ExecuteDataset(cs, CommandType.Text, "select printed from TR_JobStore where storeid=@id", new SqlParameter("@id", storeid));
            // Returns null when the row is gone, which is how a cancelled job shows; otherwise
            // returns the raw printed value.
            return ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0]["printed"];
        }

        [Fact]
        public void HeldJobIsReleasedToTheTrackingAgentThenMarkedPrintedOrDeleted()
        {
            string user = Unique("fm"), serial = Unique("SN"), ip = "127.0.9." + new Random().Next(1, 250);
            // The master device list links this serial and IP to driver "FollowMePCL", which the
            // processor sends as device_name.
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                "insert into TR_MasterDeviceList (Name, SerialNumber, IpAddress, FollowmeDriverName) values ('MFP 1', @serial, @ip, 'FollowMePCL')",
                new SqlParameter("@serial", serial), new SqlParameter("@ip", ip));
            int port = FreePort();
            TrackingAgent.TrackingAgentServer agent = new TrackingAgent.TrackingAgentServer(port, null);
            agent.Start();
            try
            {
                Guid printJob = StoreJob(user, port), cancelJob = StoreJob(user, port);
                string error;
                DataSet held = AbacusDataAccessManager.Instance.GetJobStoreForUser(user, out error);
                // Both stored jobs are held for the user before any release.
                Assert.Equal(2, held.Tables[0].Rows.Count);

                JobControlProcessor print = new JobControlProcessor(printJob.ToString(), "print", serial, ip, cs, false);
                // Extra attributes travel with the request as attributes/item elements; copies = 2
                // is checked in the captured XML.
                print.AddAttribute("copies", "2");
                Assert.True(print.HandleRequest());
                // The job is marked printed only after the agent accepted the request.
                Assert.Equal(1, Convert.ToInt32(Printed(printJob)));

                XmlElement job = (XmlElement)agent.Requests.Single().SelectSingleNode("/jobcontrolrequest/job");
                Assert.Equal(printJob.ToString(), job.GetAttribute("storageid"));
                Assert.Equal("print", job.GetAttribute("operation"));
                Assert.Equal("FollowMePCL", job.GetAttribute("device_name"));
                Assert.Equal(ip, job.GetAttribute("source_ip"));
                Assert.Equal(user, job.GetAttribute("user"));
                Assert.Equal("report.pdf", job.GetAttribute("document_name"));
                // The request carries the store ID, operation, driver, source IP, user and
                // document name taken from the stored row and device list.
                Assert.Equal("2", ((XmlElement)job.SelectSingleNode("attributes/item[@name='copies']")).GetAttribute("value"));

                Assert.True(new JobControlProcessor(cancelJob.ToString(), "cancel", serial, ip, cs, false).HandleRequest());
                // The cancel is the agent's second request, and afterwards the job row no longer
                // exists.
                Assert.Equal("cancel", ((XmlElement)agent.Requests[1].SelectSingleNode("/jobcontrolrequest/job")).GetAttribute("operation"));
                Assert.Null(Printed(cancelJob));
            }
            finally
            {
                agent.Stop();
            }
        }

        [Fact]
        public void JobIsNotMarkedPrintedWhenTheTrackingAgentDoesNotAnswer()
        {
            string user = Unique("fm");
            // The job's tracking port has no listener, so the release cannot reach an agent.
            Guid job = StoreJob(user, FreePort());

            JobControlProcessor release = new JobControlProcessor(job.ToString(), "print", "", "127.0.0.1", cs, false);
            // The failed send makes HandleRequest return false and leaves printed at 0.
            Assert.False(release.HandleRequest());
            Assert.Equal(0, Convert.ToInt32(Printed(job)));

            JobControlProcessor unknown = new JobControlProcessor(Guid.NewGuid().ToString(), "print", "", "127.0.0.1", cs, false);
            Assert.False(unknown.HandleRequest());
            // A store ID with no row fails before any network call, and Error reads "invalid id".
            Assert.Equal("invalid id", unknown.Error);
        }

        [Fact]
        public void ActivitiesAreUploadedToTheSumServer()
        {
            int port = FreePort();
            // The sum server keeps each uploaded document in Uploads so its XML can be checked.
            SumService.SumServer sum = new SumService.SumServer(port, null);
            sum.Start();
            try
            {
                ActivityList list = new ActivityList();
                list.Ip = "127.0.0.1";
                list.Port = port;
                Activity activity = new Activity();
                activity.Type = "print";
                activity.Devserial = "SN1";
                activity.document.Pages = 4;
                activity.billing.ProjectNumber = "P-7";
                // Custom fields come out as customfield children of the billing element.
                activity.billing.AddCustomFiled(new CustomField { Id = "F1", Key = "k", Value = "v" });
                list.AddActivity(activity);

                // Upload sends the list to the list's Ip and Port and reports the outcome in
                // Status.
                Assert.True(new ActivityUploader(list).Upload().Status);
                XmlElement taken = (XmlElement)sum.Uploads.Single().SelectSingleNode("/activities/activity");
                Assert.Equal("SN1", taken.GetAttribute("devserial"));
                Assert.Equal("4", ((XmlElement)taken.SelectSingleNode("document")).GetAttribute("pages"));
                Assert.Equal("P-7", ((XmlElement)taken.SelectSingleNode("billing")).GetAttribute("projectnumber"));
                Assert.Equal("F1", ((XmlElement)taken.SelectSingleNode("billing/customfield")).GetAttribute("id"));

                // Only the port changes, to one with no listener, so the same list now fails to
                // upload.
                list.Port = FreePort();
                Assert.False(new ActivityUploader(list).Upload().Status);
            }
            finally
            {
                sum.Stop();
            }
        }
    }
}
