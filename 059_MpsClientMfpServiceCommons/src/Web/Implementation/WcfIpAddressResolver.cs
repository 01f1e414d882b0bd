/*
 * Works out the caller's IP address for the current WCF request. It prefers the X-Forwarded-For
 * header from the HTTP request properties and otherwise uses the remote endpoint address of the
 * connection.
 */
using System.Linq;
using System.ServiceModel;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Web.Implementation
{
    public class WcfIpAddressResolver : IWcfIpAddressResolver
    {
        public string GetIpAddress()
        {
            // Must run inside a WCF operation, because OperationContext.Current is only set while
            // a call is being served.
            var messageProperties = OperationContext.Current.IncomingMessageProperties;
            var endpointProperty =
                messageProperties[System.ServiceModel.Channels.RemoteEndpointMessageProperty.Name] as
                    System.ServiceModel.Channels.RemoteEndpointMessageProperty;
            var ipAddress = string.Empty;
            
            //If sender is coming from a proxy then grab sender address from http header X-Forwarded-For
            if (messageProperties.Keys.Contains(System.ServiceModel.Channels.HttpRequestMessageProperty.Name))
            {
                var request =
                   messageProperties[System.ServiceModel.Channels.HttpRequestMessageProperty.Name]
                       as System.ServiceModel.Channels.HttpRequestMessageProperty;

                // The header value is returned exactly as received, with no splitting or trimming.
                if (request != null && request.Headers["X-Forwarded-For"] != null)
                {
                    ipAddress = request.Headers["X-Forwarded-For"];
                }
            }

            // An empty header counts as absent, so the transport endpoint address is used instead.
            if (string.IsNullOrEmpty(ipAddress))
            {
                 ipAddress = endpointProperty.Address;
            }
            
            return ipAddress;
        }
    }
}
