/*
 * Extension that picks the request's language tag: the first Accept-Language entry, otherwise the
 * current culture's name, and an empty string when the headers are null.
 */
using System.Globalization;
using System.Linq;
using System.Net.Http.Headers;

namespace Mps.Client.Mfp.Service.Commons.Extensions
{
    public static class HttpRequestHeadersExtensions
    {
        public static string GetRequestedLanguage(this HttpRequestHeaders requestHeaders)
        {
            string rtnString = string.Empty;

            if (requestHeaders != null)
            {
                // Takes the first entry in header order, not the highest q value; "fr;q=0.5,
                // en;q=0.9" yields "fr".
                StringWithQualityHeaderValue language = requestHeaders.AcceptLanguage.FirstOrDefault();

                rtnString = language != null
                    ? language.Value
                    : CultureInfo.CurrentCulture.Name.ToString();
            }

            return rtnString;
        }
    }
}
