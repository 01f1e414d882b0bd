/*
 * Settings for site service cache lifetime in seconds and sliding expiry.
 */
namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface ICacheControlEnvironment
    {
        int SiteServiceCacheExpiryInSeconds { get; }
        bool ShouldUseSlidingCacheExpiration { get; }
    }
}
