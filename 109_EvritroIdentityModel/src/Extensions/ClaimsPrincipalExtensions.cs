/*
 * Reads single user details from a ClaimsPrincipal by claim type, returning null when the
 * principal is null or lacks the claim.
 */
using System.Security.Claims;

namespace Evritro.IdentityModel.Extensions
{
    /// <summary>The user details the identity service's claims carry (claim types in PidConstants).</summary>
    public static class ClaimsPrincipalExtensions
    {
        /// <summary>
        /// FindFirst takes the first claim of that type, so any further claims of the same type are
        /// ignored.
        /// </summary>
        public static string GetEmail(this ClaimsPrincipal principal) =>
            principal?.FindFirst(PidConstants.ClaimTypes.UserEmail)?.Value;

        public static string GetHomeDirectory(this ClaimsPrincipal principal) =>
            principal?.FindFirst(PidConstants.ClaimTypes.HomeDirectory)?.Value;

        public static string GetPreferredDisplayName(this ClaimsPrincipal principal) =>
            principal?.FindFirst(PidConstants.ClaimTypes.PreferredUsernameClaim)?.Value;

        public static string GetNetworkId(this ClaimsPrincipal principal) =>
            principal?.FindFirst(PidConstants.ClaimTypes.NetworkId)?.Value;
    }
}
