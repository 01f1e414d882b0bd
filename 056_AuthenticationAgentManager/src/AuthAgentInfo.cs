/*
 * Writes an authentication-agent setup to a device through StatusConfigManagement and returns the
 * values the device reports back. SetAuthInfo builds three configuration objects from name/value
 * pairs: account settings, the remote authentication service, and the agent's address, paths, port
 * and scheme. It sends all three in one SetAttribute call, then walks the objects in the result
 * and copies each known attribute into an AuthAgentInfo along with the result status. Credentials
 * set through SetCredential go to the same StatusConfigManagement instance that SetAuthInfo later
 * uses.
 */
using System;
using DeviceStatusManager;

namespace AuthenticationAgentManager
{
    /// <summary>
    /// Each instance owns one StatusConfigManagement, created by whichever constructor is called
    /// and shared by SetCredential and SetAuthInfo.
    /// </summary>
    public class AuthAgentInfoManager
    {
        /// <summary>
        /// Connection to the device's status configuration service; set once in a constructor and
        /// never replaced.
        /// </summary>
        private StatusConfigManagement statusConfig;

        /// <summary>
        /// Passes host, an explicit port and the SSL flag straight to StatusConfigManagement.
        /// </summary>
        public AuthAgentInfoManager(string host, int port, bool useSSL)
        {
            this.statusConfig = new StatusConfigManagement(host, port, useSSL);
        }

        /// <summary>
        /// Leaves the port choice to StatusConfigManagement's two-argument constructor.
        /// </summary>
        public AuthAgentInfoManager(string host, bool useSSL)
        {
            this.statusConfig = new StatusConfigManagement(host, useSSL);
        }

        /// <summary>
        /// Forwards to the shared statusConfig, so the credential is held by the same object that
        /// SetAuthInfo writes through.
        /// </summary>
        public void SetCredential(string user, string password)
        {
            this.statusConfig.SetCredential(user, password);
        }

