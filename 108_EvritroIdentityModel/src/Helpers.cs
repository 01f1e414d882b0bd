using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Evritro.IdentityModel
{
    /// <summary>
    /// Helpers extension methods.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// Returns an additive combined version of two dictionaries.
        /// </summary>
        /// <param name="explicitValues">The explicitly provided dictionary values.</param>
        /// <param name="additionalValues">The additional dictionary values, providing values when not provided in the explicit values></param>
        /// <returns>Incremental dictionary containing all the provided values.</returns>
        public static IDictionary<string, string> Merge(
            this IDictionary<string, string> explicitValues,
            IDictionary<string, string> additionalValues = null)
        {
            // With no explicit values the additional dictionary comes back as is, and that may be
            // null.
            if (explicitValues == null)
            {
                return additionalValues;
            }

            // With nothing to add, the caller's own instance is returned, not a copy.
            IDictionary<string, string> merged = explicitValues;
            if (additionalValues != null)
            {
                // Explicit keys win. For example, explicit {a:1} and additional {a:2, b:3} merge
                // to {a:1, b:3}.
                merged = explicitValues.Concat(additionalValues.Where(add => !explicitValues.ContainsKey(add.Key))).ToDictionary(final => final.Key, final => final.Value);
            }

            return merged;
        }

        /// <summary>
        /// Convert an object to dictionary.
        /// </summary>
        /// <param name="values">The value.</param>
        /// <returns>Dictionary containing all the values.</returns>
        public static Dictionary<string, string> ObjectToDictionary(this object values)
        {
            if (values == null)
            {
                return null;
            }

            // A string dictionary comes back as the same instance, not a copy.
            var result = values as Dictionary<string, string>;
            if (result != null)
            {
                return result;
            }

            result = new Dictionary<string, string>();
            foreach (var prop in values.GetType().GetRuntimeProperties())
            {
                // Null formats to an empty string and is skipped along with empty strings, so null
                // and empty properties never reach the result.
                string value = string.Format("{0}", prop.GetValue(values));
                if (!string.IsNullOrEmpty(value))
                {
                    // Add throws if two runtime properties share a name, for example a hidden
                    // property on a derived type.
                    result.Add(prop.Name, value);
                }
            }

            return result;
        }
    }
}
