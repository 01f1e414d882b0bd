/*
 * Checks whether a vendor name means Canon and, when asked, builds a Canon setup handler through a
 * factory passed in at construction.
 */
using System;
using mps.client.mfp.deployment.common.Interface;
using ElteLix.Mps.Client.Mfp.Canon.Deployment.Interface;

namespace ElteLix.Mps.Client.Mfp.Canon.Deployment.Implementation {
    public class CanonDeviceSetupHandlerProvider : IVendorSpecificSetupProvider {
        private readonly Func<ICanonDeviceSetupHandler> _handlerFactory;

        public CanonDeviceSetupHandlerProvider(Func<ICanonDeviceSetupHandler> handlerFactory) {
            _handlerFactory = handlerFactory;
        }

        public bool SupportsVendor(string vendorStSring)
        {
            // Lowercasing first makes the match ignore case, so "Canon" and "CANON" both return
            // true.
            return vendorStSring.ToLower() == "canon";
        }

        public IDeviceSetupHandler GetVendorSpecificHandler() {
            // Each call runs the stored factory again.
            return _handlerFactory();
        }
    }
}
