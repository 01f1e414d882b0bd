/*
 * Contract for reading asset, customer, device and session ids from device request headers, given
 * either as HttpRequestHeaders or as a dictionary of header names to value lists.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface IDeviceRequestHeaderParser
    {
        Guid GetAssetIdFromRequestHeaders(HttpRequestHeaders headers);

        Guid GetAssetIdFromDictionary(IDictionary<string, IEnumerable<string>> headers);

        Guid GetCustomerIdFromRequestHeaders(HttpRequestHeaders headers);

        /// <summary>
        /// Unlike the asset and customer ids, the device id comes back as a string.
        /// </summary>
        string GetDeviceIdFromDictionary(IDictionary<string, IEnumerable<string>> headers);

        string GetSessionIdFromRequestHeaders(HttpRequestHeaders Headers);
        
        string GetSessionIdFromDictionary(IDictionary<string, IEnumerable<string>> headers);
    }
}
