/*
 * Chooses the InCloud or OnSite tag from the isCloudBasedSiteService key of the generalSettings
 * config section.
 */
using System.Configuration;

namespace Mps.Client.Mfp.Service.Commons.Utilities.Implementation
{
    public class NameTagResolver
    {
        public const string NameTag_OnSite = "OnSite";
        public const string NameTag_InCloud = "InCloud";

        public static string GetNameTagFromEnvironment()
        {
            var isCloudBasedSiteService = false;
            var generalSettings = (System.Collections.Specialized.NameValueCollection)ConfigurationManager.GetSection("generalSettings");
            // A missing section, missing key or unparsable value keeps the default false and so
            // gives OnSite; bool.TryParse accepts true or false text in any case.
            if (generalSettings != null && bool.TryParse(generalSettings["isCloudBasedSiteService"], out bool parsedValue))
            {
                isCloudBasedSiteService = parsedValue;
            }
            return isCloudBasedSiteService ? NameTag_InCloud : NameTag_OnSite;
        }
    }
}
