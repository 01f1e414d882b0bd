using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Abacus.DataAccess;
using AbacusMFPCommonLib;
using AbacusSessionManager;
using OXPd.Domain.ServiceDiscovery;

namespace Abacus.HP
{
    /// <summary>
    /// What the OXPd clients, the agent services and the HP pages share: the session of an HP device (its
    /// server context is the device's IP address), the ids of this server's agent records, the device's
    /// OXPd services and the addresses of this server's agents and prompt page.
    /// </summary>
    public static class HPHelper
    {
        private const string AgentsPath = "/AbacusAuth/HPAgents/";

        /// <summary>
        /// The session of the device at this address, made from its row in the database when it has none;
        /// null when the database knows no device there.
        /// </summary>
        public static AbacusSharpSession EnsureDeviceSession(string deviceAddress)
        {
            AbacusSharpSession session = AbacusWebEnvironment.Instance.GetDeviceFromSession(deviceAddress) as AbacusSharpSession;
            if (session != null && session.Device != null)
                return session;
            CMPFDeviceSettings device = AbacusDataAccessManager.Instance.GetDeviceByIP(deviceAddress);
            if (device == null)
                return null;
            if (session == null)
                session = new AbacusSharpSession();
            session.Device = device;
            AbacusWebEnvironment.Instance.AddOrUpdateDeviceToSession(session);
            return session;
        }

        /// <summary>Seconds a login at an HP device counts for the device's next sign-in.</summary>
        public static int HPLoginTimeoutInSecond()
        {
            return 60;
        }

        /// <summary>The application the device opens once a user is signed in.</summary>
        public static string UIConfigurationAgentRecordID()
        {
            return "6c80c059-f3f1-4dce-90d4-fbb4902e9601";
        }

        public static string AuthenticationAgentRecordID()
        {
            return "04b1e0d1-e423-47a2-a3ea-8e3b55acf06a";
        }

        public static string AuthorizationAgentRecordID()
        {
            return "9285bd80-bc5d-4d54-bb8b-9bbd458c5431";
        }

        public static string StatisticsAgentRecordID()
        {
            return "0baa80ac-2356-4cc0-bd7f-69d27f13682f";
        }

        // The USB vendor and product ids of the proximity card readers a device may own.
        public static int RFIDeasProximityAccessoriesVendorID() { return 0x0C27; }

        public static int RFIDeasProximityAccessoriesProductID() { return 0x3BFA; }

        public static int HPProximityAccessoriesVendorID() { return 0x03F0; }

        public static int HPProximityAccessoriesProductID() { return 0x0A2A; }

        /// <summary>
        /// The OXPd services of the device at this address, from its discovery address on the device's
        /// HTTPS port (the OXPdAgent setting DevicePort, 443 by default).
        /// </summary>
        public static OXPdDiscoveryTree GetOXPdDiscoveryTree(string deviceAddress)
        {
            int port = new SettingsReader(eModuleType.OXPdAgent).QueryDWORDvalue("DevicePort", 443);
            return new OXPdDiscoveryTree(new Uri("https://" + deviceAddress.Trim() + ":" + port + "/oxpd/discovery"));
        }

        /// <summary>HP devices serve OXPd with certificates of their own making, so any certificate is taken.</summary>
        public static bool RemoteCertificateValidate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return true;
        }

        private static string AgentUrl(string server, int port, string page)
        {
            return "http://" + server + ":" + port + AgentsPath + page;
        }

        public static string URLAccessoriesCallbackHandlerService(string server, int port)
        {
            return AgentUrl(server, port, "AccessoriesCallbackHandlerService.svc");
        }

        public static string URLStatisticsAgentService(string server, int port)
        {
            return AgentUrl(server, port, "StatisticsAgentService.svc");
        }

        public static string URLAuthorizationAgentService(string server, int port)
        {
            return AgentUrl(server, port, "AuthorizationAgentService.svc");
        }

        public static string URLAuthenticationAgentService(string server, int port)
        {
            return AgentUrl(server, port, "AuthenticationAgentService.svc");
        }

        /// <summary>The sign-in page the device shows when its agent asks for a prompt; with a number keypad for PINs.</summary>
        public static string URLAuthenticationUserPromptTarget(string server, int port, bool numKeypad)
        {
            return AgentUrl(server, port, "Default.aspx" + (numKeypad ? "?keypad=number" : string.Empty));
        }
    }
}
