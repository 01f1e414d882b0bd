/*
 * Reads three custom headers from a Nancy request: the asset and customer headers must hold a GUID
 * or an ApplicationException is thrown, while the vendor header is returned as its first raw
 * value, which is null when no value is present.
 */
using System;
using System.Linq;
using Mps.Client.Mfp.WebHost.Interfaces;
using Nancy;

namespace Mps.Client.Mfp.WebHost.Implementation
{
    public class NancyHeaderResolver : INancyHeaderResolver
    {
        private readonly string AssetIdHeaderKey = "X-Evritro-AssetId";
        private readonly string CustomerIdHeaderKey = "X-Evritro-CustomerId";
        private readonly string VendorHeaderKey = "X-Evritro-Vendor";

        public Guid GetAssetIdFromRequest(Request request)
        {
            // Only the first header value is used; Guid.TryParse returns false for null, so a
            // missing header also ends in the exception.
            var assetIdString = request.Headers[AssetIdHeaderKey].FirstOrDefault();
            if (Guid.TryParse(assetIdString, out var assetId))
            {
                return assetId;
            }

            throw new ApplicationException("Invalid asset ID in request.");
        }

        public Guid GetCustomerIdFromRequest(Request request)
        {
            var customerId = request.Headers[CustomerIdHeaderKey].FirstOrDefault();
            if (!Guid.TryParse(customerId, out var customerGuid))
            {
                throw new ApplicationException("Invalid customer ID in request.");
            }
            return customerGuid;
        }

        public string GetVendorFromRequest(Request request)
        {
            return request.Headers[VendorHeaderKey].FirstOrDefault();
        }
    }
}
