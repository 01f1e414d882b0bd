/*
 * Bit flags are combined with OR, and the client tests each flow with HasFlag.
 */
namespace Evritro.IdentityModel
{
    using System;

    [Flags]
    public enum SupportedAuthenticationFlows
    {
        UsernameAndPassword = 1,
        Card = 2,
        UsernameAndPin = 4,
        UserPrincipalName = 8,
        OtpAuthorizationCode = 16
    }
}
