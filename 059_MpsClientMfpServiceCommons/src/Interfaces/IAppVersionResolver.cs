/*
 * Contract checking an app version's compatibility and whether users must reset.
 */
namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface IAppVersionResolver
    {
        bool IsCompatibleVersion(string appVersion);

        bool IsUserResetRequired(string appVersion);
    }
}
