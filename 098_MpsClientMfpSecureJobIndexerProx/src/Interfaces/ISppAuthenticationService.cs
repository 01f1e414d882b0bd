/*
 * Declares the authentication operations. Card registration and user, PIN or card login each take
 * credentials plus customer and asset ids and yield an access token, and a card id alone can also
 * yield one. An existing token can be turned back into credentials or a claims identity for an
 * asset.
 */
using System;
using System.Security.Claims;
using System.Threading.Tasks;
using ElteLix.Mps.Client.Mfp.Types;
using Evritro.Rest;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface ISppAuthenticationService
    {
        Task<AccessToken> RegisterCardAsync(SppCredentials credentials, Guid customerId, Guid assetId);
        Task<AccessToken> RegisterCardUsingPinAsync(SppCredentials credentials, Guid customerId, Guid assetId);
        Task<AccessToken> AuthenticateUserCredentialsAsync(SppCredentials credentials, Guid customerId, Guid assetId);
        Task<AccessToken> AuthenticateUserUsingPinAsync(SppCredentials credentials, Guid customerId, Guid assetId);
        Task<AccessToken> AuthenticateCardAsync(SppCredentials credentials, Guid customerId, Guid assetId);
        Task<AccessToken> GetAccessTokenForCardAsync(string cardId, Guid customerId, Guid assetId);
        Task<SppCredentials> GetCredentialsFromAccessTokenAsync(AccessToken accessToken, Guid assetId);
        Task<ClaimsIdentity> GetClaimsIdentityAsync(AccessToken accessToken, Guid assetId);
    }
}
