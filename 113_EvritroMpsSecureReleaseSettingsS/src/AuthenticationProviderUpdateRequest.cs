/*
 * Carries a request to change a customer's authentication provider, OpenID custom client details,
 * email authentication and PIN code options.
 */
namespace Evritro.Mps.SecureReleaseSettingsService
{
    public class AuthenticationProviderUpdateRequest
    {
        public AuthenticationProvider AuthenticationProvider { get; set; }

        // Applicable if AuthenticationProvider is OpenIdCustom.
        public string OpenIdCustomDiscoveryUrl { get; set; }
        public string OpenIdCustomClientId { get; set; }
        /// <summary>
        /// Sent as plain text, while CustomerSecureReleaseSettings holds only
        /// OpenIdCustomEncryptedClientSecret.
        /// </summary>
        public string OpenIdCustomClientSecret { get; set; }

        /// <summary>
        /// In CustomerSecureReleaseSettings, null makes EmailAuthDefaultValue decide whether email
        /// authentication is enabled.
        /// </summary>
        public bool? EmailAuthValue { get; set; }

        public bool PinCodeEnabled { get; set; }
        public int? PinCodeLength { get; set; }
        public PinCodeCharSet? PinCodeCharSet { get; set; }
    }
}