        /// <summary>
        /// The auth argument becomes PasswordModeForAccessory, not AuthenticationMode;
        /// authentication mode, auditron mode and the four audit flags are fixed by the static
        /// fields below. The port arrives as a string and is written as given. The returned object
        /// holds what the device echoed back, not the arguments, so a value the device did not
        /// return comes back as an empty string.
        /// </summary>
        public AuthAgentInfo SetAuthInfo(string auth, string host, string port, string userInfoPath, string statusConfPath, string schema)
        {
            // Laid out as name, value, name, value; an odd count or a swapped pair would pair a
            // value with the wrong attribute name.
            string[] accountValues = { 
                AuthAgentObjectInfo.ACCOUNT_CONF_PASSWORDMODE, auth,
                AuthAgentObjectInfo.ACCOUNT_CONF_AUTHMODE, remote,
                AuthAgentObjectInfo.ACCOUNT_CONF_AUDITMODE, remoteAuthentication,
                AuthAgentObjectInfo.ACCOUNT_CONF_COPY_AUDIT, AuthAgentInfoManager.copyAuditValue,
                AuthAgentObjectInfo.ACCOUNT_CONF_PRINT_AUDIT, AuthAgentInfoManager.printAuditValue,
                AuthAgentObjectInfo.ACCOUNT_CONF_SCAN_AUDIT, AuthAgentInfoManager.scanAuditValue,
                AuthAgentObjectInfo.ACCOUNT_CONF_FAX_AUDIT, AuthAgentInfoManager.faxAuditValue
            };

            // The attribute array is wrapped in an object named by the AccountConfiguration
            // identifier, which is also the text the read-back loop searches for.
            StatusConfig.Attribute[] accountAttributes = this.statusConfig.CreateAttributes(accountValues);
            StatusConfig.Object account =
                this.statusConfig.CreateObject(AuthAgentObjectInfo.ACCOUNT_CONF, accountAttributes);

            // A single pair: the remote authentication service name set to the fixed
            // fxAuthenticationAgent value.
            string[] remoteAuthValues =
            {
                AuthAgentObjectInfo.REMOTE_AUTH_SERVICE, fxAuthenticationAgent 
             };


            StatusConfig.Attribute[] remoteAuthAttributes = this.statusConfig.CreateAttributes(remoteAuthValues);
            StatusConfig.Object remoteAuth =
                this.statusConfig.CreateObject(AuthAgentObjectInfo.REMOTE_AUTH, remoteAuthAttributes);

            // Maps the caller's host, userInfoPath, statusConfPath, port and schema onto the
            // agent's Address, UserInformationPath, StatusConfigPath, Port and Scheme attributes.
            string[] authAgentValues = { 
                AuthAgentObjectInfo.AUTH_AGENT_ADDRESS, host,
                AuthAgentObjectInfo.AUTH_AGENT_USERINFOPATH, userInfoPath,
                AuthAgentObjectInfo.AUTH_AGENT_STATUSCONFPATH, statusConfPath,
                AuthAgentObjectInfo.AUTH_AGENT_PORT, port,
                AuthAgentObjectInfo.AUTH_AGENT_SCHEME, schema
            };

            StatusConfig.Attribute[] authAgentAttributes = this.statusConfig.CreateAttributes(authAgentValues);
            StatusConfig.Object authAgent =
                this.statusConfig.CreateObject(AuthAgentObjectInfo.AUTH_AGENT, authAgentAttributes);

            // All three objects go out together in this order, so the settings are written by one
            // SetAttribute request rather than three.
            StatusConfig.Object[] objects = { authAgent, remoteAuth, account };

            // The result carries both an overall status and the objects the device returns, which
            // the loop below reads.
            StatusConfig.SetAttributeResult result = this.statusConfig.SetAttribute(objects);

            // Every returned field starts as an empty string, so a missing object, a missing
            // attribute or a null collection leaves its field empty instead of null.
            string authenticationModeRet = "";
            string auditronModeRet = "";
            string passwordModeRet = "";
            string copyAuditronRet = "";
            string printAuditronRet = "";
            string scanAuditronRet = "";
            string faxAuditronRet = "";

            string remoteAuthenticationServiceRet = "";


            string addressRet = "";
            string userInformationPathRet = "";
            string statusConfigPathRet = "";
            string portRet = "";
            string scemeRet = "";


            // With no objects in the result, every field stays empty and only the status is filled
            // in.
            if (result.Object != null && result.Object.Length > 0)
            {
                for (int i = 0; i < result.Object.Length; i++)
                {
                    // Each entry is cast to ObjectInformation to get its name; the same name is
                    // then handed to SelectObject to fetch that object's attributes.
                    string objectName = ((StatusConfig.ObjectInformation)result.Object[i]).name;
                    // Matching is by substring, and the branches are tried in this order, so a
                    // name is handled by the first identifier it contains; names that contain none
                    // of the three are skipped.
                    if (objectName.Contains(AuthAgentObjectInfo.ACCOUNT_CONF))
                    {
                        // SelectObject may return null, in which case none of this object's
                        // attributes are copied.
                        AttributeCollection account_collection = this.statusConfig.SelectObject(objectName, result.Object);
                        if (account_collection != null)
                        {
                            // Each attribute is copied only when the collection contains it, so
                            // the device can return any subset without an indexer lookup on a
                            // missing key.
                            if (account_collection.Contains(AuthAgentObjectInfo.ACCOUNT_CONF_AUTHMODE))
                            {
                                authenticationModeRet =
                                    account_collection[AuthAgentObjectInfo.ACCOUNT_CONF_AUTHMODE].Value;
                            }
                            if (account_collection.Contains(AuthAgentObjectInfo.ACCOUNT_CONF_AUDITMODE))
                            {
                                auditronModeRet = account_collection[AuthAgentObjectInfo.ACCOUNT_CONF_AUDITMODE].Value;
                            }
                            if (account_collection.Contains(AuthAgentObjectInfo.ACCOUNT_CONF_PASSWORDMODE))
                            {
                                passwordModeRet =
                                    account_collection[AuthAgentObjectInfo.ACCOUNT_CONF_PASSWORDMODE].Value;
                            }
                            if (account_collection.Contains(AuthAgentObjectInfo.ACCOUNT_CONF_COPY_AUDIT))
                            {
                                copyAuditronRet = account_collection[AuthAgentObjectInfo.ACCOUNT_CONF_COPY_AUDIT].Value;
                            }
                            if (account_collection.Contains(AuthAgentObjectInfo.ACCOUNT_CONF_PRINT_AUDIT))
                            {
                                printAuditronRet = account_collection[AuthAgentObjectInfo.ACCOUNT_CONF_PRINT_AUDIT].Value;
                            }
                            if (account_collection.Contains(AuthAgentObjectInfo.ACCOUNT_CONF_SCAN_AUDIT))
                            {
                                scanAuditronRet = account_collection[AuthAgentObjectInfo.ACCOUNT_CONF_SCAN_AUDIT].Value;
                            }
                            if (account_collection.Contains(AuthAgentObjectInfo.ACCOUNT_CONF_FAX_AUDIT))
                            {
                                faxAuditronRet = account_collection[AuthAgentObjectInfo.ACCOUNT_CONF_FAX_AUDIT].Value;
                            }
                        }
                    }
                    else if (objectName.Contains(AuthAgentObjectInfo.REMOTE_AUTH))
                    {

                        AttributeCollection remote_auth_collection = this.statusConfig.SelectObject(objectName, result.Object);
                        if (remote_auth_collection != null)
                        {
                            if (remote_auth_collection.Contains(AuthAgentObjectInfo.REMOTE_AUTH_SERVICE))
                            {
                                remoteAuthenticationServiceRet =
                                    remote_auth_collection[AuthAgentObjectInfo.REMOTE_AUTH_SERVICE].Value;
                            }
                        }
                    }
                    else if (objectName.Contains(AuthAgentObjectInfo.AUTH_AGENT))
                    {
                        AttributeCollection auth_agent_collection = this.statusConfig.SelectObject(objectName, result.Object);
                        if (auth_agent_collection != null)
                        {
                            if (auth_agent_collection.Contains(AuthAgentObjectInfo.AUTH_AGENT_ADDRESS))
                            {
                                addressRet = auth_agent_collection[AuthAgentObjectInfo.AUTH_AGENT_ADDRESS].Value;
                            }
                            if (auth_agent_collection.Contains(AuthAgentObjectInfo.AUTH_AGENT_USERINFOPATH))
                            {
                                userInformationPathRet = auth_agent_collection[AuthAgentObjectInfo.AUTH_AGENT_USERINFOPATH].Value;
                            }
                            if (auth_agent_collection.Contains(AuthAgentObjectInfo.AUTH_AGENT_STATUSCONFPATH))
                            {
                                statusConfigPathRet = auth_agent_collection[AuthAgentObjectInfo.AUTH_AGENT_STATUSCONFPATH].Value;
                            }
                            if (auth_agent_collection.Contains(AuthAgentObjectInfo.AUTH_AGENT_PORT))
                            {
                                portRet = auth_agent_collection[AuthAgentObjectInfo.AUTH_AGENT_PORT].Value;
                            }
                            if (auth_agent_collection.Contains(AuthAgentObjectInfo.AUTH_AGENT_SCHEME))
                            {
                                scemeRet = auth_agent_collection[AuthAgentObjectInfo.AUTH_AGENT_SCHEME].Value;
                            }
                        }
                    }
                }
            }

            // The status is taken from the result whether or not any objects came back.
            string statusRet = result.status.ToString();

            // Arguments are positional and all strings, so their order has to match the
            // constructor's parameter list exactly; swapping copyAuditronRet and printAuditronRet,
            // for example, would compile and silently swap the two properties.
            AuthAgentInfo retAuthInfo = new AuthAgentInfo(
                authenticationModeRet,
                auditronModeRet,
                passwordModeRet,
                copyAuditronRet,
                printAuditronRet,
                scanAuditronRet,
                faxAuditronRet,
                remoteAuthenticationServiceRet,
                addressRet,
                userInformationPathRet,
                statusConfigPathRet,
                portRet,
                scemeRet,
                statusRet
                );
            return retAuthInfo;
        }

