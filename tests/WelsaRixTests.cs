/*
 * Runs the fax OpenApi service under mono-service against an in-process FaxServer on a free
 * loopback port. RunningService copies the service binaries into a temporary folder and writes the
 * .exe.config next to them, pointing the hot folder and every web service URL at that server. It
 * starts the process and waits until the output shows the folder watcher. Tests drop job files
 * into the inbox and wait for the service to move them into completed, unauthorized or exception.
 * They then read the requests FaxServer saved to its Faxes folder. Dispose kills the service if it
 * is still running, disposes the server and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using WelsaRixFaxServer;
using Xunit;

namespace Backend.Tests
{
    // The WelsaRix OpenApi service (060) started by mono-service, against the fax server stand-in on 127.0.0.1.
    public class WelsaRixTests
    {
        /// <summary>
        /// The scan only has to come back byte for byte, base64-encoded, in the fax request. It is
        /// not a real PDF.
        /// </summary>
        const string Pdf = "%PDF-1.4 scanned page";

        sealed class RunningService : IDisposable
        {
            public readonly string Folder;
            public readonly string HotFolder;
            public readonly string Faxes;
            public readonly FaxServer Server;
            readonly Process service;
            readonly StringBuilder output = new StringBuilder();

            public RunningService()
            {
                Folder = Path.Combine(Path.GetTempPath(), "welsarix-" + Guid.NewGuid().ToString("N"));
                HotFolder = Path.Combine(Folder, "hotfolder");
                Faxes = Path.Combine(Folder, "faxes");
                // Binding port 0 lets the OS choose a free port. The listener is stopped at once
                // so the FaxServer can take that port.
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                int port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                // Jobs whose .end file names node MFP01 are faxed. The STRANGER node in the tests
                // ends up in unauthorized.
                Server = new FaxServer(port, Faxes, "MFP01");
                Server.Start();

                string bin = Path.Combine(Folder, "service");
                Directory.CreateDirectory(bin);
                // The service runs from its own folder so that .NET reads the .exe.config written
                // beside it.
                foreach (string file in new[] { "WelsaRix.OpenApi.Service.exe", "WelsaRix.OpenApi.CommonLib.dll", "log4net.dll" })
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(bin, file));
                }
                string url = "http://127.0.0.1:" + port + "/";
                File.WriteAllText(Path.Combine(bin, "WelsaRix.OpenApi.Service.exe.config"),
                    "<configuration><configSections><sectionGroup name=\"applicationSettings\" type=\"System.Configuration.ApplicationSettingsGroup, System\">" +
                    "<section name=\"WelsaRix.OpenApi.Service.Properties.Settings\" type=\"System.Configuration.ClientSettingsSection, System\" />" +
                    "</sectionGroup></configSections><applicationSettings><WelsaRix.OpenApi.Service.Properties.Settings>" +
                    Setting("BaseDirectory", HotFolder + "/") + Setting("CoverPageName", "none") +
                    Setting("FxDispatcherUrl", url + "FxDispatcher") + Setting("WelsaRix_OAPI37_Service_fxAPI_wfApi", url + "wfApi.asmx") +
                    Setting("WelsaRix_OpenApi_Service_FxOpenApiWebservice_OAPIService", url + "OAPIService.asmx") +
                    "</WelsaRix.OpenApi.Service.Properties.Settings></applicationSettings></configuration>");

                ProcessStartInfo start = new ProcessStartInfo("mono-service",
                    "--no-daemon -l:" + Path.Combine(Folder, "service.lock") + " -d:" + bin + " WelsaRix.OpenApi.Service.exe")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                service = Process.Start(start);
                // These handlers run on pool threads while the tests read Output, hence the lock.
                // At end of stream e.Data is null, which appends an empty line.
                service.OutputDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
                service.ErrorDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
                service.BeginOutputReadLine();
                service.BeginErrorReadLine();
                // The service is ready only once this line appears, within 30 seconds.
                Until(() => Output.Contains("watcher initiated..."), 30);
            }

            static string Setting(string name, string value) => "<setting name=\"" + name + "\" serializeAs=\"String\"><value>" + value + "</value></setting>";

            public string Output { get { lock (output) { return output.ToString(); } } }

            public string Inbox => Path.Combine(HotFolder, "inbox");

            /// <summary>
            /// Completed jobs are filed in a folder named after the current local date, as
            /// yyyyMMdd.
            /// </summary>
            public string Completed => Path.Combine(HotFolder, "completed", DateTime.Now.ToString("yyyyMMdd"));

            /// <summary>A scan job as the device leaves it: the scan, the two control files, and the .end file last.</summary>
            public void Drop(string jobId, string node, string controlFile2)
            {
                // The node in the .end file is the device the service checks. The .end file is
                // written after the files it refers to.
                File.WriteAllText(Path.Combine(Inbox, jobId + ".pdf"), Pdf);
                File.WriteAllText(Path.Combine(Inbox, jobId + "_1.kmcf"), "<ControlFile1><JobID>" + jobId + "</JobID></ControlFile1>");
                File.WriteAllText(Path.Combine(Inbox, jobId + "_2.kmcf"), controlFile2);
                File.WriteAllText(Path.Combine(Inbox, jobId + ".end"), "<JobEnd><Node>" + node + "</Node><JcfJobID>" + jobId + "</JcfJobID></JobEnd>");
            }

            public void Stop()
            {
                // kill -TERM lets mono-service run the service's orderly stop. On Unix,
                // Process.Kill sends SIGKILL, which would skip the "stopped" log line that the
                // first test checks.
                Process.Start("kill", "-TERM " + service.Id).WaitForExit();
                Assert.True(service.WaitForExit(30000), Output);
            }

            /// <summary>
            /// Polls every 100 ms until the condition holds or the time is up. It then checks once
            /// more, so the captured output becomes the failure message.
            /// </summary>
            public void Until(Func<bool> condition, int seconds)
            {
                DateTime end = DateTime.Now.AddSeconds(seconds);
                while (!condition() && DateTime.Now < end)
                {
                    Thread.Sleep(100);
                }
                Assert.True(condition(), Output);
            }

            public void Dispose()
            {
                // Stop may already have ended the process. The server is disposed and the folder
                // deleted in either case.
                if (!service.HasExited)
                {
                    service.Kill();
                    service.WaitForExit();
                }
                Server.Dispose();
                Directory.Delete(Folder, true);
            }
        }

        [Fact]
        public void StartMakesTheFoldersAndStartsTheCompanionServicesAndStopStopsThemAll()
        {
            using (RunningService run = new RunningService())
            {
                // The service creates these five folders under the hot folder when it starts.
                foreach (string folder in new[] { "inbox", "temp", "completed", "unauthorized", "exception" })
                {
                    Assert.True(Directory.Exists(Path.Combine(run.HotFolder, folder)), folder);
                }
                // After start, every one of FaxServer.BrowserServices must report running. After
                // Stop, none may.
                Assert.All(FaxServer.BrowserServices, s => Assert.True(run.Server.IsServiceRunning(s), s + run.Output));

                run.Stop();
                Assert.All(FaxServer.BrowserServices, s => Assert.False(run.Server.IsServiceRunning(s), s));
                Assert.Contains("Scan Browser Service stopped", run.Output);
            }
        }

        [Fact]
        public void ScanJobIsFaxedThroughTheFaxApiAndMovedToCompleted()
        {
            using (RunningService run = new RunningService())
            {
                // The fax number field holds a name followed by a bracketed number. The request
                // must carry the number alone and the name with its trailing space.
                run.Drop("J0001", "MFP01", "<ControlFile2><FileName>J0001.pdf</FileName><FaxNumber>Bob Smith [0123456]</FaxNumber><RecpName></RecpName></ControlFile2>");

                run.Until(() => File.Exists(Path.Combine(run.Completed, "J0001_2.kmcf")), 20);
                Assert.True(File.Exists(Path.Combine(run.Completed, "J0001.pdf")));
                // Single() also checks that exactly one request reached the fax API.
                string fax = File.ReadAllText(Directory.GetFiles(run.Faxes).Single());
                Assert.Contains("SendMessage", fax);
                Assert.Contains("<string>0123456</string>", fax);
                Assert.Contains("<string>Bob Smith </string>", fax);
                Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes(Pdf)), fax);
            }
        }

        [Fact]
        public void JobTicketScanIsFaxedThroughTheDispatcherWithTheTicketsSenderAndRecipients()
        {
            using (RunningService run = new RunningService())
            {
                // The ticket sits in the inbox under the ID that the control file names, and is
                // moved to completed with the job.
                File.WriteAllText(Path.Combine(run.Inbox, "T0002.xml"),
                    "<Ticket><UserID>1</UserID><SenderName>Ann</SenderName><SenderCompany>Acme</SenderCompany><Subject>Quarterly</Subject>" +
                    "<Notes /><Tracking /><Billing /><Priority>40</Priority><Schedule /><NotifyEmail /><DefaultCP>false</DefaultCP>" +
                    "<DefaultNotification>true</DefaultNotification><MSS>false</MSS><MSF>false</MSF><IsOnHold>false</IsOnHold><CoverPage>Standard</CoverPage>" +
                    "<Recipients><Recp><Name>Carl</Name><Company>Beta</Company><Fax>0555</Fax><IsRaw>false</IsRaw></Recp></Recipients></Ticket>");
                run.Drop("J0002", "MFP01", "<ControlFile2><FileName>J0002.pdf</FileName><JobTicket><ID>T0002</ID></JobTicket></ControlFile2>");

                run.Until(() => File.Exists(Path.Combine(run.Completed, "J0002_2.kmcf")), 20);
                Assert.True(File.Exists(Path.Combine(run.Completed, "T0002.xml")));
                string fax = File.ReadAllText(Directory.GetFiles(run.Faxes).Single());
                Assert.Contains("<UserID>1</UserID><SenderName>Ann</SenderName>", fax);
                Assert.Contains("<Priority>40</Priority>", fax);
                // The ticket's Standard cover page is sent as a document to merge.
                Assert.Contains("<Document><Name>Standard</Name><IsMergeDoc>true</IsMergeDoc></Document>", fax);
                Assert.Contains("<RecipientName>Carl</RecipientName><RecipientCompany>Beta</RecipientCompany><RecipientFax>0555</RecipientFax><IsRaw>false</IsRaw>", fax);
                Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes(Pdf)), fax);
            }
        }

        [Fact]
        public void UnknownUsersJobGoesToUnauthorizedAndBrokenJobToException()
        {
            using (RunningService run = new RunningService())
            {
                // One job comes from an unknown node. The other has a truncated control file, so
                // it cannot be read and all its files go to exception.
                run.Drop("J0003", "STRANGER", "<ControlFile2><FileName>J0003.pdf</FileName><FaxNumber>0999</FaxNumber><RecpName>X</RecpName></ControlFile2>");
                run.Drop("J0004", "MFP01", "<ControlFile2><FileName>J0004.pdf");

                string unauthorized = Path.Combine(run.HotFolder, "unauthorized");
                string exception = Path.Combine(run.HotFolder, "exception");
                run.Until(() => File.Exists(Path.Combine(unauthorized, "J0003_2.kmcf")) && File.Exists(Path.Combine(exception, "J0004_2.kmcf")), 20);
                Assert.True(File.Exists(Path.Combine(unauthorized, "J0003.pdf")));
                Assert.True(File.Exists(Path.Combine(exception, "J0004.end")));
                Assert.True(File.Exists(Path.Combine(exception, "J0004.pdf")));
                // Neither job may reach the fax API.
                Assert.Empty(Directory.GetFiles(run.Faxes));
            }
        }

        [Fact]
        public void HealthCheckRestartsAStoppedCompanionService()
        {
            using (RunningService run = new RunningService())
            {
                run.Server.StopService("Pull Print Browser Service");

                // The service's health check must restart the stopped companion service within 45
                // seconds.
                run.Until(() => run.Server.IsServiceRunning("Pull Print Browser Service"), 45);
            }
        }
    }
}
