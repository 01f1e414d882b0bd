/*
 * Registers and removes an authentication agent record on a printer through its OXPd
 * Authentication service, so that sign-in at the device goes to a SOAP agent and a browser prompt
 * on the configured server. The constructor checks the device address, stores the device and
 * server settings and applies process-wide HTTP options. It then loads the OXPd discovery tree and
 * creates the authentication proxy that both public methods use. RegisterAuthenticationAgentRecord
 * sends the record built by PrepareAuthenticationAgent, and UnRegisterAuthenticationAgentRecord
 * removes it by the same record ID. Errors are logged and rethrown.
 */
using MirrorPlus.FrameWork.LogManagement;
using OXPd.Helpers;
using OXPd.Domain.ServiceDiscoveryProxies;
using OXPd.Domain.ServiceDiscovery;
using OXPd.Service.Authentication;
using System.Net;
using System;
using System.Net.Security;

namespace Abacus.HP.OxpdServiceClients
{
    public class AuthenticationClient
    {
        private string deviceAddress = "";
        private string adminPassword = "";
        private string authServerIPAddress = "";
        private int authServerPort;

        OXPdDiscoveryTree discoveryTree;

        AuthenticationProxyFactory authenticationProxyFactory;
        IAuthenticationProxy authenticationProxy;

        /// <summary>
        /// Only DeviceAddress is validated, and a null or empty value is rejected; the other
        /// arguments are stored unchecked and feed the agent and prompt URLs built later.
        /// </summary>
        public AuthenticationClient(string DeviceAddress, string AdminPassword, string ServerIPorName, int ServerPort)
        {

            if (DeviceAddress == null || DeviceAddress == string.Empty)
            {
                throw new ArgumentNullException("DeviceAddress");
            }

            deviceAddress = DeviceAddress;
            adminPassword = AdminPassword;
            authServerIPAddress = ServerIPorName;
            authServerPort = ServerPort;
            
            // These ServicePointManager settings are static and reach every HTTPS request in the
            // process; POST bodies are sent without first waiting for a 100-Continue reply.
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(HPHelper.RemoteCertificateValidate);
            ServicePointManager.Expect100Continue = false;
            
            try
            {
                LogManager.Trace("bacus.HP.OxpdServiceClients.AuthenticationClient initializing HPHelper.GetOXPdDiscoveryTree", TraceCategoryType.Detailed, new string[0]);
                // The discovery tree has to exist before the proxy is created from it; on any
                // failure the constructor logs the exception and rethrows it.
                discoveryTree = HPHelper.GetOXPdDiscoveryTree(deviceAddress);

                authenticationProxyFactory = new AuthenticationProxyFactory();
                LogManager.Trace("bacus.HP.OxpdServiceClients.AuthenticationClient initializing authenticationProxy", TraceCategoryType.Detailed, new string[0]);
                authenticationProxy = authenticationProxyFactory.CreateProxy(discoveryTree, deviceAddress, adminPassword);
            }
            catch (Exception ex)
            {
                LogManager.Trace("bacus.HP.OxpdServiceClients.AuthenticationClient() failed", ex);
                throw (ex);
            }
        }

        /// <summary>
        /// numKeypad is only passed on to the user prompt URL builder; the method returns true once
        /// the device accepts the record, and otherwise the exception is logged and rethrown.
        /// </summary>
        public bool RegisterAuthenticationAgentRecord(bool numKeypad)
        {
            bool result;
            try
            {
                LogManager.Trace("Registering AuthenticationAgentRecord to {0}", TraceCategoryType.Detailed, new string[] { authenticationProxy.Hostname });

                authenticationProxy.RegisterAuthenticationAgent(PrepareAuthenticationAgent(deviceAddress, numKeypad));
                result = true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("Abacus.HP.OxpdServiceClients.AuthenticationClient: RegisterAuthenticationAgentRecord failed", ex);
                throw (ex);
            }
            return result;
        }
        public bool UnRegisterAuthenticationAgentRecord()
        {
            bool result;
            try
            {
                LogManager.Trace("Removing AuthenticationAgentRecord to {0}", TraceCategoryType.Detailed, new string[] { authenticationProxy.Hostname });
                // Removal is keyed by AuthenticationAgentRecordID, the same ID that
                // PrepareAuthenticationAgent writes into the record, so this undoes
                // RegisterAuthenticationAgentRecord.
                authenticationProxy.UnregisterAuthenticationAgent(HPHelper.AuthenticationAgentRecordID());
                result = true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("Abacus.HP.OxpdServiceClients.AuthenticationClient: RegisterAuthenticationAgentRecord failed", ex);
                throw (ex);
            }
            return result;
        }

        private AuthenticationAgentRecord PrepareAuthenticationAgent(string DeviceIPAdress, bool numKeypad)
        {
            AuthenticationAgentRecord o = new AuthenticationAgentRecord();
            try
            {
                o.id = HPHelper.AuthenticationAgentRecordID();

                o.name = "Abacus Authentication Agent Record";
                
                // The name and the description are each a one-element array holding a single en-US
                // entry.
                o.localizedName = new OXPd.Common.LocalizedString[1];
                o.localizedName[0] = new OXPd.Common.LocalizedString();
                o.localizedName[0].code = "en-US";
                o.localizedName[0].value = "Abacus Login";
                o.localizedDescription = new OXPd.Common.LocalizedString[1];
                o.localizedDescription[0] = new OXPd.Common.LocalizedString();
                o.localizedDescription[0].code = "en-US";
                o.localizedDescription[0].value = "Abacus Authentication Agent";
                
                o.authenticationAgent = new OXPd.Common.WebResourceWithTimeout();
                // The SOAP agent endpoint is built from the server address and port given to the
                // constructor, and 60 is used for both the connection and the response timeout.
                o.authenticationAgent.uri = HPHelper.URLAuthenticationAgentService(authServerIPAddress,authServerPort);
                o.authenticationAgent.binding = OXPd.Common.Binding.soap;
                o.authenticationAgent.connectionTimeout = 60;
                o.authenticationAgent.responseTimeout = 60;
                
                o.enablePrePromptCheck = true;
                // The context ID and the prompt's initial POST string both use the trimmed device
                // address, e.g. " dev01 " gives serverContextId "dev01" and the query
                // "ServerContextId=dev01".
                o.serverContextId = DeviceIPAdress.Trim();
                o.userPromptTarget = new OXPd.Common.BrowserTargetCommon();
                o.userPromptTarget.initialPostQueryFormatString = "ServerContextId=" + DeviceIPAdress.Trim();
                o.userPromptTarget.webApplication = new OXPd.Common.WebResource();
                o.userPromptTarget.webApplication.uri = HPHelper.URLAuthenticationUserPromptTarget(authServerIPAddress, authServerPort, numKeypad);
                o.userPromptTarget.webApplication.binding = OXPd.Common.Binding.browser;

                // Sign-out notifications are turned on, with up to 5 retries and a retry interval
                // of 60.
                o.enableSignoutNotification = true;
                o.signoutNotificationMaxRetries = 5;
                o.signoutNotificationRetryInterval = 60;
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
