/*
 * Exposes one read-only CommunicationConfiguration property to settings consumers.
 */
using Mps.Client.Mfp.SecureJobIndexerProxy.Implementations;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface IBeaconCommunicationSettings
    {
        CommunicationConfiguration CommunicationConfig { get; }
    }
}
