using System;
using System.Threading.Tasks;

namespace Evritro.Mps.SecureReleaseSettingsService
{
    /// <summary>
    /// Provides settings related to Secure Release.
    /// </summary>
    public interface ISettings
    {
        /// <summary>
        /// Gets the customer settings.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <returns>The customer settings.</returns>
        Task<CustomerSettings> GetSettings(Guid customerId);

        /// <summary>
        /// Updates the customer settings.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <param name="settings">The settings.</param>
        Task UpdateSettings(Guid customerId, CustomerSettings settings);

        /// <summary>
        /// Gets secure release settings.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <returns>The customer SecureRelease settings.</returns>
        Task<SecureReleaseSettings> GetSecureReleaseSettings(Guid customerId);

        /// <summary>
        /// Udates secure release settings.
        /// </summary>
        Task UpdateSecureReleaseSettings(
            Guid customerId,
            CustomerSecureReleaseSettings settings);

        /// <summary>
        /// Updates release type.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="releaseType">The release type.</param>
        Task UpdateReleaseType(Guid customerId, ReleaseType releaseType);

        /// <summary>
        /// Gets user login settings.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <returns>The customer login settings.</returns>
        Task<LoginSettings> GetLoginSettings(Guid customerId);

        /// <summary>
        /// Updates login Settings.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <param name="request">The request.</param>
        /// <returns>The updated login settings.</returns>
        Task<LoginSettings> UpdateLoginSettings(Guid customerId, LoginSettingsUpdateRequest request);

        /// <summary>
        /// Udates email authentication setting.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="value">The new value for the email authentication field.</param>
        Task UpdateEmailAuthType(Guid customerId, bool? value);

        /// <summary>
        /// Gets the customer QR code related settings.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <returns>The customer QR code setting.</returns>
        Task<QrCodeSettings> GetQrCodeSettings(Guid customerId);

        /// <summary>
        /// Updates a customer QR code user setting.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <param name="settings">The settings.</param>
        Task UpdateQrCodeSettings(Guid customerId, QrCodeSettings settings);

        /// <summary>
        /// Udates card email verification prop.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="value">The new value for card email verification.</param>
        Task UpdateCardEmailVerification(Guid customerId, bool value);

        /// <summary>
        /// Udates card registration flag.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="value">The new value for card registration status.</param>
        Task DisableCardRegistration(Guid customerId, bool value);

        /// <summary>
        /// Update the content analyzer integration.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="enabled">Sets content analyzer integration enabled or disabled. Omitting this value (or passing null) will disable the integration.</param>
        Task UpdateContentAnalyzerIntegration(Guid customerId, bool? enabled = null);

        /// <summary>
        /// Update the authentication provider.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="request">The request containing the required information to update an authentication provider/></param>
        Task UpdateAuthenticationProvider(Guid customerId, AuthenticationProviderUpdateRequest request);

        /// <summary>
        /// Update the OpenID authentication connection configuration.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="request">The request containing the user's OpenIdConnection settings. They will be serialized and stored under the settings table under 'OpenIdConnectionConfigurationOverride'.</param>
        Task UpdateOpenIdConnectionConfiguration(Guid customerId, OpenIdConnectionConfigurationOverride request);

        /// <summary>
        /// Update the customer's customer theme.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="request">The request containing the user's new theme.</param>
        Task UpdateCustomerTheme(Guid customerId, ThemeSetting request);

        /// <summary>
        /// Updates the IMFP settings.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <param name="request">The request.</param>
        Task UpdateIMFPSettings(Guid customerId, IMFPSettings request);
    }
}
