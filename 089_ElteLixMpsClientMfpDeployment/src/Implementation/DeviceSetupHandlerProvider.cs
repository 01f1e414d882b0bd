/*
 * Picks a setup handler for a vendor name by asking each injected vendor-specific provider whether
 * it supports that name.
 */
using System;
using System.Collections.Generic;
using mps.client.mfp.deployment.common.Interface;

namespace ElteLix.Mps.Client.Mfp.Deployment.Implementation
{
    public class DeviceSetupHandlerProvider:Interface.IDeviceSetupHandlerProvider
    {
        readonly IEnumerable<IVendorSpecificSetupProvider> _setupProviders;
        public DeviceSetupHandlerProvider(IEnumerable<IVendorSpecificSetupProvider> setupProviders)
        {
            _setupProviders = setupProviders;
        }
        public IDeviceSetupHandler GetSetup(string v)
        {
            // The first provider in enumeration order that accepts the name wins. If several
            // providers overlap, their order decides the result. An empty collection always
            // reaches the throw.
            foreach (var provider in _setupProviders)
            {
                if (provider.SupportsVendor(v))
                {
                    return provider.GetVendorSpecificHandler();
                }
            }
            // This is a plain Exception, which each MfpDeployment operation catches and reports as
            // a failure response.
            throw new Exception("No device setup handlers match request.");
        }

    }
}
