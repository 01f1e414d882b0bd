using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    /// <summary>Checks the Authorization header of each incoming WCF request.</summary>
    public interface IAuthorizationHeaderInspector : IDispatchMessageInspector
    {
    }

    public interface IAuthorizationHeaderBehavior : IEndpointBehavior
    {
    }

    /// <summary>Checks the device attestation token of each incoming WCF request.</summary>
    public interface IAttestationTokenValidationInspector : IAuthorizationHeaderInspector
    {
    }

    /// <summary>Puts the attestation token inspector on every endpoint of a service.</summary>
    public interface IAttestationTokenValidationBehavior : IServiceBehavior
    {
    }

    /// <summary>Logs the unhandled errors of a WCF service.</summary>
    public interface IGlobalErrorHandler : IErrorHandler
    {
    }

    /// <summary>Puts the global error handler on every channel dispatcher of a service.</summary>
    public interface IGlobalErrorHandlerBehavior : IServiceBehavior
    {
    }

    public interface IWebApiVersionHandler
    {
    }
}

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    /// <summary>Records the requests the throttling handler turned away.</summary>
    public interface IWebApiThrottleLogger
    {
        void LogRejected(string clientIp, string requestUri, long limitPerMinute);
    }
}
