/*
 * Chooses a culture for the current web request from the browser's first preferred language and
 * applies it to both the current thread's culture and UI culture, returning the name that was
 * applied. A fixed en-us default is used when there is no session, no usable language entry, or
 * the result is a neutral culture. If any step throws, the exception is traced, the default is
 * applied, and the default's name is returned.
 */
using System;
using System.Threading;
using System.Resources;
using System.Web;


using System.Web.UI;
using System.Globalization;
using MirrorPlus.FrameWork;
using MirrorPlus.FrameWork.LogManagement;


namespace AbacusAuth
{
    public static class CultureUtility
    {
        public static string ProcessCultureForCurrentRequest()
        {
            string culturename = string.Empty;
            // Created before the try block so the catch handler can fall back to the same default
            // culture.
            CultureInfo defaultCulture =  new CultureInfo("en-us");
            try
            {
                CultureInfo appliedCulture = null;
                appliedCulture = defaultCulture;
                CultureInfo requestCulture = null;
                // The browser's language is only consulted when a session exists; otherwise the
                // default is applied.
                if (HttpContext.Current.Session != null)
                {
                    if (HttpContext.Current.Request.UserLanguages != null && HttpContext.Current.Request.UserLanguages.Length > 0 && !string.IsNullOrEmpty(HttpContext.Current.Request.UserLanguages[0]))
                    {
                        // Only the first entry is used, and it is taken exactly as the browser
                        // sent it.
                        string ULanguage = HttpContext.Current.Request.UserLanguages[0];

                        // Bare or specific codes are mapped to specific cultures. For example,
                        // "fr" and "fr-FR" both become "fr-CA", and "de" becomes "de-DE". Any
                        // other value passes through unchanged.
                        if (ULanguage == "en")
                        {
                            ULanguage = "en-US";
                        }
                        else if (ULanguage == "fr-FR")
                        {
                            ULanguage = "fr-CA";
                        }
                        else if (ULanguage == "fr")
                        {
                            ULanguage = "fr-CA";
                        }
                        else if (ULanguage == "es")
                        {
                            ULanguage = "es-ES";
                        }
                        else if (ULanguage == "de")
                        {
                            ULanguage = "de-DE";
                        
                        }



                        // A name that CultureInfo does not recognise throws here, which lands in
                        // the catch handler and applies the default.
                        requestCulture = new CultureInfo(ULanguage);
                    }
                }
                // Neutral cultures are rejected, so an unmapped bare code such as "it" falls back
                // to en-us.
                if (requestCulture != null && requestCulture.IsNeutralCulture == false)
                {
                    appliedCulture = requestCulture;
                }
                if (appliedCulture != null)
                {
                    Thread.CurrentThread.CurrentUICulture = appliedCulture;
                    Thread.CurrentThread.CurrentCulture = appliedCulture;
                    culturename = appliedCulture.Name;
                    LogManager.Trace("AJAX_CULTURE", TraceCategoryType.Application, "culture_appled=" + appliedCulture.Name);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessCultureForCurrentRequest", ex);
                Thread.CurrentThread.CurrentUICulture = defaultCulture;
                Thread.CurrentThread.CurrentCulture = defaultCulture;
                culturename = defaultCulture.Name;
                LogManager.Trace("****E:AJAXE*******EXP", TraceCategoryType.Application, "exp_defaultclutureapplied=" + defaultCulture.Name);
            }
            return culturename;
        }
    }
}
