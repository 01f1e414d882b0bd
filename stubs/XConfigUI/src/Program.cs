using System;
using System.Threading;
using CuiRegistration;

namespace XConfigUI
{
    /// <summary>
    /// XConfigUI.exe &lt;port&gt; &lt;admin&gt; &lt;password&gt; [https] [model=&lt;model&gt;] [&lt;pathway&gt;:&lt;application&gt;:&lt;vendor&gt;:&lt;native&gt; ...]:
    /// an Obrefen device's web services at http(s)://127.0.0.1:&lt;port&gt;/ with the applications given, until killed:
    /// XConfig-UI at /XConfig-UI/, and over http its CUI registration (/webservices/office/cuiregistration/1/), device
    /// configuration and access configuration services (DeviceServices; the model, "Obrefen MFP" unless given). Each
    /// app registered shows as an application of the Services pathway, from the vendor it names.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            bool https = args.Length > 3 && args[3] == "https";
            int port = int.Parse(args[0]);
            string model = "Obrefen MFP";
            XConfigUIServer server = new XConfigUIServer(port, args[1], args[2], https);
            for (int i = https ? 4 : 3; i < args.Length; i++)
            {
                if (args[i].StartsWith("model="))
                {
                    model = args[i].Substring(6);
                    continue;
                }
                string[] app = args[i].Split(':');
                server.AddApplication(app[0], app[1], app[2], bool.Parse(app[3]));
            }
            server.Start();
            if (!https)
            {
                CuiRegistrationServer registration = new CuiRegistrationServer(port, args[1], args[2]);
                registration.Registered += (name, vendor) => server.AddApplication("Services", name, vendor, false);
                registration.Removed += name => server.RemoveApplication("Services", name);
                registration.Start();
                new DeviceServices(port, args[1], args[2], model, server).Start();
            }
            Console.WriteLine("Obrefen device web services at " + server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
