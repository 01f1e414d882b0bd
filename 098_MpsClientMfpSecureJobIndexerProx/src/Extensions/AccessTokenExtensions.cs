/*
 * Turns an access token into a numeric user id. It fetches the token's claims identity from the
 * authentication service and parses the first user-sequence-id claim as an integer.
 */
using System;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Evritro.Rest;
using Evritro.DataProtection.CustomerKey.Reader;
using System.Security.Claims;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Extensions
{
    public static class AccessTokenExtensions
    {
        public static int GetUserIdFromToken(this AccessToken accessToken, Guid assetId, ISppAuthenticationService authenticationService)
        {
            // Waits synchronously on the async lookup, so the caller's thread blocks until it
            // returns.
            Claim mpsClaim = authenticationService.GetClaimsIdentityAsync(accessToken, assetId).GetAwaiter().GetResult().FindFirst("urn:mps:claim:user-sequence-id");
            if ((mpsClaim != null) && int.TryParse(mpsClaim.Value, out int uid))
            {
                return uid;
            }
            throw new ArgumentNullException($"Unable to determine user-sequence-id from: {0}", mpsClaim?.Value);
        }
    }
}
