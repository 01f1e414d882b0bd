using System.Collections.Generic;

namespace Evritro.Mps.SecurePullPrint.iMFP.DataService.Models
{
    /// <summary>A customer's Secure Pull Print settings, as the iMFP data service answers them.</summary>
    public class SettingsResponse
    {
        /// <summary>Protection mode ("None", "Hashed") per field name, e.g. "User.Name".</summary>
        public IDictionary<string, string> FieldProtection { get; set; } = new Dictionary<string, string>();

        public bool? EnablePullPrint { get; set; }
        public bool? SecurePrintOnly { get; set; }
        public bool? DisplayJobOwner { get; set; }
        public bool? PinCodeEnabled { get; set; }
        public bool EmailAuthenticationEnabled { get; set; }
        public bool CardRegistrationDisabled { get; set; }
        public bool? EnableProfiling { get; set; }
        public bool? TouchlessPrintEnabled { get; set; }
        public int? TouchlessPrintUIDelaySeconds { get; set; }
        public bool? SecurePrintFailoverAllowed { get; set; }
        public bool? SecurePrintFailoverForced { get; set; }
        public int NetworkTimeout { get; set; }
        public int JobRequestLimit { get; set; }
        /// <summary>Card types of the HP MFP 24 reader, comma-separated.</summary>
        public string Mfp24SupportedCards { get; set; }
        public string Theme { get; set; }
    }

    /// <summary>Settings of one secured printer.</summary>
    public class SecurePrinterSettingsResponse
    {
        public SecurePrinterSupportedFinishingOptions SupportedFinishingOptions { get; set; }
    }

    /// <summary>Which finishing options a secured printer offers; null when it did not say.</summary>
    public class SecurePrinterSupportedFinishingOptions
    {
        public bool? Copies { get; set; }
        public bool? Duplex { get; set; }
        public bool? Mono { get; set; }
    }

    /// <summary>A named look of the device panel pages.</summary>
    public class ThemeResponse
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public Dictionary<string, string> Mfp { get; set; }
    }
}
