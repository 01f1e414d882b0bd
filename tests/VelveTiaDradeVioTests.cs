/*
 * Builds, once for every class in the "DradeVio" collection, a working setup for the DradeVio
 * plug-in and lets tests drive it through simulated MFP panels. The constructor clears and refills
 * the PrintUsage tables, writes a folder-based registry and a copy of the example host whose
 * config points at this fixture's ports, and opens the WCF PlugInService in-process. It then
 * starts the FTP and SMTP servers with python3 and the DradevioMfpStandIn devices, and only then
 * the example host with job "serve". The order matters because the host reads the registry,
 * database and config when it starts. Tests check the host's output, the panels' replies and the
 * files the service writes under Run/server, and Dispose stops the host before the services it
 * uses.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The DradeVio plug-in (114) served by its example host (as scripts/start-velvetiadradevio runs it,
    /// job "serve") for an MFP of the DRADEVIO MFP stand-in process (SSL, port 50003, the PU Job
    /// application installed, as a licensed setup leaves it), with the PrintUsage server stand-in (hosted here,
    /// with the database), an FTP server (pyftpdlib on 127.0.0.1:21), a mail server (aiosmtpd) and PrintUsage rows made here: the MFP's printer (card login, fees
    /// A4 0.10/0.50, A3 0.20/1.00), the plug-in's ports and FTP settings, and alice (card 0A1B2C3D4E,
    /// balance 25.50, in a group that may not print or copy in colour) with two held follow-me jobs.
    /// </summary>
    public class DradeVioFixture : IDisposable
    {
        /// <summary>
        /// Two device addresses: Mfp is the one the serving host runs for, and SetupMfp is a second
        /// device that the setup test alters and the scan test uses as another panel reaching the
        /// plug-in.
        /// </summary>
        public readonly string Mfp = DradevioMfpStandIn.Address(), SetupMfp = DradevioMfpStandIn.Address();
        public readonly string Root, Run;
        /// <summary>
        /// ServerPort is written into the example's config as the PlugInService address, and
        /// MailPort is where aiosmtpd listens.
        /// </summary>
        public readonly int ServerPort = AbacusAuthSiteFixture.FreePort(), MailPort = AbacusAuthSiteFixture.FreePort();
        /// <summary>
        /// Four ports, stored in Settings in this order as the auth, pull-print, scan and
        /// job-management ports; tests use Ports[0], Ports[1] and Ports[2] for the auth, pull and
        /// scan panels.
        /// </summary>
        public readonly int[] Ports = Enumerable.Range(0, 4).Select(i => AbacusAuthSiteFixture.FreePort()).ToArray();
        public readonly DradevioMfpStandIn Devices;
        /// <summary>
        /// Filled line by line by a background reader of the host's standard output; every access
        /// locks it, so read it through Shown.
        /// </summary>
        public readonly StringBuilder Output = new StringBuilder();
        readonly ServiceHost server;
        readonly Process ftp, mail, example;

        public DradeVioFixture()
        {
            // Constructing SqlServerFixture runs the database start script and fails the fixture
            // if it fails; the instance is dropped because this class builds its own connection
            // string.
            new SqlServerFixture();
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "scripts", "start-velvetiadradevio"))) Root = Path.GetDirectoryName(Root.TrimEnd('/'));
            // A fresh folder per fixture (the "N" Guid format has no hyphens), so registry, FTP,
            // mail and server files never mix with another run's.
            Run = Path.Combine(Path.GetTempPath(), "velvetia-dradevio-" + Guid.NewGuid().ToString("N"));
            // Empties every table filled below, plus UserAgents and PrintLogs, so rows left by
            // earlier runs or other fixtures cannot change what the plug-in finds.
            Sql("DELETE FROM Settings; DELETE FROM Users; DELETE FROM Cards; DELETE FROM Printers; DELETE FROM Servers; DELETE FROM Configs; DELETE FROM ConfigFunction; "
                + "DELETE FROM ConfigFee; DELETE FROM Groups; DELETE FROM PrintQueue; DELETE FROM PrinterUsers; DELETE FROM UserAgents; DELETE FROM PrintLogs");
            // Sql binds the values to @p0..@p3 in array order, so the Ports order decides which
            // setting gets which port; they are passed as text.
            Sql("INSERT INTO Settings (F0, F1) VALUES ('DradeVioAuthPort', @p0), ('DradeVioPullPrintPort', @p1), ('DradeVioScanPort', @p2), "
                + "('KonicaMiniltaJobManagementPort', @p3), ('MasterServerPrimaryIp', '127.0.0.1')", Ports.Select(p => (object)p.ToString()).ToArray());
            // Host, user and password here must match the -u scan -P scan given to pyftpdlib
            // below.
            Sql("INSERT INTO Settings (F0, F1, F2, F3) VALUES ('FTPServer', '127.0.0.1', 'scan', 'scan')");
            Sql("INSERT INTO Servers (ServerID, ServerName, ConfigID) VALUES (1, '127.0.0.1', 0)");
            // The printer row's IP is Mfp and its ConfigID 3 carries the fees; the admin password
            // 12345678 is the same one given to the devices and to the example host.
            Sql("INSERT INTO Printers (PrinterID, PrinterName, PrinterIP, ServerID, ConfigID, KMAdminPassword, IsCardLogin, IsFollowMe) VALUES (1, 'KM1', @p0, 1, 3, '12345678', 'Y', 'N')", Mfp);
            // Config 3 ('P') has fees but no ConfigFunction row; configs 2 and 4 differ only in
            // ColorCopy, which lets the auth test tell colour print apart from colour copy.
            Sql("INSERT INTO Configs (ConfigID, ConfigType) VALUES (1, 'A'), (2, 'G'), (3, 'P'), (4, 'G')");
            Sql("INSERT INTO ConfigFunction (ConfigID, MonoPrint, ColorPrint, MonoCopy, ColorCopy, Scan, Fax) VALUES (1, 'Y', 'Y', 'Y', 'Y', 'Y', 'Y'), (2, 'Y', 'N', 'Y', 'N', 'Y', 'Y'), (4, 'Y', 'N', 'Y', 'Y', 'Y', 'Y')");
            Sql("INSERT INTO ConfigFee (ConfigID, PaperSize, ReplaceFullColor, ChangeBlack) VALUES (3, 'A4', 0.10, 0.50), (3, 'A3', 0.20, 1.00)");
            Sql("INSERT INTO Groups (GroupID, GroupName, ParentID, ConfigID) VALUES (1, 'Staff', 0, 2), (2, 'Copy room', 0, 4)");
            // 'alice' is in group 1 (config 2, no colour print or copy) with the card, and 'carol'
            // is in group 2 (config 4) without one.
            Sql("INSERT INTO Users (UserName, UserPassword, UserFullName, UserEmail, CardID, GroupID, Balance) VALUES ('alice', 'secret', 'Alice Smith', 'alice@example.org', '0A1B2C3D4E', 1, 25.50), ('carol', 'secret', 'Carol Jones', 'carol@example.org', NULL, 2, 5)");
            // Two follow-me ('F') jobs for printer 1; the pull panel lists them as PrintObject000
            // and PrintObject001, and the test expects these to be q1 and q2.
            Sql("INSERT INTO PrintQueue (QUEUE_ID, DOCUMENT_TITLE, PRINT_SERVER, PRINTERID, USER_NAME, QUEUE_TYPE) VALUES ('q1', 'Report', '127.0.0.1', 1, 'alice', 'F'), ('q2', 'Memo', '127.0.0.1', 1, 'alice', 'F')");

            // Each key is a folder under Run/registry holding a values.xml; Example points
            // MONO_REGISTRY_PATH at Run/registry, so the host reads these values as
            // LocalMachine\software\printusage.
            string key = Path.Combine(Run, "registry", "LocalMachine", "software", "printusage");
            Directory.CreateDirectory(Path.Combine(key, "dradevio"));
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"DBServer\" type=\"string\">2000</value><value name=\"DBConnStr\" type=\"string\">"
                + ConnectionString + "</value></values>");
            // InstallPath is Run/install, where the scan test puts files into TempFiles.
            File.WriteAllText(Path.Combine(key, "dradevio", "values.xml"), "<values><value name=\"InstallPath\" type=\"string\">" + Path.Combine(Run, "install") + "</value></values>");
            string bin = Path.Combine(Run, "example");
            Directory.CreateDirectory(bin);
            // The built example is copied so that its config can be rewritten without touching the
            // build output.
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "114_VelveTiaDradeVio", "example", "bin", "Debug", "net48")))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            Directory.CreateDirectory(Path.Combine(bin, "zh-CN"));
            string config = Path.Combine(bin, "KMHelperExample.exe.config");
            // Plain text replacements: the service address moves from port 8116 to ServerPort,
            // each "60000" value becomes "2000" and the SMTP port 2525 becomes MailPort; text that
            // does not occur is left unchanged without error.
            File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1:8116/", "127.0.0.1:" + ServerPort + "/")
                .Replace("\"60000\"", "\"2000\"").Replace("port=\"2525\"", "port=\"" + MailPort + "\""));
            Directory.CreateDirectory(Path.Combine(Run, "ftp"));
            Directory.CreateDirectory(Path.Combine(Run, "server"));
            // One tab-separated line per printer; the last field, 0.02, is the per-sheet price the
            // job-log test expects (three sheets give 0.06).
            File.WriteAllText(Path.Combine(Run, "server", "printers.txt"), Mfp + "\tKM1\tDradeVio\t\t0.10\t0.50\t0.02\n");

            // The service keeps its files in Run/server, where tests wait for released.txt,
            // denied.txt and jobs.txt.
            server = new ServiceHost(new PrintUsageServer.PlugInService(Path.Combine(Run, "server"), ConnectionString), new Uri("http://127.0.0.1:" + ServerPort + "/PlugInService"));
            server.AddServiceEndpoint(typeof(VelveTia.Contracts.IPlugInService), new BasicHttpBinding(), "");
            server.Open();
            System.Transactions.Transaction.Current = null; // Mono's ServiceHost.Open leaves an ambient transaction on the thread
            // pyftpdlib serves Run/ftp on port 21 with write access (-w) for the user scan.
            ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 21 -w -d " + Path.Combine(Run, "ftp") + " -u scan -P scan")
                { UseShellExecute = false, RedirectStandardError = true });
            // Draining standard error stops the redirected pipe from filling up and blocking the
            // FTP server.
            new Thread(() => ftp.StandardError.ReadToEnd()) { IsBackground = true }.Start();
            // The Mailbox handler stores each message as a file in Run/mails; the scan test reads
            // them from mails/new.
            mail = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + MailPort + " -c aiosmtpd.handlers.Mailbox " + Path.Combine(Run, "mails"))
                { UseShellExecute = false });
            // The served device has only the PU Job application; the setup device has relay on and
            // three PrintUsage applications for setup and remove to clear.
            Devices = new DradevioMfpStandIn(Mfp + " password=12345678 ssl=on port=50003 \"app=4.3.5:PrintUsageJob:PU Job\"",
                SetupMfp + " password=12345678 ssl=on port=50003 relay=on \"app=5.3.5:PrintUsageAuth:PU Auth\" \"app=3.3.5:PrintUsagePrint:PU JobList\" \"app=4.3.5:PrintUsageJob:PU Job\"");
            // Answers is polled for both ports up to 100 times, 100 ms apart, so the servers have
            // about ten seconds to start.
            for (int i = 0; !Answers(21) || !Answers(MailPort); i++)
            {
                Assert.True(i < 100, "the FTP or mail server did not start");
                Thread.Sleep(100);
            }
            // Started last, once the services and devices it connects to are listening.
            example = Example(Mfp, "serve");
            // Ends by itself when the host closes its standard output; each line is added under
            // the lock that Shown uses.
            new Thread(() => { string line; while ((line = example.StandardOutput.ReadLine()) != null) lock (Output) Output.AppendLine(line); }) { IsBackground = true }.Start();
            // Up to 600 checks 100 ms apart (one minute); the failure message carries the host's
            // output so far.
            for (int i = 0; !Shown().Contains("serving MFP"); i++)
            {
                Assert.True(i < 600, "the example did not start serving:\n" + Shown());
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// True once a TCP connection is accepted, and the connection is closed at once; a
        /// SocketException means nothing listens there yet.
        /// </summary>
        static bool Answers(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>
        /// Points at the PrintUsage database on the server SqlServerFixture starts, on
        /// SQLSERVER_PORT or 1433 by default.
        /// </summary>
        public string ConnectionString
        {
            get { return "server=127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433") + ";uid=sa;pwd=stand-in;database=PrintUsage;"; }
        }

        void Sql(string sql, params object[] values)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public string Shown() { lock (Output) return Output.ToString(); }

        /// <summary>The example host for the MFP, running the jobs given, with the registry and configuration made here.</summary>
        public Process Example(string mfp, params string[] jobs)
        {
            // The host gets the device address, the admin password 12345678 and the jobs separated
            // by spaces; standard input is redirected so that callers can write to it or close it.
            ProcessStartInfo start = new ProcessStartInfo("mono", "KMHelperExample.exe " + mfp + " 12345678 " + string.Join(" ", jobs))
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = Path.Combine(Run, "example")
            };
            // MONO_IOMAP=all makes Mono accept Windows-style paths (backslashes, any letter case)
            // on this file system.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(Run, "registry");
            return Process.Start(start);
        }

        /// <summary>A user's steps at a panel (auth, pull, scan) of the MFP, sent to the plug-in's server on the given port.</summary>
        public string Panel(string function, int port, params string[] steps)
        {
            return DradevioMfpStandIn.Panel(Mfp + ":50003", function, "127.0.0.1:" + port, steps);
        }

        /// <summary>Waits up to a minute for a line of a file of the run folder that passes the check.</summary>
        public string WaitForLine(string file, Func<string, bool> check)
        {
            // 600 tries 100 ms apart; the whole file is read again each time because the service
            // appends to it, and a missing file only means no line yet.
            for (int i = 0; i < 600; i++)
            {
                string path = Path.Combine(Run, file);
                string line = File.Exists(path) ? File.ReadAllLines(path).FirstOrDefault(check) : null;
                if (line != null)
                    return line;
                Thread.Sleep(100);
            }
            // Null after a minute, so callers' Assert.NotNull reports the missing line.
            return null;
        }

        public void Dispose()
        {
            // The host is stopped first, while the services it calls still run; it gets a line on
            // standard input and 30 s to exit before being killed.
            example.StandardInput.WriteLine();
            if (!example.WaitForExit(30000))
                example.Kill();
            // This loop's server is a local Process that hides the ServiceHost field only inside
            // the loop; the Close below closes the field.
            foreach (Process server in new[] { ftp, mail })
                if (!server.HasExited)
                    server.Kill();
            Devices.Dispose();
            server.Close();
            // Removal is best effort; an IOException, for example from a file still in use, leaves
            // the folder behind.
            try { Directory.Delete(Run, true); }
            catch (IOException) { }
        }
    }

    /// <summary>
    /// One DradeVioFixture is made for all classes in this collection and disposed after the last
    /// of them.
    /// </summary>
    [CollectionDefinition("DradeVio")]
    public class DradeVioCollection : ICollectionFixture<DradeVioFixture> { }

    [Collection("DradeVio")]
    public class VelveTiaDradeVioTests
    {
        readonly DradeVioFixture plugIn;

        public VelveTiaDradeVioTests(DradeVioFixture plugIn) { this.plugIn = plugIn; }

        [Fact]
        public void SetupChecksTheMfpAndRemovesThePrintUsageApplications()
        {
            // Standard input is closed at once, so the host runs setup and remove and exits; the
            // output is read to its end before WaitForExit, so a full pipe cannot block the host.
            Process example = plugIn.Example(plugIn.SetupMfp, "setup", "remove");
            example.StandardInput.Close();
            string shown = example.StandardOutput.ReadToEnd();
            example.WaitForExit();
            Assert.Contains("precondition: Precondition Success", shown);
            Assert.Contains("setup: DeleteAnyAuthApps Success", shown);
            // No application is registered without its licence file (CertFile/PrintUsage.dat), which is not made.
            Assert.Contains("setup: SetupApplicationAuth Fail: Could not find", shown);
            Assert.Contains("setup: SetJobLogConfiguration Success", shown);
            Assert.Contains("remove: ChangeAuthenticationSettingFalse Success", shown);
            Assert.Contains("remove: DeletePullPrint Success", shown);
            // The device's status afterwards: no "application " entry means every PrintUsage
            // application was removed.
            string status = DradevioMfpStandIn.Status(plugIn.SetupMfp + ":50003");
            Assert.DoesNotContain("application ", status);
            Assert.Contains("relay authentication off", status);
            Assert.Contains("setting JobLogSetting", status);
        }

        [Fact]
        public void PanelLogsInByNameOrCardWithTheLimitsAndFeesOfTheDatabase()
        {
            // Wrong password, right password, logout, then a card read longer than the stored
            // 0A1B2C3D4E, which the test still expects to log in as alice.
            string shown = plugIn.Panel("auth", plugIn.Ports[0], "login screen=ENHANCEDAUTH USERNAME=alice USERPASSWORD=wrong",
                "login screen=ENHANCEDAUTH USERNAME=alice USERPASSWORD=secret", "logout", "login screen=ENHANCEDAUTH card=0A1B2C3D4E5F60");
            Assert.Contains("login: refused: Login failed.", shown);
            Assert.Contains("login: logged in as alice (ID", shown);
            Assert.Contains("functions: print yes, colour print no, copy yes, colour copy no, scan yes, fax yes", shown);
            Assert.Contains("credit: 25.50 remaining", shown);
            Assert.Contains("copy charges: A4 black 0.10 colour 0.50, A3 black 0.20 colour 1.00", shown);
            // Exactly two logins as alice: the password login and the card login.
            Assert.Equal(2, shown.Split('\n').Count(l => l.StartsWith("login: logged in as alice")));
            // Colour print follows its own setting, not colour copy's.
            Assert.Contains("functions: print yes, colour print no, copy yes, colour copy yes",
                plugIn.Panel("auth", plugIn.Ports[0], "login screen=ENHANCEDAUTH USERNAME=carol USERPASSWORD=secret"));
        }

        [Fact]
        public void PullPrintReleasesAndDeniesFollowMeJobsAtTheServer()
        {
            // Opens a session, logs alice in at the device, lists her jobs, releases the first,
            // deletes the second and closes.
            string shown = plugIn.Panel("pull", plugIn.Ports[1], "open", "device-login alice", "list", "print PrintObject000", "delete PrintObject001", "close");
            Assert.Contains("list: 2 documents", shown);
            Assert.Contains("print PrintObject000: The selected jobs are being printed.", shown);
            Assert.Contains("delete PrintObject001: deleted", shown);
            // The service writes each released job as its queue ID and the device address,
            // separated by a tab.
            Assert.NotNull(plugIn.WaitForLine(Path.Combine("server", "released.txt"), l => l == "q1\t" + plugIn.Mfp));
            Assert.NotNull(plugIn.WaitForLine(Path.Combine("server", "denied.txt"), l => l == "q2\tManual Delete"));
            // Printed and deleted jobs leave the print queue, so the list shows them no more.
            Assert.Contains("list: 0 documents", plugIn.Panel("pull", plugIn.Ports[1], "open", "device-login alice", "list", "close"));
        }

        [Fact]
        public void ScanGoesThroughTheFtpServerToTheUsersMail()
        {
            string image = Path.Combine(plugIn.Run, "page.tif");
            File.WriteAllText(image, "scanned page");
            // An earlier run's scans under the names this one takes (the MFP numbers its jobs from 1; one copy may come first).
            string earlier = Directory.CreateDirectory(Path.Combine(plugIn.Run, "install", "TempFiles")).FullName;
            File.WriteAllText(Path.Combine(earlier, "SCAN000001.tif"), "older scan");
            File.WriteAllText(Path.Combine(earlier, "SCAN000002.tif"), "older scan");
            // A user of another device the plug-in serves begins a session between alice's login and her scan.
            string pause = Path.Combine(plugIn.Run, "pause");
            // The panel runs in a task; its pause step creates the pause file and waits until the
            // file is removed, which leaves room for the other device's session.
            var panel = System.Threading.Tasks.Task.Run(() => plugIn.Panel("scan", plugIn.Ports[2], "open alice", "tickets", "pause " + pause, "scan " + image, "close"));
            // Waits up to a minute for the panel to reach the pause.
            for (int i = 0; i < 600 && !File.Exists(pause); i++) Thread.Sleep(100);
            Assert.Contains("open: user carol", DradevioMfpStandIn.Panel(plugIn.SetupMfp + ":50003", "scan", "127.0.0.1:" + plugIn.Ports[2], "open carol", "close"));
            File.Delete(pause);
            // Result blocks until the scan panel has finished.
            string shown = panel.Result;
            Assert.Contains("open: user alice, screen JOBTICKET4CHILD", shown);
            Assert.Contains("tickets: JOBTICKET2", shown);
            Assert.Contains("scan page.tif: job", shown);
            // The first stored mail whose text contains "SCAN" is taken as the scan mail.
            string mail = Directory.GetFiles(Path.Combine(plugIn.Run, "mails", "new")).Select(File.ReadAllText).FirstOrDefault(m => m.Contains("SCAN"));
            Assert.NotNull(mail);
            Assert.Contains("alice@example.org", mail);
            Assert.Contains("c2Nhbm5lZCBwYWdl", mail); // the scanned file, base64
            Assert.DoesNotContain("b2xkZXIgc2Nhbg", mail); // the older file, base64
        }

        [Fact]
        public void JobLogsAreFetchedPricedAndSentToTheServer()
        {
            // A three-page colour copy made while alice is logged in, so the device's job log
            // should reach the server priced.
            string shown = plugIn.Panel("auth", plugIn.Ports[0], "login screen=ENHANCEDAUTH USERNAME=alice USERPASSWORD=secret", "copy pages=3 color=yes", "logout");
            Assert.Contains("copy: job", shown);
            // jobs.txt holds one record per line; the wait is for the copy log ("C") with three
            // colour pages.
            string job = plugIn.WaitForLine(Path.Combine("server", "jobs.txt"), l => l.Contains("\"LogType\":\"C\"") && l.Contains("\"ColorPages\":3"));
            Assert.NotNull(job);
            Assert.Contains("\"UserName\":\"alice\"", job);
            Assert.Contains("\"PaperSize\":\"A4\"", job);
            // Three colour pages at 0.50 and three sheets at 0.02.
            Assert.Contains("cost=1.56 mono=0.00 color=1.50 paper=0.06", job);
        }
    }
}
