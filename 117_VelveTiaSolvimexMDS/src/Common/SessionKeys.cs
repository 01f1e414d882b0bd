/*
 * Shared string keys for session, application, cookie and theme lookups, so that every page reads
 * and writes the same slots. The values must stay as they are, because BasePage also uses the
 * literals "userID" and "MFPIpAddress" directly.
 */
namespace VelveTia.SolvimexMDS.Common
{
    /// <summary>
    /// Session key
    /// </summary>
    public class SessionKeys
    {
        /// <summary>
        /// Login by domain account
        /// </summary>
        public const string LoginByDomainAccount = "LoginByDomainAccount";
        /// <summary>
        /// Language
        /// </summary>
        public const string Language = "Language";
        /// <summary>
        /// Mfp Ip address
        /// </summary>
        public const string MFPIpAddress = "MFPIpAddress";
        /// <summary>
        /// Login Response
        /// </summary>
        public const string LoginResponse = "LoginResponse";
        /// <summary>
        /// Output management client
        /// </summary>
        public const string OutputmanagementClient = "OutputmanagementClient";
        /// <summary>
        /// Same text as the literal Session["userID"] used in BasePage and LoginToken, so both
        /// forms address one session entry.
        /// </summary>
        public const string userId = "userID";
        public const string uiLanguage = "uilanguage";
        public const string CookieName = "MDSWebSite";
        public const string Theme = "Theme";

        /// <summary>
        /// Application-state key, shared by all sessions, for a MfpOutputManagementClients
        /// collection.
        /// </summary>
        public const string AppOutputManagementClients = "AppOutputManagementClients";
        public const string AppOutputManagementClientsService = "AppOutputManagementClientsService";

    }
}
