using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ObrefenSmartAuthDevice
{
    /// <summary>
    /// ObrefenSmartAuthDevice.exe &lt;port&gt; [https|http] [records file] [JBA file]: serves the device's smart
    /// authentication service at https://127.0.0.1:&lt;port&gt;/webservices/office/smart_auth/1 (https by
    /// default; a self-signed certificate for the port is made with makecert when there is none), and with a JBA
    /// file its job based accounting log at /acct/, until killed.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            bool https = args.Length < 2 || args[1] != "http";
            string certs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", ".mono", "httplistener");
            if (https && !File.Exists(Path.Combine(certs, port + ".cer")))
            {
                Directory.CreateDirectory(certs);
                Process.Start(new ProcessStartInfo("makecert", "-r -n CN=127.0.0.1 -sv " + port + ".pvk " + port + ".cer")
                    { WorkingDirectory = certs, UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
            }
            SmartAuthDevice device = new SmartAuthDevice(port, https, args.Length > 2 ? args[2] : null, args.Length > 3 ? args[3] : null);
            device.Start();
            Console.WriteLine("smart authentication device service at " + device.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
