/*
 * Reads the client IP address and the query string of the current WCF request from its incoming
 * message properties.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Web.Implementation
{
    public class WcfRequestDataResolver : IWcfRequestDataResolver, IIpAddressResolver
    {
        /// <summary>
        /// This reads OperationContext.Current, so it must run within a WCF operation.
        /// </summary>
        public string GetIpAddress()
        {
            var properties = OperationContext.Current
                .IncomingMessageProperties;
            var endpoint = properties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;

            var clientIp = string.Empty;
            if (properties.Keys.Contains(HttpRequestMessageProperty.Name))
            {
                var requestMessageProperty = properties[HttpRequestMessageProperty.Name] as HttpRequestMessageProperty;
                // A non-empty X-Forwarded-For header wins and is returned as the whole header
                // value; otherwise the remote endpoint address is used.
                if (requestMessageProperty != null && requestMessageProperty.Headers["X-Forwarded-For"] != null)
                {
                    clientIp = requestMessageProperty.Headers["X-Forwarded-For"];
                }
            }

            if (string.IsNullOrEmpty(clientIp))
            {
                clientIp = endpoint.Address;
            }

            return clientIp;
        }

        public string GetQueryString()
        {
            // Returns an empty string when there is no operation context or Via. A non-empty
            // Uri.Query includes its leading question mark.
            var queryString = OperationContext.Current?.IncomingMessageProperties?.Via?.Query;

            return queryString ?? string.Empty;
        }
    }
}
