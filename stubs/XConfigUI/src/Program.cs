using System;
using System.Threading;

namespace XConfigUI
{
    /// <summary>
    /// XConfigUI.exe &lt;port&gt; &lt;admin&gt; &lt;password&gt; [https] [&lt;pathway&gt;:&lt;application&gt;:&lt;vendor&gt;:&lt;native&gt; ...]:
    /// serves the device's XConfig-UI service at http(s)://127.0.0.1:&lt;port&gt;/XConfig-UI/ with the
    /// applications given, until killed.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            bool https = args.Length > 3 && args[3] == "https";
            XConfigUIServer server = new XConfigUIServer(int.Parse(args[0]), args[1], args[2], https);
            for (int i = https ? 4 : 3; i < args.Length; i++)
            {
                string[] app = args[i].Split(':');
                server.AddApplication(app[0], app[1], app[2], bool.Parse(app[3]));
            }
            server.Start();
            Console.WriteLine("XConfig-UI device service at " + server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
