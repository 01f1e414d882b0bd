/*
 * Binds SecureStorage to client credentials under a fixed identifier string passed to the base
 * constructor; Fetch only delegates to the base implementation.
 */
using Mps.Client.Mfp.Service.Commons.Utilities.Interface;
using Evritro.Rest;

namespace Mps.Client.Mfp.Service.Commons.Utilities.Implementation
{
    public class CredentialStorage : SecureStorage<IClientCredentials>, ICredentialStorage
    {
        public CredentialStorage() : base("C0CA57C6-9FB6-434A-980A-CB0C1BD85829")
        {

        }
        public override IClientCredentials Fetch()
        {
            return base.Fetch();
        }
    }
}
