/*
 * Contract that stores, fetches and purges a single set of client credentials.
 */
using Evritro.Rest;

namespace Mps.Client.Mfp.Service.Commons.Utilities.Interface
{
    public interface ICredentialStorage
    {
        void Store(IClientCredentials credentials);
        IClientCredentials Fetch();
        void Purge();
    }

}
