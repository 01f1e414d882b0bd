/*
 * Wraps the creation of an OXPd device information proxy for one printer. The constructor rejects
 * a null or empty address, applies process-wide HTTP options, loads the device's discovery tree
 * and builds the proxy. GetDeviceInfoProxy then hands that proxy to the caller for direct use.
 * Nothing is logged here, and construction failures are simply rethrown.
 */
using OXPd.Helpers;
using OXPd.Domain.ServiceDiscoveryProxies;
using OXPd.Domain.ServiceDiscovery;
using System.Net;
using System;
using System.Net.Security;

namespace Abacus.HP.OxpdServiceClients
{
    public class DeviceInfoClient
    {
        /// <summary>
        /// serverAddress holds the printer's device address that is passed to the constructor.
        /// </summary>
        private string serverAddress = "";
        private string adminPassword = "";
        
        private OXPdDiscoveryTree discoveryTree;

        private DeviceInfoProxyFactory deviceInfoProxyFactory;
        private IDeviceInfoProxy deviceInfoProxy;

        public DeviceInfoClient(string DeviceAddress, string AdminPassword)
        {
            if (DeviceAddress == null || DeviceAddress == string.Empty)
            {
                throw new ArgumentNullException("DeviceAddress");
            }
            serverAddress = DeviceAddress;
            adminPassword = AdminPassword;
            
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(HPHelper.RemoteCertificateValidate);
            ServicePointManager.Expect100Continue = false;
            
            // Device Info
            try
            {
                discoveryTree = HPHelper.GetOXPdDiscoveryTree(serverAddress);
                deviceInfoProxyFactory = new DeviceInfoProxyFactory();
                deviceInfoProxy = deviceInfoProxyFactory.CreateProxy(discoveryTree, serverAddress, adminPassword);

            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Returns the proxy created in the constructor, so every call returns the same instance.
        /// </summary>
        public IDeviceInfoProxy GetDeviceInfoProxy()
        {
            return deviceInfoProxy;
        }
    }
}
