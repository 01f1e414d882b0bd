/*
 * Instance wrapper over the static Dns methods, so callers such as the IP resolver can depend on
 * IDnsHelper and substitute it.
 */
using System.Net;
using System.Net.Sockets;
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Utilities.Implementation
{
    public class DnsHelper : IDnsHelper
    {
        public string GetHostName()
        {
            return Dns.GetHostName();
        }

        public IPHostEntry GetHostEntry(string hostname)
        {
            return Dns.GetHostEntry(hostname);
        }
    }
}
