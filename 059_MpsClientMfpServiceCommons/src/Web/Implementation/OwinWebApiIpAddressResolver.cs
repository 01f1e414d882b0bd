/*
 * Exposes the caller's remote IP address for OWIN Web API requests, captured once from the request
 * context when the resolver is constructed.
 */
using Microsoft.Owin;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Web.Implementation
{
    public class OwinWebApiIpAddressResolver : IOwinWebApiIpAddressResolver, IIpAddressResolver
    {
        private readonly string _ipAddress;

        public OwinWebApiIpAddressResolver(IOwinContext context)
        {
            _ipAddress = context.Request.RemoteIpAddress;
        }

        public string GetIpAddress()
        {
            return _ipAddress;
        }
    }
}
