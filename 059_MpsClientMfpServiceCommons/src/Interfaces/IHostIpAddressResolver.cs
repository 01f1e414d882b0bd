/*
 * Contract for the local host IP and for turning an IP or host name into an IP.
 */
namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface IHostIpAddressResolver
    {
        string GetLocalHostIpAddress();
        string GetIPAddressFromIpOrHostname(string hostname);
    }
}
