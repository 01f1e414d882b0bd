/*
 * Builds 302 responses that send a client to a URL carrying its session token and encoded vendor
 * API path. GetRedirectResponse stores the session, fills redirect data from it and hands that to
 * GenerateRedirect. GenerateRedirect can also be called directly with data the caller builds.
 */
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
using System;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Evritro.Mfp.Services.Lib.Session;
using Evritro.Mfp.Services.Lib.Session.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Web.Implementation
{
    public class AwaRedirecter : IAwaRedirecter
    {
        private readonly IWebServiceEnvironment _webServiceEnvironment;
        private readonly IGatewayEnvironment _gatewayEnvironment;
        private readonly ISessionService _sessionService;

        public AwaRedirecter(IWebServiceEnvironment webServiceEnvironment, IGatewayEnvironment gatewayEnvironment, ISessionService sessionService)
        {
            _webServiceEnvironment = webServiceEnvironment;
            _gatewayEnvironment = gatewayEnvironment;
            _sessionService = sessionService;
        }

        public async Task<HttpResponseMessage> GetRedirectResponse(ISession session)
        {
            // The session is saved before the redirect is built, so the token in the URL refers to
            // a session that is already stored.
            await _sessionService.SaveSessionAsync(session).ConfigureAwait(false);
            // The GET request to the service base URL exists only to derive BaseUri. Vendor is set
            // after the constructor has set BaseUri, so the vendor path is built on that base.
            var redirectData = new AwaRedirectData(new HttpRequestMessage(HttpMethod.Get, _webServiceEnvironment.BaseUrl))
            {
                SessionId = session.Device.AssetId.ToString(),
                Vendor = (session.Device as SessionDevice)?.DeviceType ?? session.Device.Vendor.ToString().ToLowerInvariant()
            };
            return GenerateRedirect(new HttpResponseMessage(), redirectData);
        }
        public HttpResponseMessage GenerateRedirect(HttpResponseMessage response, IAwaRedirectData redirectData)
        {
            response.StatusCode = HttpStatusCode.Found;

            // Parsing an empty string gives an empty collection whose ToString produces a
            // URL-encoded query string.
            NameValueCollection queryParams = HttpUtility.ParseQueryString(string.Empty);

            queryParams.Set("token", redirectData.SessionId);
            queryParams.Set("vendorApi", redirectData.EncodedVendorApi);

           if (!string.IsNullOrEmpty(redirectData.UI))
            {
                queryParams.Set("UI", redirectData.UI);
            }

            if (!string.IsNullOrEmpty(redirectData.Vendor))
            {
                queryParams.Set("vendor", redirectData.Vendor);
            }

            if (redirectData.Other != null && redirectData.Other.Count > 0)
            {
                queryParams.Set("Other", string.Join(",", redirectData.Other));
            }

            var siteURL = !string.IsNullOrEmpty(_gatewayEnvironment.Gatewayurl) ? _gatewayEnvironment.Gatewayurl : (!string.IsNullOrEmpty(redirectData.BaseUri) ? redirectData.BaseUri : _webServiceEnvironment.BaseUrl);

            response.Headers.Location = new Uri($"{siteURL}?{queryParams}");

            return response;
        }
    }
}
