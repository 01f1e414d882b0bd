using System.Collections.Generic;
using System;

namespace Evritro.Mps.SecureReleaseSettingsService
{
    /// <summary>
    /// Contains customer settings.
    /// </summary>
    public class CustomerSettings
    {
        /// <summary>
        /// Gets or sets the id of the customer that the settings belong to.
        /// </summary>
        public Guid CustomerId { get; set; }

        /// <summary>
        /// Gets or sets the service device that should be used for secure release master devices.
        /// </summary>
        public string DeviceDiscoveryMaster { get; set; }

        /// <summary>
        /// Gets or sets secure release settings.
        /// </summary>
        public CustomerSecureReleaseSettings SecureReleaseSettings { get; set; }

        /// <summary>
        /// Gets or sets QR code settings.
        /// </summary>
        public QrCodeSettings QrCodeSettings { get; set; }

        /// <summary>
        /// Gets or sets login settings.
        /// </summary>
        public LoginSettings LoginSettings { get; set; }

        /// <summary>
        /// Gets or sets device login options.
        /// </summary>
        public DeviceLoginOption DeviceLoginOption { get; set; }

        /// <summary>
        /// Gets or sets the iMFP deployment settings.
        /// </summary>
        public IMFPDeploymentSettings IMFPDeploymentSettings { get; set; }

        /// <summary>
        /// Gets or sets iMFP settings.
        /// </summary>
        public IMFPSettings IMFPSettings { get; set; }

    }

    /// <summary>
    /// Represents secure release settings per customer.
    /// </summary>
    public class CustomerSecureReleaseSettings
    {
        /// <summary>
        /// Gets or sets the release type.
        /// </summary>
        public ReleaseType ReleaseType { get; set; } // release_type

        /// <summary>
        /// Gets or sets whether pin codes are supported for card users.
        /// </summary>
        public bool SupportPINCode { get; set; } // support_pin_code

        /// <summary>
        /// Gets or sets job release format.
        /// </summary>
        public ReleaseOptions ReleaseOptions { get; set; } // optimized_summary_page

        /// <summary>
        /// Gets or sets job storage location.
        /// </summary>
        public JobStorageLocations JobStorageLocations { get; set; } // store_in_cloud

        /// <summary>
        /// Gets or sets whether devices targeted for job submission are enforced server side.
        /// </summary>
        public bool PrintServerDeliveryOnly { get; set; } // print_server_delivery_only

        /// <summary>
        /// Gets or sets the time jobs have before being deleted.
        /// </summary>
        public TimeSpan JobLifetime { get; set; } // job_lifetime

        /// <summary>
        /// Gets or sets the interval for which devices request jobs.
        /// </summary>
        public int JobReleasePulseIntervalSeconds { get; set; } // job_release_pulse_interval

        /// <summary>
        /// Gets or sets Email Authentication Type.
        /// </summary>
        public bool? EmailAuthValue { get; set; } // use_email_authentication

        /// <summary>
        /// Gets or sets Email Authentication default behavior when email value is null.
        /// </summary>
        public bool EmailAuthDefaultValue { get; set; }

        /// <summary>
        /// Gets a value indicating whether Email Authentication is Enabled
        /// </summary>
        public bool EmailAuthenticationEnabled => EmailAuthValue == null ? EmailAuthDefaultValue : (bool)EmailAuthValue;

        /// <summary>
        /// Gets or sets whether pin emailing is enabled for cards.
        /// </summary>
        public bool CardEmailVerificationEnabled { get; set; } // email_verification

        /// <summary>
        /// Gets or sets whether non-admins are prohibited to register cards
        /// </summary>
        public bool CardRegistrationDisabled { get; set; } // card_registration_disabled

        /// <summary>
        /// Gets or sets the user authentication provider.
        /// </summary>
        public AuthenticationProvider AuthenticationProvider { get; set; }

        /// <summary>
        /// Gets or sets the OpenID Custom Discovery Url.
        /// </summary>
        public string OpenIdCustomDiscoveryUrl { get; set; }

        /// <summary>
        /// Gets or sets the OpenID Custom Client Id.
        /// </summary>
        public string OpenIdCustomClientId { get; set; }

        /// <summary>
        /// Gets or sets the OpenID Custom encrypted Client Secret.
        /// </summary>
        public string OpenIdCustomEncryptedClientSecret { get; set; }

        /// <summary>
        /// Gets or sets the OpenID Connection configuration override.
        /// </summary>
        public OpenIdConnectionConfigurationOverride OpenIdConnectionConfigurationOverride { get; set; }

        /// <summary>
        /// Gets whether cloud print mode is enabled*
        /// </summary>
        /// * No longer used. Replaced by whether cloud IPP print queues should be created via CloudIppQueueCreationEnabled and whether cloud Site Service should be used via CloudSiteService
        [Obsolete("Use CloudIppQueueCreationEnabled instead.")]
        public bool PureCloudMode => CloudIppQueueCreationEnabled;

