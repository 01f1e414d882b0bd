using System;
using System.Net;
using System.Net.Sockets;
using AbacusMFPCommonLib;

namespace AbacusSatelliteServerSettings
{
    /// <summary>
    /// The satellite server's own name and address, and the settings it keeps for itself and for the
    /// main Abacus server (registry key of the satellite server module).
    /// </summary>
    public static class AppSettings
    {
        public static string GetHostName()
        {
            return Dns.GetHostName();
        }

        public static string GetHostIPAddress()
        {
            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                    return address.ToString();
            }
            return IPAddress.Loopback.ToString();
        }

        public static int GetSatelliteServerPort()
        {
            return new SettingsReader(eModuleType.SatelliteServer).QueryDWORDvalue("SatelliteServerPort", 80);
        }

        public static string GetAbacusServerAddress()
        {
            return new SettingsReader(eModuleType.SatelliteServer).QueryStringvalue("ServerAddress", "localhost");
        }

        public static int GetAbacusServerPort()
        {
            return new SettingsReader(eModuleType.SatelliteServer).QueryDWORDvalue("ServerPort", 80);
        }
    }
}
