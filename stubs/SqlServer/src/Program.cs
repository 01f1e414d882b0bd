// Stand-in for Microsoft SQL Server (see README, "Stand-ins"): listens on 127.0.0.1 and speaks the
// part of the TDS protocol that System.Data.SqlClient uses, handing the work on to PostgreSQL.
// It also answers the SQL Server Browser's instance look-up (UDP), so that a named instance such
// as .\Abacus leads to it. Settings (App.config appSettings, or Key=Value arguments): Port,
// BrowserPort, PostgreSQL (Npgsql connection string of the database that holds one schema per SQL
// Server database).
using System;
using System.Configuration;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string port = ConfigurationManager.AppSettings["Port"] ?? "1433";
            string browserPort = ConfigurationManager.AppSettings["BrowserPort"] ?? "1434";
            string pg = ConfigurationManager.AppSettings["PostgreSQL"];
            foreach (string arg in args)
            {
                if (arg.StartsWith("Port=", StringComparison.OrdinalIgnoreCase)) port = arg.Substring(5);
                if (arg.StartsWith("PostgreSQL=", StringComparison.OrdinalIgnoreCase)) pg = arg.Substring(11);
                if (arg.StartsWith("BrowserPort=", StringComparison.OrdinalIgnoreCase)) browserPort = arg.Substring(12);
            }
            new Thread(() => Browser(int.Parse(browserPort), port)) { IsBackground = true }.Start();
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(port));
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                TdsSession session = new TdsSession(client.GetStream(), pg);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }

        // SQL Server Resolution Protocol: a client asks for an instance (0x04 + name) and is told the
        // TCP port (0x05 + length + "ServerName;..;InstanceName;..;..;tcp;port;;").
        private static void Browser(int browserPort, string port)
        {
            try
            {
                UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, browserPort));
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = udp.Receive(ref from);
                    if (request.Length < 1 || request[0] != 0x04) continue;
                    string instance = Encoding.ASCII.GetString(request, 1, request.Length - 1).TrimEnd('\0');
                    byte[] data = Encoding.ASCII.GetBytes("ServerName;" + Environment.MachineName + ";InstanceName;" + instance +
                                                          ";IsClustered;No;Version;11.0.0.1;tcp;" + port + ";;");
                    byte[] reply = new byte[data.Length + 3];
                    reply[0] = 0x05;
                    reply[1] = (byte)data.Length;
                    reply[2] = (byte)(data.Length >> 8);
                    Array.Copy(data, 0, reply, 3, data.Length);
                    udp.Send(reply, reply.Length, from);
                }
            }
            catch (SocketException ex)
            {
                Console.Error.WriteLine("No instance look-up on UDP port " + browserPort + ": " + ex.Message);
            }
        }
    }
}
