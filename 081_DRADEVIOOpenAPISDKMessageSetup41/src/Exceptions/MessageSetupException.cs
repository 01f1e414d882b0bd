using System;

// Stand-in for the DRADEVIO OpenAPI SDK's exceptions namespace of this library (CertificateRegistrationLimit.cs
// opens it); its types are absent, so it holds this one.
namespace DRADEVIO.OpenAPISDK.MessageSetup4_10Library.Exceptions
{
    /// <summary>
    /// An error of the Setup 4.10 message library.
    /// </summary>
    public class MessageSetupException : Exception
    {
        public MessageSetupException(string message) : base(message)
        {
        }
    }
}
