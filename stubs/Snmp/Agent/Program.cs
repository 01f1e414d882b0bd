using System;
using System.IO;
using System.Net;
using System.Threading;

namespace SnmpAgent
{
    /// <summary>
    /// SnmpAgent.exe &lt;address&gt;[:&lt;port&gt;] &lt;mib file&gt; [&lt;v3 user&gt; MD5|SHA|none &lt;auth password&gt; DES|AES|none &lt;privacy password&gt;]:
    /// a device's SNMP agent on UDP (port 161 by default), communities public (read) and private (write), and the
    /// SNMPv3 user when one is given, with the MIB of the file (lines "oid int|string|oid value"); after each SET the
    /// file holds the MIB as it now is. Runs until killed.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string[] address = args[0].Split(':');
            string file = args[1];
            SnmpAgent agent = new SnmpAgent("public", "private");
            agent.Load(File.ReadAllLines(file));
            if (args.Length > 6)
                agent.AddUser(args[2], args[3], args[4], args[5], args[6]);
            agent.Changed += () => File.WriteAllLines(file, agent.Lines());
            agent.Start(new IPEndPoint(IPAddress.Parse(address[0]), address.Length > 1 ? int.Parse(address[1]) : 161));
            Console.WriteLine("SNMP agent on udp " + args[0] + " with the MIB of " + file);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
