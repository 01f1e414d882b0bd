/*
 * Contract returning an IP address as a string.
 */
namespace Mps.Client.Mfp.Service.Commons.Web.Interfaces
{
    public interface IIpAddressResolver
    {
        string GetIpAddress();
    }
}
