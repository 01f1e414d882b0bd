using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;

namespace MPSResourceResolver
{
    /// <summary>Picks the culture of a device's language and the localized strings of a resource set.</summary>
    public interface IResourceResolver
    {
        /// <summary>The culture a language tag (e.g. "de-DE" from Accept-Language) names; the invariant culture when none.</summary>
        CultureInfo SanitizeCulture(string language);

        /// <summary>
        /// The strings whose keys start with the general or the vendor prefix, keyed without it; a vendor
        /// string replaces the general one of the same name.
        /// </summary>
        Dictionary<string, string> GetResourcesAsDictionary(ResourceSet resourceSet, string generalPrefix, string vendorPrefix);
    }

    public class ResourceResolver : IResourceResolver
    {
        public CultureInfo SanitizeCulture(string language)
        {
            if (string.IsNullOrWhiteSpace(language))
                return CultureInfo.InvariantCulture;
            try
            {
                return CultureInfo.GetCultureInfo(language.Split(',', ';')[0].Trim());
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.InvariantCulture;
            }
        }

        public Dictionary<string, string> GetResourcesAsDictionary(ResourceSet resourceSet, string generalPrefix, string vendorPrefix)
        {
            var entries = resourceSet.Cast<DictionaryEntry>().Where(e => e.Value is string).ToList();
            var result = new Dictionary<string, string>();
            foreach (var prefix in new[] { generalPrefix, vendorPrefix })
                foreach (var entry in entries.Where(e => ((string)e.Key).StartsWith(prefix, StringComparison.Ordinal)))
                    result[((string)entry.Key).Substring(prefix.Length)] = (string)entry.Value;
            return result;
        }
    }
}