        /// <summary>
        /// Gets or sets whether encryption of job data is disabled*
        /// </summary>
        /// * No longer used. We always encrypt job data now.
        public bool JobDataEncryptionDisabled { get; set; } // mps_disable_encrypt (previously not_use_hybrys_encrypt but changed)
        /// <summary>
        /// Gets or sets whether encryption of job names is disabled*
        /// </summary>
        /// * No longer used. We always encrypt job names now.
        public bool JobNameEncryptionDisabled { get; set; } // mps_disable_encrypt (previously not_use_hybrys_encrypt but changed)

        /// <summary>
        /// Gets or sets whether creation of IPP print queues should be in the cloud or on premise. Independent of CloudSiteService.
        /// </summary>
        public bool CloudIppQueueCreationEnabled { get; set; } // cloud_ipp_queue_creation_enabled

        /// <summary>
        /// Gets or sets whether to use a cloud (versus on-prem) site service. Independent of CloudIppQueueCreationEnabled.
        /// </summary>
        public bool CloudSiteService { get; set; } // cloud_site_service

        /// <summary>
        /// Gets or sets whether the mobile app should be showed in the QR code.
        /// </summary>
        public bool MobileSubmissionEnabled { get; set; } // send_mobile_info

        /// <summary>
        /// Gets or sets whether PIN code usage is enabled at device notifcations.
        /// </summary>
        public bool PinCodeEnabled { get; set; } // pin_code_enabled

        /// <summary>
        /// Gets or sets the length of the pin (only relevant for pin_code_enabled).
        /// </summary>
        public int PinCodeLength { get; set; } // pin_code_length

        /// <summary>
        /// Gets or sets the character set of the pin (only relevant for pin_code_enabled)
        /// </summary>
        public PinCodeCharSet PinCodeCharSet { get; set; } // pin_code_char_set

        /// <summary>
        /// Gets or sets the format of the mobile registration QR code printed by SecureAuth
        /// </summary>
        public string MobileRegistrationQrCodeVersion { get; set; } // mobile_registration_qr_code_version

        /// <summary>
        /// Gets or sets the preferred customer theme.
        /// </summary>
        public string Theme { get; set; } // use_custom_theme

        /// <summary>
        /// Gets or sets whether content analyzer integration is enabled
        /// </summary>
        public bool? ContentAnalyzerIntegrationEnabled { get; set; } // content_analyzer_integration_enabled

        /// <summary>
        /// Gets or sets whether user Direct Release is allowed to be used for at least one device during the current MPS run
        /// </summary>
        public bool DirectReleaseAllowed { get; set; } // direct_release_allowed
    }

    /// <summary>
    /// Represents secure release openId custom settings per customer.
    /// </summary>
    public class CustomerOpenIdCustomSettings
    {
        /// <summary>
        /// Gets or sets the Open Id Discovery Url.
        /// </summary>
        public string DiscoveryUrl { get; set; }

        /// <summary>
        /// Gets or sets the Open Id Client Id used in the redirect request and token query authentication header.
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// Gets or sets the Open Id Client Secret used in the token query authentication header.
        /// </summary>
        public string ClientSecret { get; set; }
    }

    /// <summary>
    /// Per-customer overrides for the OpenID Connect handshake, stored serialized under
    /// 'OpenIdConnectionConfigurationOverride' in the settings table. Unset strings fall back to
    /// query for response_mode and code for response_type, so null means the default, not an empty
    /// value.
    /// </summary>
    public class OpenIdConnectionConfigurationOverride
    {
        /// <summary>
        /// Gets or sets a value indicating whether to call the UserInfo endpoint of the provider (assuming that it exists) to include extra claims sent back in the response.
        /// </summary>
        public bool GetClaimsFromUserInfoEndpoint { get; set; }

        /// <summary>
        /// Gets or sets protocol response_mode, this determines which custom url the Authorization Server should be redirecting back to for the response, if not set we will fall back to query which will be returned back to the redirect_uri in the query.
        /// </summary>
        public string ProtocolMessageResponseMode { get; set; }

        /// <summary>
        /// Gets or Sets protocol response_type, a space seperated sting that describes the response the client server expects, if not set we will fall back to code.
        /// </summary>
        public string ProtocolMessageResponseType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to  skip issuer validation
        /// </summary>
        /// <remarks>If this value is set indiscriminately then tokens from other Authorization Servers of the same protocol could be accepted when they shouldn't be! This is fine if the company controls multiple authorities.</remarks>
        public bool ValidateIssuerDisabled { get; set; }

        /// <summary>
        /// Gets or sets whether the server should be required to include the offline_access scope
        /// </summary>
        public bool RequireOfflineAccessScope { get; set; }

        /// <summary>
        /// Gets or sets the scopes under which the server should request permission from the user
        /// </summary>
        public string Scopes { get; set; }
    }

