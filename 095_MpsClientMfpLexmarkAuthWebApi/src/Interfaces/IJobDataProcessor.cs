/*
 * Declares an awaitable job-data step that takes a device session and an access token.
 */
namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Interfaces
{
    using System.Threading.Tasks;

    using Evritro.Rest;

    public interface IJobDataProcessor
    {
        Task ProcessJobData(ILexmarkDeviceSession session, AccessToken token);
    }
}
