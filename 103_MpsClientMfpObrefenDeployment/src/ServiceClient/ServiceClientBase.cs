/*
 * Holds the device address, ports and credentials shared by the service clients, and turns them
 * into endpoint addresses and WS-Security UsernameToken XML with the help of ServiceClientHelper.
 * Derived clients call CreateDeviceEndpoint once, when they build their proxy, and
 * GetSecurityHeaderXml before each authenticated request. `_lastError` is how they report their
 * most recent failure through LastError.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml;
using Mps.Client.Mfp.Obrefen.Utils.ServiceClientHelper;
using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Obrefen.Deployment.ServiceClient
{
    public class ServiceClientBase
    {
        protected ILogProvider _logger;
        protected string _address;
        private string _password;
        private string _username;
        protected int _httpPort;
        protected int _httpsPort;
        protected bool _usePasswordDigest;
        private Utils.ServiceClientHelper.ServiceClientHelper _serviceClientHelper;
        /// <summary>
        /// Starts empty, and only derived failure paths write to it, so it should be read only
        /// right after a call has reported failure.
        /// </summary>
        protected string _lastError = "";

        public string LastError
        {
            get { return _lastError; }
        }

        public ServiceClientBase(ILogProvider logger, string address, string user, string password, int httpPort, int httpsPort, bool usePasswordDigest)
        {
            _logger = logger;
            _address = address;
            _password = password;
            _username = user;
            _usePasswordDigest = usePasswordDigest;
            _httpPort = httpPort;
            _httpsPort = httpsPort;
            _serviceClientHelper = new ServiceClientHelper();
        }

        protected EndpointAddress CreateDeviceEndpoint(ServiceEndpoint endPoint)
        {
            return _serviceClientHelper.CreateDeviceEndpoint(endPoint, _address, _httpPort, _httpsPort);
        }

        /// <summary>
        /// Produces a complete Security element with a new nonce and a UTC creation time in
        /// millisecond precision. In digest mode, the same nonce and timestamp that are written
        /// into the token are also fed into the digest, so the device can recompute it.
        /// </summary>
        protected string GetSecurityHeaderXml()
        {
            string nonce = _serviceClientHelper.CreateNonce();
            // The trailing "Z" is only valid because UtcNow is used; local time here would
            // mislabel the offset.
            string timestamp = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");

            string passwordType = "PasswordText";
            // Escaping keeps characters such as "<" or "&" from breaking the LoadXml call in the
            // derived clients; for example, "a<b" becomes "a&lt;b". In digest mode the raw
            // password is passed to the helper instead.
            string password = System.Security.SecurityElement.Escape(_password);
            if (_usePasswordDigest)
            {
                passwordType = "PasswordDigest";
                password = _serviceClientHelper.GetPasswordDigest(_password, timestamp, nonce);
            }

            string securityHeader = "<h:Security xmlns=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:h=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">" +
                                    "<h:UsernameToken u:Id=\"User\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">" +
                                    "<h:Username>" + System.Security.SecurityElement.Escape(_username) + "</h:Username>" +
                                    "<h:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#" + passwordType + "\">" + password + "</h:Password>" +
                                    "<h:Nonce>" + nonce + "</h:Nonce>" +
                                    "<u:Created>" + timestamp + "</u:Created></h:UsernameToken></h:Security>";

            return securityHeader;
        }

        protected XmlNode GetSecurityHeaderXmlNode()
        {
            return _serviceClientHelper.CreateSecurityHeaderContent(_username, _password, _usePasswordDigest);
        }
    }
}
