/*
 * Lets the deployment layer pick the Ralvirix handler by vendor name. SupportsVendor matches
 * case-insensitively, so "RALVIRIX" passes. GetVendorSpecificHandler calls the injected factory,
 * which gives a new handler on each call.
 */
using System;
using ElteLix.Mps.Client.Mfp.Deployment.Interface;
using Mps.Client.Mfp.Ralvirix.Deployment.Interface;

namespace Mps.Client.Mfp.Ralvirix.Deployment.Implementation
{
    public class RalvirixDeviceSetupHandlerProvider : IVendorSpecificSetupProvider
    {
        private readonly Func<IRalvirixDeviceSetupHandler> _handlerFactory;
        public RalvirixDeviceSetupHandlerProvider(Func<IRalvirixDeviceSetupHandler> handlerFactory)
        {
            _handlerFactory = handlerFactory;
        }

        public bool SupportsVendor(string vendorStSring)
        {
            return vendorStSring.ToLower() == "ralvirix";
        }

        public IDeviceSetupHandler GetVendorSpecificHandler()
        {
            return _handlerFactory();
        }
    }
}
