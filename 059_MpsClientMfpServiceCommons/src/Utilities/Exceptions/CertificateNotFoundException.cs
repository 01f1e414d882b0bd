/*
 * An exception type that adds only a message constructor to Exception.
 */
using System;

namespace Mps.Client.Mfp.Service.Commons.Utilities.Exceptions
{
    public class CertificateNotFoundException : Exception
    {
        public CertificateNotFoundException(string message) : base(message)
        {
        }
    }
}
