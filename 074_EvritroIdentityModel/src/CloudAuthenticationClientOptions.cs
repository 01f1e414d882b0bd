/*
 * Adds the key provider and the enabled flow set used by the cloud client. By default every flow
 * except UsernameAndPassword is on, and KeyProvider starts null.
 */
namespace Evritro.IdentityModel
{
    public class CloudAuthenticationClientOptions : AuthenticationClientOptions
    {
        public ICloudAuthenticationKeyProvider KeyProvider { get; set; }

        public SupportedAuthenticationFlows SupportedAuthenticationFlows { get; set; } =
            SupportedAuthenticationFlows.Card | SupportedAuthenticationFlows.UsernameAndPin |
            SupportedAuthenticationFlows.UserPrincipalName | SupportedAuthenticationFlows.OtpAuthorizationCode;
    }
}
