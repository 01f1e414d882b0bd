/*
 * Declares one parameterless operation, returning nothing, for resetting client credentials.
 */
namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface IResetClientCredentials
    {
        void ResetClientCredentials();
    }
}
