using System;

namespace Evritro.Mps.SecureReleaseSettingsService
{
    /// <summary>
    /// A message indicating that the secure release settings have changed for a given customer.
    /// </summary>
    public class SecureReleaseSettingsChangedEvent
    {
        /// <summary>
        /// Gets the customer id.
        /// </summary>
        public Guid CustomerId { get; set; }
    }
}
