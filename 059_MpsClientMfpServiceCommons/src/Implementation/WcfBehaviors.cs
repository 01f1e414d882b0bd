/*
 * Plugs request checks and error logging into WCF service hosts. When the host applies dispatch
 * behaviours, the service behaviours put one shared inspector on every endpoint, or one error
 * handler on every channel dispatcher. Their validation and binding hooks do nothing. The
 * conditional inspector wraps the plain one and asks the settings, on each request, whether to run
 * it; the plain one keeps all its checking in its base class.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Implementation
{
    /// <summary>The Authorization header check under the name the WCF hosts ask for.</summary>
    public class AttestationTokenValidationInspector : AuthorizationHeaderInspector, IAttestationTokenValidationInspector
    {
        public AttestationTokenValidationInspector(IAssetTokenValidator assetTokenValidator, ILogProvider logger,
            IWcfRequestDataResolver wcfRequestDataResolver) : base(assetTokenValidator, logger, wcfRequestDataResolver)
        {
        }
    }

    /// <summary>Checks the attestation token only when the settings say the customer requires it.</summary>
    public class ConditionalAttestationTokenValidationInspector : IAttestationTokenValidationInspector
    {
        private readonly IAttestationTokenValidationSettings _settings;
        private readonly AttestationTokenValidationInspector _inspector;

        public ConditionalAttestationTokenValidationInspector(IAttestationTokenValidationSettings settings,
            IAssetTokenValidator assetTokenValidator, ILogProvider logger, IWcfRequestDataResolver wcfRequestDataResolver)
        {
            _settings = settings;
            // The wrapped inspector is built here rather than injected, from the same validator,
            // logger and resolver.
            _inspector = new AttestationTokenValidationInspector(assetTokenValidator, logger, wcfRequestDataResolver);
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            // Blocks the WCF request thread until the asynchronous settings check finishes; the
            // answer is read anew for each request.
            if (_settings.CheckIsAssetTokenValidationRequiredAsync().GetAwaiter().GetResult())
                return _inspector.AfterReceiveRequest(ref request, channel, instanceContext);
            // When the check was skipped, WCF later hands this null to BeforeSendReply as the
            // correlation state.
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            // Forwarded on every reply, including replies whose request was not checked, so the
            // inner inspector then sees a null correlation state.
            _inspector.BeforeSendReply(ref reply, correlationState);
        }
    }

    /// <summary>Puts the attestation token inspector on every endpoint of the service.</summary>
    public class AttestationTokenValidationBehavior : IAttestationTokenValidationBehavior
    {
        private readonly IAttestationTokenValidationInspector _inspector;

        public AttestationTokenValidationBehavior(IAttestationTokenValidationInspector inspector)
        {
            _inspector = inspector;
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase,
            Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
                foreach (var endpointDispatcher in channelDispatcher.Endpoints)
                    endpointDispatcher.DispatchRuntime.MessageInspectors.Add(_inspector);
        }
    }

    /// <summary>Logs every error a WCF service did not handle; the caller gets WCF's own fault.</summary>
    public class GlobalErrorHandler : IGlobalErrorHandler
    {
        private readonly ILogProvider _logProvider;

        public GlobalErrorHandler(ILogProvider logProvider)
        {
            _logProvider = logProvider;
        }

        public bool HandleError(Exception error)
        {
            _logProvider.Runtime.LogError(Vendor.Core, error, "[GlobalErrorHandler] Unhandled service error: {0}", error.Message);
            // False tells WCF the error is not handled, so WCF keeps its own default handling
            // after this log entry.
            return false;
        }

        /// <summary>
        /// Left empty, so whatever fault WCF already prepared is the one returned to the client.
        /// </summary>
        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
        }
    }

    /// <summary>
    /// Registers the one error handler on every channel dispatcher when the host applies dispatch
    /// behaviours; the other two hooks do nothing.
    /// </summary>
    public class GlobalErrorHandlerBehavior : IGlobalErrorHandlerBehavior
    {
        private readonly IGlobalErrorHandler _errorHandler;

        public GlobalErrorHandlerBehavior(IGlobalErrorHandler errorHandler)
        {
            _errorHandler = errorHandler;
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase,
            Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
                channelDispatcher.ErrorHandlers.Add(_errorHandler);
        }
    }
}
