/*
 * Holds the identifiers that SetAuthInfo uses both to build configuration objects and to recognise
 * them in the device's reply: three object names and the attribute names inside each object.
 * Changing one of these values changes both what is sent and what is matched on the way back.
 */
namespace AuthenticationAgentManager
{
    public class AuthAgentObjectInfo
    {
        public AuthAgentObjectInfo()
        {
        }

        /// <summary>
        /// These object names are matched with Contains on returned object names, so a returned
        /// name only has to include one of them.
        /// </summary>
        public static string ACCOUNT_CONF = "urn:fujixerox:names:ssm:1.0:management:AccountConfiguration";
        public static string REMOTE_AUTH = "urn:fujixerox:names:ssm:1.0:management:RemoteAuthenticationSetting";

        public static string AUTH_AGENT = "urn:fujixerox:names:ssm:1.0:management:AuthenticationAgent";

        /// <summary>
        /// Attribute names for the account configuration object; each is used as a key when writing
        /// and again when reading back.
        /// </summary>
        public static string ACCOUNT_CONF_AUTHMODE = "AuthenticationMode";
        public static string ACCOUNT_CONF_AUDITMODE = "AuditronMode";
        public static string ACCOUNT_CONF_PASSWORDMODE = "PasswordModeForAccessory";
        public static string ACCOUNT_CONF_COPY_AUDIT = "CopyAuditron";
        public static string ACCOUNT_CONF_PRINT_AUDIT = "PrintAuditron";
        public static string ACCOUNT_CONF_SCAN_AUDIT = "ScanAuditron";
        public static string ACCOUNT_CONF_FAX_AUDIT = "FAXAuditron";

        public static string REMOTE_AUTH_SERVICE = "RemoteAuthenticationService";

        /// <summary>
        /// Only this field is readonly; the others are mutable statics, and reassigning one at run
        /// time would change every later write and lookup.
        /// </summary>
        public static readonly string AUTH_AGENT_ADDRESS = "Address";
        public static string AUTH_AGENT_USERINFOPATH = "UserInformationPath";
        public static string AUTH_AGENT_STATUSCONFPATH = "StatusConfigPath";
        public static string AUTH_AGENT_PORT = "Port";
        public static string AUTH_AGENT_SCHEME = "Scheme";
    }
}
