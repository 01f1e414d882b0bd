using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Evritro.Mps.SecurePullPrint.iMFP
{
    public static class SettingsResponseExtensions
    {
        /// <summary>
        /// Protect the given <paramref name="field"/> using the <paramref name="settings"/> <see cref="SettingsResponse.FieldProtection"/> configured for the field.
        /// </summary>
        /// <param name="settings">Settings data from the secure print service.</param>
        /// <param name="field">Field to protect.</param>
        /// <param name="value">Value to protect.</param>
        /// <returns>The protected field value.</returns>
        public static string ProtectField(this SettingsResponse settings, string field, string value)
        {
            // A field with no configured protection mode is treated as "None", so its value passes
            // through unchanged.
            var fieldProtection = settings.FieldProtection.ContainsKey(field) ? settings.FieldProtection[field] : "None";

            switch (fieldProtection)
            {
                case "Hashed":
                {
                    // Empty values and values already carrying the prefix are returned as is, so
                    // protecting twice never hashes a hash; the prefix check ignores case.
                    if (string.IsNullOrEmpty(value) || value.StartsWith("Hash-SHA1:", StringComparison.OrdinalIgnoreCase))
                        return value;

                    using (var SHA = new SHA1CryptoServiceProvider())
                    {
                        // Hashes the UTF-8 bytes, so the same text always gives the same output.
                        var hash = SHA.ComputeHash(Encoding.UTF8.GetBytes(value));
                        // Keeps the first 12 of the 20 SHA-1 bytes; 12 bytes encode to exactly 16
                        // Base64 characters with no padding, giving 26 characters in total with
                        // the prefix.
                        return $"Hash-SHA1:{Convert.ToBase64String(hash.Take(12).ToArray())}";
                    }
                }
                // Any mode other than "Hashed", including unknown ones, returns the value
                // unchanged.
                default:
                    return value;
            }
        }

        /// <summary>
        /// Protect a user's name value using the <paramref name="settings"/> <see cref="SettingsResponse.FieldProtection"/> configured for <c>User.Name</c>.
        /// </summary>
        /// <param name="settings">Settings data from the secure print service.</param>
        /// <param name="value">User name value to protect.</param>
        /// <returns>The protected value for the user's name.</returns>
        public static string ProtectUserName(this SettingsResponse settings, string value) => ProtectField(settings, "User.Name", value);

        /// <summary>
        /// Protect a user's domain value using the <paramref name="settings"/> <see cref="SettingsResponse.FieldProtection"/> configured for <c>User.Domain</c>.
        /// </summary>
        /// <param name="settings">Settings data from the secure print service.</param>
        /// <param name="value">User domain value to protect.</param>
        /// <returns>The protected value for the user's domain.</returns>
        public static string ProtectUserDomain(this SettingsResponse settings, string value) => ProtectField(settings, "User.Domain", value);
    }
}
