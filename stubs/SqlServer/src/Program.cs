// Stand-in for Microsoft SQL Server (see README, "Stand-ins"): listens on 127.0.0.1 and speaks the
// part of the TDS protocol that System.Data.SqlClient uses, handing the work on to PostgreSQL.
// Settings (App.config appSettings, or Key=Value arguments): Port, PostgreSQL (Npgsql connection
// string of the database that holds one schema per SQL Server database).
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string port = ConfigurationManager.AppSettings["Port"] ?? "1433";
            string pg = ConfigurationManager.AppSettings["PostgreSQL"];
            foreach (string arg in args)
            {
                if (arg.StartsWith("Port=", StringComparison.OrdinalIgnoreCase)) port = arg.Substring(5);
                if (arg.StartsWith("PostgreSQL=", StringComparison.OrdinalIgnoreCase)) pg = arg.Substring(11);
            }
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
    }
}
