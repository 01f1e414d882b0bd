/*
 * Two interfaces add no members to IIpAddressResolver and differ only by type; the WCF one adds
 * the query string.
 */
namespace Mps.Client.Mfp.Service.Commons.Web.Interfaces
{
    /// <summary>Data of the current WCF request.</summary>
    public interface IWcfRequestDataResolver : IIpAddressResolver
    {
        string GetQueryString();
    }

    public interface IWcfIpAddressResolver : IIpAddressResolver
    {
    }

    public interface IOwinWebApiIpAddressResolver : IIpAddressResolver
    {
    }
}