    /// <summary>
    /// Holds secure release settings parameters.
    /// </summary>
    public class SecureReleaseSettings : CustomerSecureReleaseSettings
    {
        /// <summary>
        /// Gets or sets the minimum job lifetime.
        /// </summary>
        public TimeSpan? JobLifetimeMin { get; set; }

        /// <summary>
        /// Gets or sets the maximum job lifetime.
        /// </summary>
        public TimeSpan? JobLifetimeMax { get; set; }
    }

    /// <summary>
    /// Contains customer QR code settings.
    /// </summary>
    public class QrCodeSettings
    {
        /// <summary>
        /// Gets or sets the position of the qr code.
        /// </summary>
        public LabelOrientation LabelOrientation { get; set; }

        /// <summary>
        /// Gets or sets customer logo base 64 string.
        /// </summary>
        public string LogoBase64 { get; set; }

        /// <summary>
        /// Gets or sets the QR template.
        /// </summary>
        /// <remarks>e.g. &lt;meta name="qrlabel"&gt; where 'source' is the qr code and 'release key' is the jobs release key.</remarks>
        public string Template { get; set; }
    }

    /// <summary>
    /// Carries only the theme name so UpdateCustomerTheme can change it without sending the rest of
    /// the secure release settings.
    /// </summary>
    public class ThemeSetting
    {
        /// <summary>
        /// Stored in the same column as CustomerSecureReleaseSettings.Theme, so both classes read
        /// and write one value.
        /// </summary>
        public string Theme { get; set; } // use_custom_theme
    }

    /// <summary>
    /// Contains customer login settings.
    /// </summary>
    public class LoginSettings
    {
        /// <summary>
        /// Gets or sets the amount of failed login attempts until an account is logged out.
        /// </summary>
        public int LogoutAfterNumberOfAttempts { get; set; }

        /// <summary>
        /// Gets or sets the amount of inactive minutes until an account is logged out.
        /// </summary>
        public int LogoutAfterMinutes { get; set; }

        /// <summary>
        /// Gets or sets the set of email domains that are allowed to submit new user registrations (i.e. using email verification).
        /// </summary>
        public List<string> AllowedEmailDomains { get; set; }
    }

    /// <summary>
    /// Additional options.
    /// </summary>
    /// <remarks>
    /// Additional options that do not belong in the SecureRelease table are stored in the CustomerSettings table under the Config column.
    /// </remarks>
    public class AdditionalOptions
    {
        /// <summary>
        /// Gets or sets job release format.
        /// </summary>
        public ReleaseOptions ReleaseOptions { get; set; }

        /// <summary>
        /// Gets or sets device login options.
        /// </summary>
        public DeviceLoginOption DeviceLoginOption { get; set; }
    }

    /// <summary>
    /// Represents the deployment options for iMFP.
    /// </summary>
    public class IMFPDeploymentSettings
    {
        /// <summary>
        /// Gets or sets the card reader device USB VID and PID.
        /// </summary>
        public CardReaderSupported CardReaderSupported { get; set; }

        /// <summary>
        /// If the iMFP contains multiple buttons or a single button, this determines how we configure physical devices.
        /// </summary>
        public HomeScreenButton HomeScreenButton { get; set; }

        /// <summary>
        /// The host name of the Local Device Service.
        /// </summary>
        public string LocalDeviceServiceHostName { get; set; }
    }

    /// <summary>
    /// Represents the settings for iMFP.
    /// </summary>
    public class IMFPSettings
    {
        /// <summary>
        /// Gets or sets whether enable pull print.
        /// </summary>
        public bool? EnablePullPrint { get; set; }

        /// <summary>
        /// Gets or sets whether secure only print.
        /// </summary>
        public bool? SecureOnlyPrint { get; set; }

        /// <summary>
        /// Gets or sets the mi card list.
        /// </summary>
        public string Mfp24SupportedCards { get; set; }

        /// <summary>
        /// Gets or sets whether display the job owner instead of job name after release.
        /// </summary>
        public bool? DisplayJobOwner { get; set; }

        /// <summary>
        /// Gets or sets job request limit to spooler.
        /// </summary>
        public int JobRequestLimit { get; set; }
    }

    /// <summary>
    /// Represents the supported card reader device vid and pid.
    /// </summary>
    public class CardReaderSupported
    {
        /// <summary>
        /// The vendor id which identifies the vendor of the USB device.
        /// </summary>
        public string Vid { get; set; }

        /// <summary>
        /// The product id which identifies the product of the USB device.
        /// </summary>
        public string Pid { get; set; }
    }

    /// <summary>
    /// Represents the Home Screen UI Configurations.
    /// </summary>
    public class HomeScreenButton
    {
        /// <summary>
        /// Gets or sets a unique id that final users should never see.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a friendly description users can use to identify button.
        /// </summary>
        public string Description { get; set; }
    }
}
