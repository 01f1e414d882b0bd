/*
 * Registers and removes a statistics agent record on a printer through its OXPd Statistics
 * service, so the device reports usage to a SOAP agent on the configured server. The constructor
 * checks the device address, stores the device and server settings and applies process-wide HTTP
 * options. It then loads the OXPd discovery tree and creates the statistics proxy that both public
 * methods use. RegisterStatisticsAgentRecord sends the record from PrepareStatisticsAgent, and
 * UnRegisterStatisticsAgentRecord removes it by the same helper ID. Failures are traced and
 * rethrown, so each method either returns true or throws.
 */
using MirrorPlus.FrameWork.LogManagement;
using OXPd.Helpers;
using OXPd.Domain.ServiceDiscoveryProxies;
using OXPd.Domain.ServiceDiscovery;
using OXPd.Service.Statistics;
using System.Net;
using System;
using System.Net.Security;

namespace Abacus.HP.OxpdServiceClients
{
    public class StatisticsClient
    {
        private string deviceAddress = "";
        private string adminPassword = "";
        private string authServerIPAddress = "";
        private int authServerPort;

        OXPdDiscoveryTree discoveryTree;

        StatisticsProxyFactory statisticsProxyFactory;
        IStatisticsProxy statisticsProxy;

        /// <summary>
        /// Only DeviceAddress is validated; a null or empty value throws ArgumentNullException
        /// before any state is stored.
        /// </summary>
        public StatisticsClient(string DeviceAddress, string AdminPassword, string ServerIPorName, int ServerPort)
        {
            if (DeviceAddress == null || DeviceAddress == string.Empty)
            {
                throw new ArgumentNullException("DeviceAddress");
            }

            deviceAddress = DeviceAddress;
            adminPassword = AdminPassword;
            authServerIPAddress = ServerIPorName;
            authServerPort = ServerPort;
            
            // These ServicePointManager settings are static, so they affect every HTTPS request in
            // the process, and POST bodies go out without a 100-Continue wait.
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(HPHelper.RemoteCertificateValidate);
            ServicePointManager.Expect100Continue = false;
            
            try
            {
                LogManager.Trace("Abacus.HP.OxpdServiceClients.StatisticsClient initializing HPHelper.GetOXPdDiscoveryTree", TraceCategoryType.Detailed, new string[0]);
                // The discovery tree must be loaded before the proxy is created from it; any
                // failure here is traced and rethrown.
                discoveryTree = HPHelper.GetOXPdDiscoveryTree(deviceAddress);

                statisticsProxyFactory = new StatisticsProxyFactory();
                LogManager.Trace("Abacus.HP.OxpdServiceClients.StatisticsClient initializing statisticsClient", TraceCategoryType.Detailed, new string[0]);
                statisticsProxy = statisticsProxyFactory.CreateProxy(discoveryTree, deviceAddress, adminPassword);
            }
            catch (Exception ex)
            {
                LogManager.Trace("bacus.HP.OxpdServiceClients.StatisticsClient() failed", ex);
                throw (ex);
            }

        }

        public bool RegisterStatisticsAgentRecord()
        {
            bool result;
            try
            {
                LogManager.Trace("Registering StatisticsAgentRecord to {0}", TraceCategoryType.Detailed, new string[] { statisticsProxy.Hostname });
                // The record is built fresh on each call from the stored device address; true
                // means the device accepted it.
                statisticsProxy.RegisterStatisticsAgent(PrepareStatisticsAgent(deviceAddress));
                result = true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("Abacus.HP.OxpdServiceClients.StatisticsClient: RegisterStatisticsAgentRecord failed", ex);
                throw (ex);
            }
            return result;
        }
        public bool UnRegisterStatisticsAgentRecord()
        {
            bool result;
            try
            {
                LogManager.Trace("Removing StatisticsAgentRecord to {0}", TraceCategoryType.Detailed, new string[] { statisticsProxy.Hostname });
                // The agent record is removed first by StatisticsAgentRecordID, then
                // UnregisterAllCriticalStatisticsAgents is called; if the first call throws, the
                // second is never reached.
                statisticsProxy.UnregisterStatisticsAgent(HPHelper.StatisticsAgentRecordID());
                statisticsProxy.UnregisterAllCriticalStatisticsAgents();
                result = true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("Abacus.HP.OxpdServiceClients.StatisticsClient: UnRegisterStatisticsAgentRecord failed", ex);
                throw (ex);
            }
            return result;
        }

        private StatisticsAgentRecord PrepareStatisticsAgent(string DeviceIPAdress)
        {
            StatisticsAgentRecord o = new StatisticsAgentRecord();
            try
            {
                o.dataPersistenceFrequency = PersistenceFrequency.session;
                
                // This record ID matches the one UnRegisterStatisticsAgentRecord removes; the name
                // and the description are each a single en-US entry.
                o.id = HPHelper.StatisticsAgentRecordID();
                o.name = "Abacus Statistic Agent Record";
                o.localizedName = new OXPd.Common.LocalizedString[1];
                o.localizedName[0] = new OXPd.Common.LocalizedString();
                o.localizedName[0].code = "en-US";
                o.localizedName[0].value = "Abacus Tracking";
                o.localizedDescription = new OXPd.Common.LocalizedString[1];
                o.localizedDescription[0] = new OXPd.Common.LocalizedString();
                o.localizedDescription[0].code = "en-US";
                o.localizedDescription[0].value = "Abacus Tracking";
                
                // The server context ID is the trimmed device address, e.g. "dev01 " becomes
                // "dev01".
                o.serverContextId = DeviceIPAdress.Trim();
                
                // Printed-sheet and scanned-sheet delivered notifications are both off, and
                // ackRequiredForDelete is false.
                o.enablePrintedSheetDeliveredNotification = false;
                o.enableScannedSheetDeliveredNotification = false;
                // The agent endpoint uses the constructor's server address and port, with 60 for
                // both timeouts and up to 5 consecutive retries at a retry interval of 60.
                o.statisticsAgent = new OXPd.Common.WebResourceWithTimeoutAndRetry();
                o.statisticsAgent.binding = OXPd.Common.Binding.soap;
                o.statisticsAgent.uri =HPHelper.URLStatisticsAgentService(authServerIPAddress,authServerPort);
                o.ackRequiredForDelete = false;
                o.statisticsAgent.networkCredentials = null;
                o.statisticsAgent.connectionTimeout = 60;
                o.statisticsAgent.responseTimeout = 60;
                o.statisticsAgent.maxConsecutiveRetries = 5;
                o.statisticsAgent.retryInterval = 60;
            }
            catch (Exception ex)
            {
                LogManager.Trace(":PrepareAuthenticationAgent() failed", ex);
                throw (ex);
            }
            return o;
        }
    }
}
