/*
 * Certificate policy that accepts every server certificate: CheckValidationResult returns true
 * whatever certificateProblem reports. Helper.GetMFPURL installs it on ServicePointManager when
 * the UseSSL setting is true, and it then applies to every HTTPS request in the process.
 */
using System.Net;


namespace AbacusAuth
{
    /// <summary>
    /// TORVALIX Scan certificate policy override object
    /// </summary>
    public class TORVALIXScanOverrideSSLPolicy : ICertificatePolicy
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public TORVALIXScanOverrideSSLPolicy()
        {
        }

        /// <summary>
        /// Check certificate validation result
        /// </summary>
        /// <param name="srvPoint"></param>
        /// <param name="certificate"></param>
        /// <param name="request"></param>
        /// <param name="certificateProblem"></param>
        /// <returns></returns>
        public bool CheckValidationResult(ServicePoint srvPoint,System.Security.Cryptography.X509Certificates.X509Certificate certificate, WebRequest request, int certificateProblem)
        {
            return true;
        }
    }
}
