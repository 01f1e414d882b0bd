using System.Net;
using System.ServiceModel.Security;
using Mps.Client.Mfp.Obrefen.Utils.TlsHack;

namespace Mps.Client.Mfp.Obrefen.Deployment.ServiceClient
{
    /// <summary>
    /// The credentials of a device proxy (its ClientCredentials): Mono's WCF has no
    /// X509CertificateRecipientClientCredential.SslCertificateAuthentication (it throws NotImplementedException), so
    /// the proxies take the device's certificate authentication here. Without validation, the device's own certificate
    /// is taken as it is, as 104's TlsHack does for the device clients of the host.
    /// </summary>
    public class DeviceClientCredentials
    {
        public DeviceServiceCertificate ServiceCertificate { get; } = new DeviceServiceCertificate();
    }

    public class DeviceServiceCertificate
    {
        private X509ServiceCertificateAuthentication _sslCertificateAuthentication;

        public X509ServiceCertificateAuthentication SslCertificateAuthentication
        {
            get => _sslCertificateAuthentication;
            set
            {
                _sslCertificateAuthentication = value;
                if (value.CertificateValidationMode == X509CertificateValidationMode.None)
                    ServicePointManager.ServerCertificateValidationCallback = RemoteCertificateValidate.All;
            }
        }
    }
}
