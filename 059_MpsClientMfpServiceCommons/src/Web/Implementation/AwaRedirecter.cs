using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
using System;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Web;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Web.Implementation
{
    public class AwaRedirecter : IAwaRedirecter
    {
        private readonly IWebServiceEnvironment _webServiceEnvironment;
        private readonly IGatewayEnvironment _gatewayEnvironment;

        public AwaRedirecter(IWebServiceEnvironment webServiceEnvironment, IGatewayEnvironment gatewayEnvironment)
        {
            _webServiceEnvironment = webServiceEnvironment;
            _gatewayEnvironment = gatewayEnvironment;
        }
        public HttpResponseMessage GenerateRedirect(HttpResponseMessage response, IAwaRedirectData redirectData)
        {
            response.StatusCode = HttpStatusCode.Found;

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
