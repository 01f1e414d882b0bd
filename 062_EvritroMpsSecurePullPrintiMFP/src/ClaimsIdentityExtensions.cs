/*
 * Reads the network-id claim from an identity, giving null when it is absent or blank.
 */
using System.Security.Claims;

namespace Evritro.Mps.SecurePullPrint.iMFP
{
    public static class ClaimsIdentityExtensions
    {
        public static string GetNetworkId(this ClaimsIdentity claimsIdentity)
        {
            var claim = claimsIdentity.FindFirst("urn:mps:claim:network-id");
            // Blank or whitespace values count as missing, so callers need only check for null.
            if (claim == null || string.IsNullOrWhiteSpace(claim.Value))
                return null;

            return claim.Value;
        }
    }
}
