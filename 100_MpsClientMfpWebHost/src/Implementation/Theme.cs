using Mps.Client.Mfp.SecureJobIndexerProxy;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Mps.Client.Mfp.WebHost.Implementation
{
    /// <summary>
    /// Theme values come from one flat key/value map, split into groups by key prefix; a key can
    /// land in more than one group when prefixes overlap.
    /// </summary>
    public class Theme
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public string Css { get; set; }

        private const string colorValuePrefix = "color_";
        private const string imageSourceValuePrefix = "img_";
        private const string finishingOptionsImageSourceValuePrefix = "img_finishing_";
        private const string vendorLogoImageSourceValuePrefix = "img_vendor_logo_";
        private const string stringOverridePrefix = "res_";

        public Dictionary<string, string> ColorValues { get; set; }
        public Dictionary<string, object> ImageSourceValues { get; set; }
        public Dictionary<string, object> VendorLogoImageSourceValues { get; set; }
        public Dictionary<string, string> FinishingOptionsImageSourceValues { get; set; }

        public Dictionary<string, string> StringOverrides = new Dictionary<string, string>();

        /// <summary>
        /// A null source or a null Mfp map yields an empty Theme whose dictionaries are all null,
        /// so callers must not assume they exist.
        /// </summary>
        public static Theme BuildTheme(ThemeResponse themeSource, string themeName, string unstyledCss)
        {
            if (themeSource == null || themeSource.Mfp == null)
            {
                return new Theme();
            }

            var values = themeSource.Mfp;
            var colorValues = values.Where(p => p.Key.StartsWith(colorValuePrefix)).ToDictionary(p => p.Key, p => p.Value);
            // The "img_" prefix also matches finishing and vendor logo keys, so those two are
            // excluded here to keep each image in exactly one group.
            var imageSourceValues = values.Where(p => p.Key.StartsWith(imageSourceValuePrefix) && !p.Key.StartsWith(finishingOptionsImageSourceValuePrefix) && !p.Key.StartsWith(vendorLogoImageSourceValuePrefix)).ToDictionary(p => p.Key, p => p.Value as object);
            var VendorLogoImageSourceValues = values.Where(p => p.Key.StartsWith(vendorLogoImageSourceValuePrefix)).ToDictionary(p => p.Key, p => p.Value as object);
            var fileSources = values.Where(p => p.Key.StartsWith(finishingOptionsImageSourceValuePrefix)).ToDictionary(p => p.Key, p => p.Value);
            // Replace strips "res_" everywhere in the key, not only at the start, so "res_a_res_b"
            // becomes "a_b"; two keys that collapse to the same name make ToDictionary throw.
            var stringOverride = values.Where(p => p.Key.StartsWith(stringOverridePrefix)).ToDictionary(p => p.Key.Replace(stringOverridePrefix, ""), p => p.Value);
            // Colour keys keep their "color_" prefix, so the template must reference them as
            // "@color_name".
            var finalCss = UpdateCssWithColors(unstyledCss, colorValues);

            return new Theme
            {
                Name = themeName,
                ColorValues = colorValues,
                FinishingOptionsImageSourceValues = fileSources,
                ImageSourceValues = imageSourceValues,
                VendorLogoImageSourceValues = VendorLogoImageSourceValues,
                StringOverrides = stringOverride,
                Css = finalCss
            };
        }

        /// <summary>
        /// Order of preference is vendor-specific logo, then the vendor default logo, then the
        /// general "img_logo"; null when none is present.
        /// </summary>
        public string GetVendorOrDefaultLogoImage(string vendor)
        {
            var defaultLogoImage = GetImageFromKeyName(ImageSourceValues, "img_logo");
            var vendorDefaultLogoImage = GetImageFromKeyName(VendorLogoImageSourceValues, "img_vendor_logo_default");
            // A null vendor builds the key "img_vendor_logo_", which only matches if such a key
            // exists.
            var vendorSpecificLogoImage = GetImageFromKeyName(VendorLogoImageSourceValues, vendorLogoImageSourceValuePrefix + vendor);

            return vendorSpecificLogoImage ?? vendorDefaultLogoImage ?? defaultLogoImage;
        }

        private static string GetImageFromKeyName(Dictionary<string, object> imageCollection, string keyName)
        {
            if (imageCollection != null && imageCollection.ContainsKey(keyName))
            {
                // Values are stored as object, so ToString gives the stored text; a null value
                // throws here.
                return imageCollection[keyName].ToString();
            }

            return null;
        }

        /// <summary>
        /// Takes in a dictionary of color names, their value, and compiles the provided css file  with the set values. 
        /// </summary>
        /// <param name="css">The css file to be updated by the <paramref name="colorValues"/>.</param>
        /// <param name="colorValues">The colors to include in the provided <paramref name="css"/>.</param>
        /// <returns>The updated css with the colors inserted.</returns>
        private static string UpdateCssWithColors(string css, Dictionary<string, string> colorValues)
        {
            foreach (var colorValue in colorValues)
            {
                // Replacements run in dictionary order, so a value containing another "@color_"
                // token can be replaced by a later pass.
                css = UpdateCss(colorValue.Key, colorValue.Value, css);
            }
            return css;
        }

        /// <summary>
        /// Helper method that takes in a key value and replaces all matching references with the value.
        /// </summary>
        /// <param name="key">The key pattern to matach.</param>
        /// <param name="value">The value to replace the key pattern with.</param>
        /// <param name="css">The source css document to be replaced.</param>
        /// <returns>The modified css with the key value pattern replaced with the value.</returns>
        private static string UpdateCss(string key, string value, string css)
        {
            // The key goes into the pattern unescaped, and the \b boundary stops "@color_a" from
            // matching inside "@color_ab".
            return Regex.Replace(css, "@" + key + @"\b", value);
        }
    }
}
