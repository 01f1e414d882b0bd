/*
 * Runs a Windows service as a separate mono-service process and tests it from outside.
 * MinoTixFixture is shared by all tests in the MinoTix collection. It copies the service build
 * into a temporary folder, rewrites its configuration, and writes registry values, device counters
 * and the server's printer and held-job lists. It also primes an SNMP agent and the TrapLog table
 * and hosts the plug-in service on port 8126, and only then starts the service process. Tests
 * either wait for lines that the hosted plug-in service writes into the server folder, or build
 * SNMPv1 trap packets by hand with the BER helpers and send them to UDP 162 on loopback.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Runs VelveTia MinoTix (116) as scripts/start-minotix does, under mono-service with its own
    /// configuration, against the PrintUsage server stand-in (hosted here), the SQL Server stand-in
    /// that keeps its trap log, an e-STUDIO device folder for the TESS_Lib stand-in (127.0.0.2, model
    /// SolvimexEb2) and an SNMP agent for the active trap requests (127.0.0.3:161). The device that
    /// sends traps is 127.0.0.1 (SolvimexEb3); the traps go to UDP 162.
    /// </summary>
    public class MinoTixFixture : IDisposable
    {
        public const string TrapPrinter = "127.0.0.1";
        /// <summary>
        /// The trailing dot lets callers append the remaining arcs, such as "4.1.1".
        /// </summary>
        public const string JobIdOid = "1.3.6.1.4.1.1129.2.3.50.1.3.31.1.1.";
        public readonly string Run;
        /// <summary>
        /// The two strings are the read and write communities. The tests read back values that the
        /// service sets.
        /// </summary>
        public readonly SnmpAgent.SnmpAgent Agent = new SnmpAgent.SnmpAgent("public", "private");
        private readonly ServiceHost host;
        private readonly Process service;

        public MinoTixFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "scripts", "start-minotix")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            // A fixture of its own is created here only to obtain the TrapLog connection string.
            SqlServerFixture sql = new SqlServerFixture();
            Run = Path.Combine(Path.GetTempPath(), "velvetia-minotix-" + Guid.NewGuid().ToString("N"));
            string bin = Path.Combine(Run, "service");
            Directory.CreateDirectory(bin);
            // Every file of the build output is copied, so the service runs from the run folder
            // with the configuration rewritten below.
            foreach (string file in Directory.GetFiles(Path.Combine(root, "116_VelveTiaMinoTix", "bin", "Debug", "net48")))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            string config = Path.Combine(bin, "VelveTia.MinoTix.exe.config");
            // Three values are cut down: 600000 becomes 2000, 1800000 becomes 3000, and
            // RequestCSVTime goes from 1000 to 100. The device folder is moved into the run
            // folder, and the SQL port follows SQLSERVER_PORT when it is set. The service address
            // moves from 8116 to 8126, which is the port this fixture hosts.
            File.WriteAllText(config, File.ReadAllText(config)
                .Replace("\"600000\"", "\"2000\"").Replace("\"1800000\"", "\"3000\"").Replace("key=\"RequestCSVTime\" value=\"1000\"", "key=\"RequestCSVTime\" value=\"100\"")
                .Replace("/var/lib/solvimex-devices", Path.Combine(Run, "devices"))
                .Replace("127.0.0.1,1433", "127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433"))
                .Replace("127.0.0.1:8116/", "127.0.0.1:8126/"));
            string key = Path.Combine(Run, "registry", "LocalMachine", "software", "printusage");
            Directory.CreateDirectory(key);
            File.WriteAllText(Path.Combine(key, "values.xml"),
                "<values><value name=\"InstallPath\" type=\"string\">" + Path.Combine(Run, "install") + "</value></values>");
            Directory.CreateDirectory(Path.Combine(Run, "devices", "127.0.0.2"));
            // After a title line and a header, the single row has 10 in the black small column and
            // 2 in the black large column.
            File.WriteAllText(Path.Combine(Run, "devices", "127.0.0.2", "counters.csv"),
                "USER SMALL LARGE COUNT\nUserId,Username,Domainname,Number,Copy Print Black small,Copy Print Black Large\n1,alice,,1,10,2\n");
            string server = Path.Combine(Run, "server");
            Directory.CreateDirectory(server);
            File.WriteAllText(Path.Combine(server, "printers.txt"),
                "127.0.0.1\tMFP-EB3\tSolvimexEb3\t\t0.10\t0.50\t0.02\n127.0.0.2\tMFP-EB2\tSolvimexEb2\t\t0.10\t0.50\t0.02\n127.0.0.3\tMFP-ACTIVE\tSolvimexEb3\t\t0.10\t0.50\t0.02\n");
            // j1 and j2 belong to the same user on different devices, and j3 to another user. The
            // card login test relies on this split.
            File.WriteAllText(Path.Combine(server, "heldjobs.txt"), "j1\tcarol\t127.0.0.1\t0\nj2\tcarol\t127.0.0.2\t1\nj3\tdave\t127.0.0.1\t0\n");

            // The device 127.0.0.3 holds jobs 1 to 3; the trap log has job 3 only.
            Agent.SetString(JobIdOid + "2.1.1", "\0\0\0\u0001");
            // Each job ID is four big-endian octets. The value at 4.1.1 starts at zero, and the
            // active-request test waits for it to change.
            Agent.SetString(JobIdOid + "3.1.1", "\0\0\0\u0003");
            Agent.SetString(JobIdOid + "4.1.1", "\0\0\0\0");
            Agent.Start(new IPEndPoint(IPAddress.Parse("127.0.0.3"), 161));
            using (SqlConnection connection = new SqlConnection(sql.ConnectionString("TrapLog")))
            {
                connection.Open();
                // Clearing both printers' rows keeps earlier runs from affecting the trap log
                // test. The inserted row leaves job 3 as the only logged job of MFP-ACTIVE.
                new SqlCommand("DELETE FROM TrapInfo WHERE OID1 IN ('MFP-EB3', 'MFP-ACTIVE')", connection).ExecuteNonQuery();
                new SqlCommand("INSERT INTO TrapInfo(OID1, OID2) VALUES ('MFP-ACTIVE', '00 00 00 03')", connection).ExecuteNonQuery();
            }

            // The host is opened before the service starts, so the service's first calls find it
            // listening.
            host = new ServiceHost(new PrintUsageServer.PlugInService(server), new Uri("http://127.0.0.1:8126/PlugInService"));
            host.AddServiceEndpoint(typeof(VelveTia.Contracts.IPlugInService), new BasicHttpBinding(), "");
            host.Open();
            System.Transactions.Transaction.Current = null; // Mono's ServiceHost.Open leaves an ambient transaction on the thread

            // --no-daemon keeps the service in the foreground, so this Process object is the
            // service itself. The lock file and working directory both live in the run folder.
            ProcessStartInfo start = new ProcessStartInfo("mono-service", "--no-daemon -l:" + Path.Combine(Run, "service.lock") + " -d:" + bin + " VelveTia.MinoTix.exe")
            {
                UseShellExecute = false,
                WorkingDirectory = bin
            };
            // MONO_IOMAP lets Mono match file paths regardless of case and backslashes.
            // MONO_REGISTRY_PATH points the service at the registry written above.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(Run, "registry");
            service = Process.Start(start);
        }

        /// <summary>Waits up to 30 s for a line of the server's file that passes the check.</summary>
        public string WaitForLine(string file, Func<string, bool> check)
        {
            string path = Path.Combine(Run, "server", file);
            // 300 polls 100 ms apart make the 30 s limit. Because the whole file is searched each
            // time, lines written before the call also match.
            for (int i = 0; i < 300; i++)
            {
                if (File.Exists(path))
                {
                    string line = File.ReadAllLines(path).FirstOrDefault(check);
                    if (line != null)
                        return line;
                }
                Thread.Sleep(100);
            }
            return null;
        }

        public void Dispose()
        {
            // WaitForExit makes sure the process has released its files before the folder is
            // deleted. Failing to delete it is tolerated.
            if (!service.HasExited)
                service.Kill();
            service.WaitForExit();
            host.Close();
            Agent.Dispose();
            try
            {
                Directory.Delete(Run, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// xUnit creates one MinoTixFixture for the collection and disposes it after the collection's
    /// tests, so they all share one running service.
    /// </summary>
    [CollectionDefinition("MinoTix")]
    public class MinoTixCollection : ICollectionFixture<MinoTixFixture> { }

    [Collection("MinoTix")]
    public class VelveTiaMinoTixTests
    {
        /// <summary>
        /// Trap binding OIDs are this prefix plus a final arc.
        /// </summary>
        private const string Trap = "1.3.6.1.4.1.1129.2.3.50.1.3.32.";
        private readonly MinoTixFixture minoTix;

        public VelveTiaMinoTixTests(MinoTixFixture minoTix)
        {
            this.minoTix = minoTix;
        }

        [Fact]
        public void CounterCsvOfAnEb2PrinterIsSentAsCopyJobs()
        {
            // The counter row is expected as two copy jobs for one user, told apart by paper size.
            // The A4 job carries the small column's 10.
            string a4 = minoTix.WaitForLine("jobs.txt", l => l.Contains("\"UserName\":\"alice\"") && l.Contains("\"PaperSize\":\"A4\""));
            string a3 = minoTix.WaitForLine("jobs.txt", l => l.Contains("\"UserName\":\"alice\"") && l.Contains("\"PaperSize\":\"A3\""));
            Assert.Contains("\"MonoPages\":10", a4);
            Assert.Contains("\"LogType\":\"C\"", a4);
            Assert.Contains("\"PrinterIp\":\"127.0.0.2\"", a4);
            // Large copy pages count half.
            Assert.Contains("\"MonoPages\":1", a3);
        }

        [Fact]
        public void PrintJobTrapIsPricedSentAndLogged()
        {
            // Seconds since the Unix epoch, so the trap's time binding is current.
            int now = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            SendTrap(new List<byte[]>
            {
                Binding(Trap + "2", Octets(0, 0, 0, 9)),
                Binding(Trap + "3", Int(9)),
                Binding(Trap + "4", Text("bob")),
                Binding(Trap + "6", Int(now)),
                Binding(Trap + "7", Int(2)),
                Binding(Trap + "11", Int(0)),
                Binding(Trap + "14", Tlv(0x04, Encoding.Unicode.GetBytes("report.docx"))),
                Binding(Trap + "39", Int(1)),
                Binding(Trap + "52", Int(1)),
                Binding(Trap + "53", Int(3)),
                Binding(Trap + "65", Int(2)),
                Binding(Trap + "77", Int(1)),
                Binding(Trap + "89", Int(1)),
                Binding(Trap + "101", Int(0)),
                Binding(Trap + "113", Int(0))
            });
            // The expected jobs.txt line holds the job's JSON followed by the price fields.
            string job = minoTix.WaitForLine("jobs.txt", l => l.Contains("\"UserName\":\"bob\""));
            Assert.NotNull(job);
            Assert.Contains("\"LogType\":\"P\"", job);
            Assert.Contains("\"MonoPages\":3", job);
            Assert.Contains("\"PlugInJobId\":\"00 00 00 09\"", job);
            Assert.EndsWith("cost=0.36 mono=0.30 color=0.00 paper=0.06", job);
            using (SqlConnection connection = new SqlConnection(new SqlServerFixture().ConnectionString("TrapLog")))
            {
                connection.Open();
                // The job ID is expected in the log as the four trap octets written in spaced
                // hexadecimal, under the printer name that printers.txt gives 127.0.0.1.
                Assert.Equal("bob", new SqlCommand("SELECT OID4 FROM TrapInfo WHERE OID1 = 'MFP-EB3' AND OID2 = '00 00 00 09'", connection).ExecuteScalar());
            }
        }

        [Fact]
        public void CardLoginTrapReleasesTheUsersHeldJobs()
        {
            SendTrap(new List<byte[]>
            {
                Binding(Trap + "2", Octets(0, 0, 0, 10)),
                Binding(Trap + "4", Text("carol")),
                Binding(Trap + "7", Int(8)),
                Binding(Trap + "8", Int(2)),
                Binding(Trap + "10", Int(1)),
                Binding(Trap + "11", Int(0))
            });
            Assert.NotNull(minoTix.WaitForLine("released.txt", l => l == "j1\t127.0.0.1"));
            Assert.NotNull(minoTix.WaitForLine("released.txt", l => l == "j2\t127.0.0.1"));
            // The read succeeds because the waits above have already shown that released.txt
            // exists.
            Assert.Null(File.ReadAllLines(Path.Combine(minoTix.Run, "server", "released.txt")).FirstOrDefault(l => l.StartsWith("j3")));
        }

        [Fact]
        public void JobsMissingFromTheTrapLogAreRequestedAgain()
        {
            // Job 3 is in the log, so the last request is for job 2.
            for (int i = 0; i < 300 && minoTix.Agent.GetText(MinoTixFixture.JobIdOid + "4.1.1") != "\0\0\0\u0002"; i++)
                Thread.Sleep(100);
            // The service is expected to write the requested job ID into 4.1.1 through the agent.
            // The loop above allows it up to 30 s.
            Assert.Equal("\0\0\0\u0002", minoTix.Agent.GetText(MinoTixFixture.JobIdOid + "4.1.1"));
        }

        private static void SendTrap(List<byte[]> bindings)
        {
            // Builds an SNMPv1 Trap-PDU: enterprise OID, agent address set to the trap printer,
            // generic trap 6, specific trap 1, a time-ticks value of 0, then the bindings list.
            byte[] pdu = Tlv(0xA4, Concat(
                Tlv(0x06, OidBytes("1.3.6.1.4.1.1129.2.3.50")),
                Tlv(0x40, IPAddress.Parse(MinoTixFixture.TrapPrinter).GetAddressBytes()),
                Int(6), Int(1), Tlv(0x43, new byte[] { 0 }),
                Tlv(0x30, Concat(bindings.ToArray()))));
            // The outer message is a sequence of version 0, which is SNMPv1, the "public"
            // community and the PDU. It goes as one UDP datagram to loopback port 162.
            byte[] message = Tlv(0x30, Concat(Int(0), Text("public"), pdu));
            using (UdpClient udp = new UdpClient())
                udp.Send(message, message.Length, new IPEndPoint(IPAddress.Loopback, 162));
        }

        private static byte[] Binding(string oid, byte[] value)
        {
            // A varbind is a sequence of the OID and a value that the caller has already encoded.
            return Tlv(0x30, Concat(Tlv(0x06, OidBytes(oid)), value));
        }

        private static byte[] Int(int value)
        {
            // Reverses BitConverter's bytes so that on a little-endian host the most significant
            // byte comes first.
            byte[] b = Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray();
            int skip = 0;
            // Drops leading bytes that only repeat the sign, keeping at least one. For example, 9
            // gives 02 01 09, 128 keeps 00 80 so it is not read as negative, and -1 gives 02 01
            // FF.
            while (skip < 3 && ((b[skip] == 0 && b[skip + 1] < 0x80) || (b[skip] == 0xff && b[skip + 1] >= 0x80)))
                skip++;
            return Tlv(0x02, b.Skip(skip).ToArray());
        }

        private static byte[] Text(string text)
        {
            // ASCII means characters outside that range are not kept as they are. The file name
            // binding above passes UTF-16 bytes through Tlv instead.
            return Tlv(0x04, Encoding.ASCII.GetBytes(text));
        }

        private static byte[] Octets(params byte[] octets)
        {
            return Tlv(0x04, octets);
        }

        private static byte[] OidBytes(string oid)
        {
            // Every arc must parse as uint, so an empty arc, such as one left by a trailing dot,
            // throws here.
            uint[] n = oid.Split('.').Select(uint.Parse).ToArray();
            // The first two arcs share one byte, so "1.3" becomes 40 × 1 + 3 = 43. This assumes
            // that value fits in a byte.
            List<byte> bytes = new List<byte> { (byte)(n[0] * 40 + n[1]) };
            foreach (uint v in n.Skip(2))
            {
                List<byte> part = new List<byte> { (byte)(v & 0x7f) };
                // Each further arc is written in base 128, most significant group first, with the
                // high bit set on all but the last byte. For example, 1129 = 8 × 128 + 105 gives
                // 0x88 0x69.
                for (uint r = v >> 7; r > 0; r >>= 7)
                    part.Insert(0, (byte)(0x80 | (r & 0x7f)));
                bytes.AddRange(part);
            }
            return bytes.ToArray();
        }

        private static byte[] Tlv(byte tag, byte[] content)
        {
            List<byte> bytes = new List<byte> { tag };
            // Lengths below 128 take one byte. Longer ones use 0x82 and two length bytes, which
            // covers contents up to 65535 bytes.
            if (content.Length < 0x80)
                bytes.Add((byte)content.Length);
            else
                bytes.AddRange(new byte[] { 0x82, (byte)(content.Length >> 8), (byte)content.Length });
            bytes.AddRange(content);
            return bytes.ToArray();
        }

        private static byte[] Concat(params byte[][] parts)
        {
            // Joins already encoded parts in order, without adding any tag.
            return parts.SelectMany(p => p).ToArray();
        }
    }
}
