using System.Net;
using System.Net.Sockets;

namespace VelveTia.Common
{
    public static partial class Utility
    {
        /// <summary>The product's install folder (registry value InstallPath).</summary>
        public static string GetInstallPath()
        {
            return RegConfigHelper.GetRegistyValue(RegConfigHelper.GetRegistyPath(RegConfigHelper.PathMode.LocalMachine), "InstallPath");
        }

        /// <summary>
        /// The PrintUsage database's connection string (registry value DBConnStr); server gets the
        /// kind of database (registry value DBServer): "1000" Access, "2000" SQL Server, "4000" ODBC.
        /// </summary>
        public static string GetDbConnStr(out string server)
        {
            string path = RegConfigHelper.GetRegistyPath(RegConfigHelper.PathMode.LocalMachine);
            server = RegConfigHelper.GetRegistyValue(path, "DBServer");
            return RegConfigHelper.GetRegistyValue(path, "DBConnStr");
        }

        /// <summary>The folder of the printed jobs' content images: Content in the install folder.</summary>
        public static string GetContentPath()
        {
            return System.IO.Path.Combine(GetInstallPath(), "Content");
        }

        /// <summary>The host's first IPv4 address; empty when it has none.</summary>
        public static string GetIPbyHostName(string hostName)
        {
            foreach (IPAddress address in Dns.GetHostAddresses(hostName))
                if (address.AddressFamily == AddressFamily.InterNetwork)
                    return address.ToString();
            return string.Empty;
        }
    }
}
