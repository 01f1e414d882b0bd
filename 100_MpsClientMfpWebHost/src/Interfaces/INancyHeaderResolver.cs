/*
 * Reads the customer id, the asset id and the vendor from a Nancy request.
 */
using System;
using Nancy;

namespace Mps.Client.Mfp.WebHost.Interfaces
{
    public interface INancyHeaderResolver
    {
        Guid GetCustomerIdFromRequest(Request request);
        Guid GetAssetIdFromRequest(Request request);
        string GetVendorFromRequest(Request request);

    }
}
