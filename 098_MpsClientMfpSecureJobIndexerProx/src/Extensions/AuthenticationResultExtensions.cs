/*
 * Reads an authentication result in two ways. Two checks tell whether it failed with one specific
 * error code, and a converter copies a successful result's token fields into an access token.
 */
using Evritro.IdentityModel.Results;
using Evritro.Rest;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Extensions
{
    public static class AuthenticationResultExtensions
    {
        public static bool NeedAccountSelection(this AuthenticationResult authResult)
        {
            return authResult.IsError && authResult.Error == "account_selection_required";
        }

        public static bool NeedsInteraction(this AuthenticationResult authResult)
        {
            return authResult.IsError && authResult.Error == "interaction_required";
        }

        /// <summary>
        /// Returns null for any error result, so callers must check for null; otherwise the five
        /// token fields are copied one to one.
        /// </summary>
        public static AccessToken ToAccessToken(this AuthenticationResult authResult)
        {
            if (authResult.IsError)
            {
                return null;
            }

            return new AccessToken
            {
                AccessToken = authResult.AccessToken,
                ExpiresIn = authResult.ExpiresIn,
                IdentityToken = authResult.IdentityToken,
                RefreshToken = authResult.RefreshToken,
                TokenType = authResult.TokenType
            };
        }
    }
}
