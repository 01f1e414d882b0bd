using ElteLix.Mps.Client.Mfp.Constants;
using System;
using System.Text.RegularExpressions;

namespace Mps.Client.Mfp.Service.Commons.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// An asset ticket contains the asset id but has a appended GUID to provide for randomness
        /// This method extracts the asset id from the asset token by finding the first "_" character and splitting
        /// </summary>
        /// <param name="assetString">The asset ticket containing  asset id and GUID separated by "_"</param>
        /// <returns>Just the asset id, everything up until the first "_" character</returns>
        public static string ExtractAssetId(this string assetString) => assetString?.Split('_')?[0];

        /// <summary>
        /// Return the corresponding enum vendor made from vendor string
        /// </summary>
        /// <param name="vendorString">The vendor string</param>
        /// <returns>Return the corresponding vendor from the vendor string</returns>
        public static Vendor ToVendor(this string vendorString)
        {
            // A null vendorString reaches the default branch because the type pattern does not
            // match null, giving Vendor.Unknown.
            switch (vendorString)
            {
                // Comparison ignores case, so "HP", "Hp" and "hp" all map to Vendor.HP.
                case string vendor when vendor.Equals("hp", StringComparison.InvariantCultureIgnoreCase):
                    return Vendor.HP;
                case string vendor when vendor.Equals("km", StringComparison.InvariantCultureIgnoreCase):
                    return Vendor.KM;
                case string vendor when vendor.Equals("ralvirix", StringComparison.InvariantCultureIgnoreCase):
                    return Vendor.Ralvirix;
                case string vendor when vendor.Equals("canon", StringComparison.InvariantCultureIgnoreCase):
                    return Vendor.Canon;
                case string vendor when vendor.Equals("lexmark", StringComparison.InvariantCultureIgnoreCase):
                    return Vendor.Lexmark;
                case string vendor when vendor.Equals("obrefen", StringComparison.InvariantCultureIgnoreCase):
                    return Vendor.Obrefen;
                // Any unlisted or empty vendor string maps to Vendor.Unknown rather than throwing.
                default:
                    return Vendor.Unknown;
            }
        }

        /// <summary>
        /// Removes line feed, vertical tab, form feed, carriage return, line and paragraph
        /// separators and next-line characters; other whitespace such as spaces and tabs is kept.
        /// </summary>
        public static string FlattenLineSeparatedString(this string spacedString)
        {
            try
            {
                // Example: "a\r\nb" becomes "ab"; runs of separators are removed together, with
                // nothing inserted between the joined parts.
                return Regex.Replace(spacedString,
                                     @"[\u000A\u000B\u000C\u000D\u2028\u2029\u0085]+",
                                     string.Empty);
            }
            catch (Exception)
            {
                // Any failure, including a null input, returns null instead of throwing.
                return null;
            }
        }
    }
}
