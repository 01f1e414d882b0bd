using System.Collections.Generic;

namespace Evritro.Mps.SecureReleaseSettingsService
{
    /// <summary>
    /// Representa a request to update a customer's login settings (e.g. automatic log off).
    /// </summary>
    public class LoginSettingsUpdateRequest
    {
        /// <summary>
        /// Gets or sets the amount of failed login attempts until an account is logged out.
        /// </summary>
        public int? LogoutAfterNumberOfAttempts { get; set; }

        /// <summary>
        /// Gets or sets the amount of inactive minutes until an account is logged out.
        /// </summary>
        public int? LogoutAfterMinutes { get; set; }

        /// <summary>
        /// Gets or sets the set of email domains that are allowed to submit new user registrations (i.e. using email verification).
        /// </summary>
        public List<string> AllowedEmailDomains { get; set; }
    }
}
