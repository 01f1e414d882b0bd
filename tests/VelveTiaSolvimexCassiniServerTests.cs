/*
 * Starts the built service executable under mono-service with a throwaway Mono registry and
 * install folder, then asks it over HTTP for a small ASP.NET page. The registry values give the
 * port and the install path, and the page prints the caller's address and a query value. Getting
 * back the exact text therefore shows that the service read both values and runs pages from the
 * web folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
    public class VelveTiaSolvimexCassiniServerTests
    {
        /// <summary>
        /// Runs the service (115) under mono-service as scripts/start-solvimexmds does: it serves the
        /// web folder of the install path that its registry key names, on the port it names.
        /// </summary>
        [Fact]
        public void ServiceServesTheInstallFoldersWebSite()
        {
            // Walks up from the test binary folder, one parent at a time, until it reaches the
            // folder that holds scripts/start-solvimexmds.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "scripts", "start-solvimexmds")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            string bin = Path.Combine(root, "115_VelveTiaSolvimexCassiniServer", "bin", "Debug", "net48");
            // A new folder for each run keeps the registry, lock file and site of parallel or
            // earlier runs apart. The finally block removes it.
            string run = Path.Combine(Path.GetTempPath(), "velvetia-cassini-" + Guid.NewGuid().ToString("N"));
            // Mono's file-based registry stores a key as a folder path under MONO_REGISTRY_PATH,
            // with its values in values.xml in that folder.
            string key = Path.Combine(run, "registry", "LocalMachine", "software", "wow6432node", "printusage_mfp_solvimex");
            Directory.CreateDirectory(key);
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"EwbPort\" type=\"string\">8128</value>"
                + "<value name=\"InstallPath\" type=\"string\">" + Path.Combine(run, "install") + "</value></values>");
            Directory.CreateDirectory(Path.Combine(run, "install", "web"));
            File.WriteAllText(Path.Combine(run, "install", "web", "Default.aspx"),
                "<%@ Page Language=\"C#\" %>MFP <%= Request.UserHostAddress %> <%= Request.QueryString[\"n\"] %>");
            // --no-daemon keeps the service in this process so Kill can end it, and the lock file
            // sits inside the run folder.
            ProcessStartInfo start = new ProcessStartInfo("mono-service", "--no-daemon -l:" + Path.Combine(run, "lock") + " -d:" + bin + " VelveTia.SolvimexCassiniServer.exe")
            {
                UseShellExecute = false
            };
            // MONO_IOMAP=all makes Mono ignore differences in path case and separators.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(run, "registry");
            start.EnvironmentVariables["MONO_PATH"] = bin;
            Process service = Process.Start(start);
            try
            {
                string page = null;
                // Up to 60 tries, 500 ms apart, give the service about 30 seconds to start
                // listening. Only a WebException is retried. If every try fails, page stays null
                // and the assertion fails.
                for (int i = 0; i < 60 && page == null; i++)
                {
                    try
                    {
                        using (WebClient client = new WebClient())
                            page = client.DownloadString("http://127.0.0.1:8128/Default.aspx?n=7");
                    }
                    catch (WebException)
                    {
                        Thread.Sleep(500);
                    }
                }
                Assert.Equal("MFP 127.0.0.1 7", page);
            }
            finally
            {
                // The process must be gone before Directory.Delete, or its files would still be in
                // use.
                service.Kill();
                service.WaitForExit();
                Directory.Delete(run, true);
            }
        }
    }
}
