/*
 * Settings of the device integration: listening ports, the host, SSL use with certificate and key
 * file paths, pull-print options, lists of function versions, single sign-on, and a custom
 * card-reader mask, shift, reverse and keystroking choice.
 */
using System.Collections.Generic;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary;

namespace Mps.Client.Mfp.Km.Commons.Interface
{
    /// <summary>Settings of the Konica-Minolta (DradeVio OpenAPI) integration.</summary>
    public interface IKmEnvironment
    {
        /// <summary>
        /// LogLevel is the SDK's own type from its sequence setup library.
        /// </summary>
        LogLevel OpenApiLogLevel { get; }
        int RemoteDevicePort { get; }
        int AuthListeningPort { get; }
        int PullPrintListeningPort { get; }
        string OpenApiHost { get; }
        int NetAuthDeviceListeningPort { get; }
        bool UseSsl { get; }
        int ServerTimeOut { get; }
        string ClientCertificateFilePath { get; }
        string OpenApiCertificateFilePath { get; }
        string SolutionKeyFilePath { get; }
        /// <summary>
        /// The only member with a setter; every other value is read-only through this interface.
        /// </summary>
        string AuthenticationWebApiAddress { get; set; }
        bool DebugPullPrint { get; }
        string PullPrintUrl { get; }
        bool RemoveExistingAuthApps { get; }
        List<string> SetupFunctionVersions { get; }
        List<string> AuthBrowserFunctionVersions { get; }
        List<string> PullPrintFunctionVersions { get; }
        string CustomCardReaderMask { get; }
        int CustomCardReaderShift { get; }
        bool CustomCardReaderReverse { get; }
        bool CustomCardReaderForceKeystroking { get; }
        bool EnableSingleSignOn { get; }
    }
}
