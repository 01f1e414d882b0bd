/*
 * Looks up localized strings by key from Language.ResourceManager and returns an empty string when
 * the key is missing; Get also backslash-escapes single quotes, GetRaw does not.
 */
using System;
using System.Web;
using System.Web.UI;

namespace Resources
{
    public class LanguageStrings
    {
        #region

        public static string Get(string key)
        {
            string output = string.Empty;
            return (Language.ResourceManager.GetString(key) ?? "").Replace("'", "\\'"); ;
        }
        
        #endregion

        #region GetRaw
        public static string GetRaw(string key)
        {
            string output = string.Empty;
            return Language.ResourceManager.GetString(key) ?? "";
        }
        #endregion
    }
}
