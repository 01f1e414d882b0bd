using System.Collections.Generic;

namespace Evritro.Mps.SecurePullPrint.iMFP.DataService.Models
{
    /// <summary>A customer's Secure Pull Print settings, as the iMFP data service answers them.</summary>
    public class SettingsResponse
    {
        /// <summary>Protection mode ("None", "Hashed") per field name, e.g. "User.Name".</summary>
        public IDictionary<string, string> FieldProtection { get; set; } = new Dictionary<string, string>();
    }

    /// <summary>Settings of one secured printer.</summary>
    public class SecurePrinterSettingsResponse
    {
    }

    /// <summary>A named look of the device panel pages.</summary>
    public class ThemeResponse
    {
    }
}
