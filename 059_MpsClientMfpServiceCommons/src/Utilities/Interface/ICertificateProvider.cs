/*
 * Contract for loading X509 certificates, either from the machine store by thumbprint or from
 * disk.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace Mps.Client.Mfp.Service.Commons.Utilities.Interface
{
    public interface ICertificateProvider
    {
        X509Certificate2 GetCertificateByThumbprint(string certThumbPrint);
        List<X509Certificate2> GetCertificatesFromDisk();
    }
}
