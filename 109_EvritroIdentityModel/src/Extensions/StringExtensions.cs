/*
 * String helpers for the identity clients: a presence test that treats whitespace as absent, and a
 * SHA-256 digest of text returned as base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Evritro.IdentityModel.Extensions
{
    internal static class StringExtensions
    {
        /// <summary>
        /// Null, empty and whitespace-only text all count as absent, so "  " gives false.
        /// </summary>
        public static bool IsPresent(this string value) => !string.IsNullOrWhiteSpace(value);

        /// <summary>Base64 of the SHA-256 digest of the UTF-8 text; null stays null.</summary>
        public static string Sha256(this string input)
        {
            if (input == null)
                return null;
            using (var sha = SHA256.Create())
            {
                // The digest is 32 bytes, so the result is always 44 base64 characters ending in
                // one '='.
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(input)));
            }
        }
    }
}
