using System;
using System.Globalization;
using System.Resources;
using ElteLix.Mps.Client.Mfp.Constants;
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Localization
{
    /// <summary>
    /// Looks strings up in the Strings resources of this assembly, first under "brand_name" when a
    /// brand is given. A name without a resource gives the name itself.
    /// </summary>
    public class StringLocalizer : IStringLocalizer
    {
        private static readonly ResourceManager Resources =
            new ResourceManager("Mps.Client.Mfp.Service.Commons.Localization.Strings", typeof(StringLocalizer).Assembly);

        public string GetString(string stringName, string cultureString, string brand = "")
        {
            var culture = GetCulture(cultureString);
            if (!string.IsNullOrEmpty(brand))
            {
                var branded = Lookup($"{brand}_{stringName}", culture);
                if (branded != null)
                    return branded;
            }
            return Lookup(stringName, culture) ?? stringName;
        }

        /// <summary>The text for a failed sign-in: the vendor's resource for the error type, else the error's message.</summary>
        public string GetAuthenticationErrorString(Exception exception, string cultureString, Vendor vendor)
        {
            var culture = GetCulture(cultureString);
            var name = "AuthError_" + exception.GetType().Name;
            return Lookup($"{vendor}_{name}", culture) ?? Lookup(name, culture) ?? exception.Message;
        }

        private static CultureInfo GetCulture(string cultureString)
        {
            try
            {
                return string.IsNullOrEmpty(cultureString) ? CultureInfo.InvariantCulture : new CultureInfo(cultureString);
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.InvariantCulture;
            }
        }

        private static string Lookup(string name, CultureInfo culture)
        {
            try
            {
                return Resources.GetString(name, culture);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }
    }
}
