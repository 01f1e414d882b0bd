/*
 * Produces authorization strings for the JSON-RPC client by passing the tag's UTF-8 bytes to the
 * client identity.
 */
using System.Text;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Evritro.Mps.JsonRpc;

namespace ElteLix.Mps.Client.Mfp.CloudConnector.Implementation
{
    internal class RsaAuthorizationProvider : IAuthorizationProvider
    {
        readonly IClientIdentity clientIdentity;
        
        public RsaAuthorizationProvider(IClientIdentity clientIdentity)
        {
            this.clientIdentity = clientIdentity;
        }

        public string GetAuthorization(string tag)
        {
            // A null tag is treated as empty, so the identity always receives a byte array.
            return clientIdentity.GetAuthorization(Encoding.UTF8.GetBytes(tag ?? ""));
        }
    }
}