        /// <summary>
        /// These static values are read by SetAuthInfo even though they are declared after it;
        /// static initializers run before the class is first used, so they are set in time.
        /// </summary>
        private static string remote = "Remote";
        private static string remoteAuthentication = "RemoteAuthentication";
        private static string copyAuditValue = "true";
        private static string printAuditValue = "true";
        private static string scanAuditValue = "true";
        private static string faxAuditValue = "true";

        /// <summary>
        /// The value written as the RemoteAuthenticationService attribute.
        /// </summary>
        private static string fxAuthenticationAgent = "FX-AutenticationAgent";
    }

    /// <summary>
    /// AuthAgentInfo.
    /// Class for managing authentication agent info.
    /// </summary>
    public class AuthAgentInfo
    {
        /// <summary>
        /// Each field holds the text read back from the device for one attribute, or an empty
        /// string when SetAuthInfo found none.
        /// </summary>
        private string authenticationMode;
        private string auditronMode;
        /// <summary>
        /// Read back from the PasswordModeForAccessory attribute, which SetAuthInfo fills from its
        /// auth argument.
        /// </summary>
        private string passwordModeForAccessory;
        private string copyAuditron;
        private string printAuditron;
        private string scanAuditron;
        private string faxAuditron;
        private string remoteAuthenticationService;
        private string address;
        private string userInformationPath;
        private string statusConfigPath;
        /// <summary>
        /// Kept as the device's text; nothing here parses it as a number.
        /// </summary>
        private string port;
        private string scheme;
        /// <summary>
        /// Holds result.status converted to a string, filled even when every other field is empty.
        /// </summary>
        private string status;

