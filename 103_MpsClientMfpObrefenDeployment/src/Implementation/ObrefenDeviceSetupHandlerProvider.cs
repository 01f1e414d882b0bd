/*
 * Lets the vendor-neutral deployment find the Obrefen handler. SupportsVendor compares the
 * lower-cased vendor string with "obrefen", so "Obrefen" or "OBREFEN" also match.
 * GetVendorSpecificHandler returns whatever the injected factory gives on each call.
 */
using System;
using ElteLix.Mps.Client.Mfp.Deployment.Interface;
using Mps.Client.Mfp.Obrefen.Deployment.Interface;

namespace Mps.Client.Mfp.Obrefen.Deployment.Implementation
{
    public class ObrefenDeviceSetupHandlerProvider : IVendorSpecificSetupProvider
    {
        private readonly Func<IObrefenDeviceSetupHandler> _handlerFactory;

        public ObrefenDeviceSetupHandlerProvider(Func<IObrefenDeviceSetupHandler> handlerFactory)
        {
            _handlerFactory = handlerFactory;
        }

        public bool SupportsVendor(string vendorStSring)
        {
            return vendorStSring.ToLower() == "obrefen";
        }

        public IDeviceSetupHandler GetVendorSpecificHandler()
        {
            return _handlerFactory();
        }
    }
}
