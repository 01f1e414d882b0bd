/*
 * Contracts for redirecting a device's browser: IAwaRedirectData carries the base URI, vendor API
 * in plain and encoded form, session id, UI, vendor and a list of other values, while
 * IAwaRedirecter builds a redirect either onto a given response from that data or from a session.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Evritro.Mfp.Services.Lib.Session.Interfaces;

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
        /// Takes the response to redirect together with its data and returns a response message.
        /// </summary>
        HttpResponseMessage GenerateRedirect(HttpResponseMessage response, IAwaRedirectData redirectData);

        /// <summary>Keeps the device's new session and redirects its browser to the session's page.</summary>
        Task<HttpResponseMessage> GetRedirectResponse(ISession session);
    }
}