        /// <summary>
        /// Stores the arguments as given with no checks, so empty strings and nulls pass through to
        /// the properties unchanged.
        /// </summary>
        public AuthAgentInfo(
            string authenticationMode,
            string auditronMode,
            string passwordModeForAccessory,
            string copyAuditron,
            string printAuditron,
            string scanAuditron,
            string faxAuditron,
            string remoteAuthenticationService,
            string address,
            string userInformationPath,
            string statusConfigPath,
            string port,
            string scheme,
            string status)
        {
            this.authenticationMode = authenticationMode;
            this.auditronMode = auditronMode;
            this.passwordModeForAccessory = passwordModeForAccessory;
            this.copyAuditron = copyAuditron;
            this.printAuditron = printAuditron;
            this.scanAuditron = scanAuditron;
            this.faxAuditron = faxAuditron;
            this.remoteAuthenticationService = remoteAuthenticationService;
            this.address = address;
            this.userInformationPath = userInformationPath;
            this.statusConfigPath = statusConfigPath;
            this.port = port;
            this.scheme = scheme;
            this.status = status;
        }


        /// <value>
        /// Getter for authentication mode
        /// </value>
        public string AuthenticationMode
        {
            get
            {
                return this.authenticationMode;
            }
        }

        /// <value>
        /// Getter for auditron mode
        /// </value>

        public string AuditronMode
        {
            get
            {
                return this.auditronMode;
            }
        }

        /// <value>
        /// Getter for password modes
        /// </value>

        public string PasswordModeForAccessory
        {
            get
            {
                return this.passwordModeForAccessory;
            }
        }

        /// <value>
        /// Getter for copy auditron
        /// </value>
        public string CopyAuditron
        {
            get
            {
                return this.copyAuditron;
            }
        }

        /// <value>
        /// Getter for print auditron
        /// </value>
        public string PrintAuditron
        {
            get
            {
                return this.printAuditron;
            }
        }

        /// <value>
        /// Getter for scan auditron
        /// </value>
        public string ScanAuditron
        {
            get
            {
                return this.scanAuditron;
            }
        }

        /// <value>
        /// Getter for fax auditron
        /// </value>
        public string FaxAuditron
        {
            get
            {
                return this.faxAuditron;
            }
        }

        /// <value>
        /// Getter for remote authentication service
        /// </value>
        public string RemoteAuthenticationService
        {
            get
            {
                return this.remoteAuthenticationService;
            }
        }

        /// <value>
        /// Getter for authentication agent's address
        /// </value>
        public string Address
        {
            get
            {
                return this.address;
            }
        }

        /// <value>
        /// Getter for user information path
        /// </value>
        public string UserInformationPath
        {
            get
            {
                return this.userInformationPath;
            }
        }

        /// <value>
        /// Getter for status config path
        /// </value>
        public string StatusConfigPath
        {
            get
            {
                return this.statusConfigPath;
            }
        }

        /// <value>
        /// Getter for authentication agent's port
        /// </value>
        public string Port
        {
            get
            {
                return this.port;
            }
        }

        /// <value>
        /// Getter for scheme
        /// </value>
        public string Scheme
        {
            get
            {
                return this.scheme;
            }
        }

        /// <value>
        /// Getter for set attribute's result
        /// </value>
        public string Status
        {
            get
            {
                return this.status;
            }
        }
    }
}
