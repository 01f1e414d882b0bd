using System;
using System.IO;
using System.Threading;

namespace ObrefenSmartAuthDevice
{
    /// <summary>
    /// ObrefenSmartAuthDevice.exe &lt;port&gt; [https|http] [records file] [JBA file]: serves the device's smart
    /// authentication service at https://127.0.0.1:&lt;port&gt;/webservices/office/smart_auth/1 (https by
    /// default; a self-signed certificate for the port is made when there is none, ../HttpsCertificate.cs), and
    /// with a JBA file its job based accounting log at /acct/, until killed.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            bool https = args.Length < 2 || args[1] != "http";
            if (https)
                StandIns.HttpsCertificate.Make(port);
            SmartAuthDevice device = new SmartAuthDevice(port, https, args.Length > 2 ? args[2] : null, args.Length > 3 ? args[3] : null);
            device.Start();
            Console.WriteLine("smart authentication device service at " + device.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
