/*
 * Sets and clears the authorization configuration on a printer through its OXPd Authorization
 * service, pointing permission checks at a SOAP agent on the configured server. The constructor
 * checks the device address, stores the device and server settings and applies process-wide HTTP
 * options. It then loads the OXPd discovery tree and creates the authorization proxy that both
 * public methods use. SetAuthorizationConfiguration sends the configuration built by
 * PrepareAuthorizationProxyConfiguration, while RemoveAuthorizationConfiguration sends null in its
 * place.
 */
using MirrorPlus.FrameWork.LogManagement;
using OXPd.Helpers;
using OXPd.Domain.ServiceDiscoveryProxies;
using OXPd.Domain.ServiceDiscovery;
using OXPd.Service.Authorization;
using System.Net;
using System;
using System.Net.Security;

namespace Abacus.HP.OxpdServiceClients
{
    public class AuthorizationClient
    {
        private string deviceAddress = "";
        private string adminPassword = "";
        private string authServerIPAddress = "";
        private int authServerPort;

        OXPdDiscoveryTree discoveryTree;

        AuthorizationProxyFactory authorizationProxyFactory;
        IAuthorizationProxy authorizationProxy;

        /// <summary>
        /// A null or empty DeviceAddress is traced and rejected with ArgumentNullException before
        /// any setting is stored or any network call is made.
        /// </summary>
        public AuthorizationClient(string DeviceAddress, string AdminPassword, string ServerIPorName, int ServerPort)
        {
            // Save device IP,AdminPassword and target server IP + port
            if (DeviceAddress == null || DeviceAddress == string.Empty)
            {
                LogManager.Trace("DeviceAddress is blank or null", TraceCategoryType.Info, new string[0]);
                throw new ArgumentNullException("DeviceAddress");
            }

            deviceAddress = DeviceAddress;
            adminPassword = AdminPassword;
            authServerIPAddress = ServerIPorName;
            authServerPort = ServerPort;
            
            // Static ServicePointManager settings affect every HTTPS request in the process, and
            // POST bodies are sent without a 100-Continue wait.
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(HPHelper.RemoteCertificateValidate);
            ServicePointManager.Expect100Continue = false;

            // Initialize
            try
            {
                LogManager.Trace("AuthorizationClient: Initializing HPHelper.GetOXPdDiscoveryTree", TraceCategoryType.Detailed, new string[0]);
                // The proxy factory needs the discovery tree fetched here; any failure in either
                // step is traced and rethrown from the constructor.
                discoveryTree = HPHelper.GetOXPdDiscoveryTree(deviceAddress);
                
                LogManager.Trace("AuthorizationClient: Creating Authentication Proxy..", TraceCategoryType.Detailed, new string[0]);
                authorizationProxyFactory = new AuthorizationProxyFactory();
                authorizationProxy = authorizationProxyFactory.CreateProxy(discoveryTree, deviceAddress, adminPassword);
            }
            catch (Exception ex)
            {
                LogManager.Trace("bacus.HP.OxpdServiceClients.AuthorizationClient() failed", ex, new string[0]);
                throw (ex);
            }

        }

        /// <summary>
        /// Returns true when the device accepts the configuration; otherwise the exception is
        /// traced and rethrown, so false is never returned.
        /// </summary>
        public bool SetAuthorizationConfiguration()
        {
            bool result;
            try
            {
                LogManager.Trace("Registering Authorization configuration to {0}", TraceCategoryType.Detailed, new string[] { authorizationProxy.Hostname });

                authorizationProxy.SetConfiguration(PrepareAuthorizationProxyConfiguration());
                result = true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("Abacus.HP.OxpdServiceClients.AuthrizationClient: SetAuthorizationConfiguration failed", ex, new string[0]);
                throw (ex);
            }
            return result;
        }
        public bool RemoveAuthorizationConfiguration()
        {
            bool result;
            try
            {
                LogManager.Trace("Removing AuthenticationAgentRecord to {0}", TraceCategoryType.Detailed, new string[] { authorizationProxy.Hostname });
                // Clearing works by passing null as the configuration; as with setting it, success
                // returns true and any exception is traced and rethrown.
                authorizationProxy.SetConfiguration(null);
                result = true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("Abacus.HP.OxpdServiceClients.AuthenticationClient: RegisterAuthenticationAgentRecord failed", ex);
                throw (ex);
            }
            return result;
        }

        private ProxyConfiguration PrepareAuthorizationProxyConfiguration()
        {
            ProxyConfiguration o = new ProxyConfiguration();
            try
            {
                // The configuration ID and the authorization agent URL come from helpers, and the
                // URL uses the server address and port stored by the constructor.
                o.id = HPHelper.AuthorizationAgentRecordID();

                o.name = "Abacus Authorization";

                o.localizedName = new OXPd.Common.LocalizedString[1];
                o.localizedName[0] = new OXPd.Common.LocalizedString();
                o.localizedName[0].code = "en-ES";
                o.localizedName[0].value = "Abacus Authorization";

                o.localizedDescription = new OXPd.Common.LocalizedString[1];
                o.localizedDescription[0] = new OXPd.Common.LocalizedString();
                o.localizedDescription[0].code = "en-ES";
                o.localizedDescription[0].value = "Abacus Authorization Agent";

                o.serverContextId = deviceAddress;

                o.authorizationAgent = new OXPd.Common.WebResourceWithTimeout();
                o.authorizationAgent.uri = HPHelper.URLAuthorizationAgentService(authServerIPAddress,authServerPort);
                o.authorizationAgent.binding = OXPd.Common.Binding.soap;
                o.authorizationAgent.connectionTimeout = 60;
                o.authorizationAgent.responseTimeout = 60;

                // The guest permission set and guest overrides are left null, sign-in choice is
                // off, and new permissions are not added to the guest set.
                o.addNewPermissionToGuestPermissionSet = false;
                o.enableSignInChoice = false;
                o.guestPermissionSet = null;
                o.guestUserOverrides = null;
                o.enableChangeNotification = false;
                o.changeNotificationMaxRetries = 5;
                o.changeNotificationRetryInterval = 60;
                // The default sign-in method is the authentication agent record ID, so it refers
                // to the record that AuthenticationClient registers under that same ID.
                o.defaultSignInMethod = HPHelper.AuthenticationAgentRecordID();
                return o;
            }
            catch (Exception ex)
            {
                LogManager.Trace(":PrepareAuthorizationAgent() failed", ex);
                throw (ex);
            }
        }
    }
}
