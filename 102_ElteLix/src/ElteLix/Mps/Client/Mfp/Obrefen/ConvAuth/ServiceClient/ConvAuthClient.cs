namespace ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth.ServiceClient
{
    using System;
    using System.Net;
    using System.ServiceModel;
    using global::Mps.Client.Mfp.Obrefen.ConvAuth.Mps.Client.Mfp.Obrefen.ConvAuthClient;
    using global::Mps.Client.Mfp.Obrefen.Utils.TlsHack;
    using xrxDevice;

    /// <summary>
    /// Calls an Obrefen device's smart authentication service (SmartAuthenticationDevicePort) at
    /// http(s)://&lt;device&gt;:&lt;port&gt;/webservices/office/smart_auth/1; the device's own certificate is taken as it is.
    /// The interface version request names the scheme (https or http) that the later requests use too, https
    /// until then. A request that fails gives null or false.
    /// </summary>
    public class ConvAuthClient
    {
        private const string ServicePath = "/webservices/office/smart_auth/1";
        private readonly string _ipAddress;
        private readonly int _httpPort;
        private readonly int _httpsPort;
        private bool _useSsl = true;

        public ConvAuthClient(string ipAddress, int httpPort, int httpsPort)
        {
            _ipAddress = ipAddress;
            _httpPort = httpPort;
            _httpsPort = httpsPort;
            ServicePointManager.ServerCertificateValidationCallback = RemoteCertificateValidate.All;
        }

        public InterfaceVersion SendGetInterfaceVersionRequest(bool useSsl)
        {
            _useSsl = useSsl;
            return Send(device => device.GetInterfaceVersion(new GetInterfaceVersionRequest1 { GetInterfaceVersionRequest = new GetInterfaceVersionRequest() }).InterfaceVersion);
        }

        /// <summary>Opens the device's login session of the given id; the flag means nothing to a login.</summary>
        public bool SendInitiateLoginRequest(string sessionId, bool allowCurrentJobToComplete)
        {
            return Send(device => device.InitiateLogin(new InitiateLoginRequest1 { InitiateLoginRequest = new InitiateLoginRequest { SessionID = sessionId } }) != null);
        }

        /// <summary>Ends the device's login session, showing the message to its user.</summary>
        public bool SendForceLogoutRequest(string sessionId, bool allowCurrentJobToComplete, string messageToUser)
        {
            return Send(device => device.ForceLogout(new ForceLogoutRequest1
            {
                ForceLogoutRequest = new ForceLogoutRequest
                {
                    SessionID = sessionId,
                    AllowCurrentJobToComplete = allowCurrentJobToComplete,
                    AllowCurrentJobToCompleteSpecified = true,
                    MessageToUser = messageToUser
                }
            }) != null);
        }

        private T Send<T>(Func<SmartAuthenticationDevicePort, T> call)
        {
            var address = new UriBuilder(_useSsl ? "https" : "http", _ipAddress, _useSsl ? _httpsPort : _httpPort, ServicePath).Uri;
            var factory = new ChannelFactory<SmartAuthenticationDevicePort>(
                new BasicHttpBinding(_useSsl ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None), new EndpointAddress(address));
            try
            {
                return call(factory.CreateChannel());
            }
            catch (Exception)
            {
                return default(T);
            }
            finally
            {
                factory.Abort();
            }
        }
    }
}
