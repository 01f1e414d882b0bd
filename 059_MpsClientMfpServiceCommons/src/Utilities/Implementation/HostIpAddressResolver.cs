/*
 * Resolves a host name or IPv4 literal to an IPv4 string via the injected IDnsHelper; the
 * local-host method feeds the machine's host name into the same path.
 */
using System;
using System.Net.Sockets;
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Utilities.Implementation
{
    public class HostIpAddressResolver : IHostIpAddressResolver
    {
        private readonly IDnsHelper _dnsHelper;

        public HostIpAddressResolver(IDnsHelper dnsHelper)
        {
            _dnsHelper = dnsHelper;
        }

        public string GetLocalHostIpAddress()
        {
            return GetIPAddressFromIpOrHostname(_dnsHelper.GetHostName());
        }

        public string GetIPAddressFromIpOrHostname(string hostnameOrIp)
        {
            // IPv4 literals skip DNS and come back unchanged.
            if (hostnameOrIp.IsValidIPv4Address())
            {
                return hostnameOrIp;
            }

            try
            {
                var addressList = _dnsHelper.GetHostEntry(hostnameOrIp).AddressList;

                foreach (var ip in addressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return ip.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }

            // Lookup exceptions and IPv6-only results both end here as null.
            return null;
        }
    }
}
