using System.Net.Http;
using System.Security.Principal;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Web.Implementation
{
    /// <summary>The identity of a request whose browser goes straight to the welcome page, without the redirecter.</summary>
    public class WelcomeRedirectIdentity : GenericIdentity
    {
        public WelcomeRedirectIdentity() : base("welcome")
        {
        }
    }

    public static class AwaRedirectDataExtensions
    {
        /// <summary>A redirect to the page of the data's own site (its BaseUri).</summary>
        public static HttpResponseMessage CreateRedirectResponse(this IAwaRedirectData redirectData) =>
            new AwaRedirecter(null, new OwnSite(), null).GenerateRedirect(new HttpResponseMessage(), redirectData);

        private class OwnSite : IGatewayEnvironment
        {
            public string Gatewayurl => null;

            public int? GatewayLongPollingTimeout => null;
        }
    }
}
