/*
 * Registers and unregisters a proximity card reader accessory record on a printer through its OXPd
 * Accessories service. The constructor checks the device address and stores the device and
 * callback server settings. It then applies process-wide HTTP options, fetches the device's OXPd
 * discovery tree and builds an accessories proxy from it; every later call goes through that
 * proxy. RegisterAccessoryRecord sends a record from PrepareAccessoriesRecord whose callback URI
 * points back at the stored server address and port, while UnRegisterOwnedAccessory tries to
 * remove both known reader types. Failures are logged and rethrown rather than reported as false.
 */
using MirrorPlus.FrameWork.LogManagement;
using OXPd.Helpers;
using OXPd.Domain.ServiceDiscoveryProxies;
using OXPd.Domain.ServiceDiscovery;
using OXPd.Service.Accessories;
using System.Net;
using System;
using System.Net.Security;

namespace Abacus.HP.OxpdServiceClients
{
    class AccessoriesClient
    {
        private string deviceAddress = "";
        private string adminPassword = "";
        private string authServerIPAddress = "";
        private int authServerPort;

        OXPdDiscoveryTree discoveryTree;

        AccessoriesProxyFactory accessoriesProxyFactory;
        IAccessoriesProxy accessoriesProxy;

        /// <summary>
        /// Throws ArgumentNullException for a null or empty address before anything else;
        /// AdminPassword, ServerIPorName and ServerPort are stored unchecked and only used later,
        /// when the proxy and the callback URI are built.
        /// </summary>
        public AccessoriesClient(string DeviceAddress, string AdminPassword, string ServerIPorName, int ServerPort)
        {
            if (DeviceAddress == null || DeviceAddress == string.Empty)
            {
                throw new ArgumentNullException("DeviceAddress");
            }

            deviceAddress = DeviceAddress;
            adminPassword = AdminPassword;
            authServerIPAddress = ServerIPorName;
            authServerPort = ServerPort;
            
            // Both ServicePointManager settings are static, so they apply to every HTTPS request
            // in the process and not only to this client; turning off Expect100Continue sends POST
            // bodies without waiting for a 100-Continue reply.
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(HPHelper.RemoteCertificateValidate);
            ServicePointManager.Expect100Continue = false;

            try
            {
                LogManager.Trace("bacus.HP.OxpdServiceClients.AccessoriesClient initializing HPHelper.GetOXPdDiscoveryTree", TraceCategoryType.Detailed, new string[0]);
                // The discovery tree must be fetched before CreateProxy, which takes it along with
                // the address and admin password; if either step throws, the exception is logged
                // and rethrown and no instance is returned.
                discoveryTree = HPHelper.GetOXPdDiscoveryTree(deviceAddress);

                accessoriesProxyFactory = new AccessoriesProxyFactory();
                LogManager.Trace("bacus.HP.OxpdServiceClients.AccessoriesClient initializing authenticationProxy", TraceCategoryType.Detailed, new string[0]);
                accessoriesProxy = accessoriesProxyFactory.CreateProxy(discoveryTree, deviceAddress, adminPassword);
            }
            catch (Exception ex)
            {
                LogManager.Trace("bacus.HP.OxpdServiceClients.AccessoriesClient() failed", ex);
                throw (ex);
            }

        }

        public bool UnRegisterOwnedAccessory()
        {
            try
            {
                LogManager.Trace("Unregistering AccessoriesRecord to " + accessoriesProxy.Hostname, TraceCategoryType.Detailed);

                // Each unregister call has its own empty catch, so a failure for the RFIDeas pair
                // still lets the HP pair be tried; the method returns true whether or not either
                // removal worked.
                try
                {
                    accessoriesProxy.UnregisterAccessory(HPHelper.RFIDeasProximityAccessoriesVendorID(), HPHelper.RFIDeasProximityAccessoriesProductID()
                        , "");
                }
                catch
                {
                }

                try
                {
                    accessoriesProxy.UnregisterAccessory(HPHelper.HPProximityAccessoriesVendorID(), HPHelper.HPProximityAccessoriesProductID()
                        , "");
                }
                catch
                {

                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("Abacus.HP.OxpdServiceClients.AccessoriesClient: UnregisterAccessoriesRecord failed", ex);
                throw (ex);
            }
        }

        /// <summary>
        /// Returns true only when the device accepts the record; any exception from building or
        /// sending it is logged and rethrown.
        /// </summary>
        public bool RegisterAccessoryRecord(int ProximityCardType)
        {
            try
            {
                LogManager.Trace("Registering AccessoriesRecord to " + accessoriesProxy.Hostname, TraceCategoryType.Detailed);
                accessoriesProxy.RegisterOwnedAccessory(PrepareAccessoriesRecord(deviceAddress, ProximityCardType));
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("Abacus.HP.OxpdServiceClients.AccessoriesClient: RegisterAccessoriesRecord failed", ex);
                throw (ex);
            }
        }

        private OwnedAccessoryRecord PrepareAccessoriesRecord(string DeviceIPAdress, int ProximityCardType)
        {
            OwnedAccessoryRecord o = new OwnedAccessoryRecord();
            // ProximityCardType 1 selects the RFIDeas product and vendor IDs, and any other value,
            // such as 0 or 2, selects the HP IDs; the vendor line uses the same test, so the two
            // IDs always form a matching pair.
            o.productId = ProximityCardType == 1 ? HPHelper.RFIDeasProximityAccessoriesProductID() : HPHelper.HPProximityAccessoriesProductID();
            o.serialNumber = "";
            // The server context ID is the trimmed device address, e.g. " dev01 " becomes "dev01".
            o.serverContextId = DeviceIPAdress.Trim();
            o.vendorId = ProximityCardType == 1 ? HPHelper.RFIDeasProximityAccessoriesVendorID() : HPHelper.HPProximityAccessoriesVendorID();
            
            o.callback = new OXPd.Common.WebResourceWithTimeout();
            o.callback.binding = OXPd.Common.Binding.soap;
            o.callback.uri = HPHelper.URLAccessoriesCallbackHandlerService(authServerIPAddress, authServerPort);
            o.callback.connectionTimeout = 60;
            o.callback.responseTimeout = 60;
            o.callback.networkCredentials = null;

            return o;
        }
    }
}
