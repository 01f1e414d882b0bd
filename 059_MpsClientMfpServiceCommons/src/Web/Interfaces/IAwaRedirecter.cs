using System.Collections.Generic;
using System.Net.Http;

namespace Mps.Client.Mfp.Service.Commons.Web.Interfaces
{
    public interface IAwaRedirectData
    {
        string BaseUri { get; set; }
        string EncodedVendorApi { get; set; }
        string VendorApi { get; set; }
        string SessionId { get; set; }
        string UI { get; set; }
        string Vendor { get; set; }
        List<string> Other { get; set; }
    }

    public interface IAwaRedirecter
    {
        /// <summary>
        /// Builds the redirect on the given response from the supplied redirect data.
        /// </summary>
        HttpResponseMessage GenerateRedirect(HttpResponseMessage response, IAwaRedirectData redirectData);
    }
}
