/*
 * Accepts a string only when IPAddress.TryParse succeeds and yields an IPv4 address, so IPv6 text
 * and null give false; the extension exposes this as a string method.
 */
using System.Net;
using System.Net.Sockets;

namespace Mps.Client.Mfp.Service.Commons.Utilities.Implementation
{
    public class IpAddressValidator
    {
        public static bool ValidateIPv4(string ipString)
        {
            return IPAddress.TryParse(ipString, out IPAddress ipAddress)
                && ipAddress.AddressFamily == AddressFamily.InterNetwork;
        }
    }

    public static class StringIPv4Extension
    {
        public static bool IsValidIPv4Address(this string s)
        {
            return IpAddressValidator.ValidateIPv4(s);
        }
    }
}
