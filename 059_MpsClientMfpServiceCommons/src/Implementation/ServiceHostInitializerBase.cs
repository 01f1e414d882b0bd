using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Autofac;
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Implementation
{
    /// <summary>
    /// Opens one WCF service of the host. The service objects come from the host's container (by
    /// their contract), so their constructor dependencies are injected; unhandled service errors go
    /// to the global error handler. A host without configured endpoints gets one basic HTTP(S)
    /// endpoint for the contract at its base address.
    /// </summary>
    public abstract class ServiceHostInitializerBase<TService, TContract> : IServiceHostInitializer
        where TService : TContract
    {
        private readonly ILifetimeScope _lifetimeScope;
        private readonly IGlobalErrorHandlerBehavior _globalErrorHandlerBehavior;
        private ServiceHost _host;

        protected ServiceHostInitializerBase(ILifetimeScope lifetimeScope, IGlobalErrorHandlerBehavior globalErrorHandlerBehavior)
        {
            _lifetimeScope = lifetimeScope;
            _globalErrorHandlerBehavior = globalErrorHandlerBehavior;
        }

        protected abstract ServiceHost CreateServiceHost();

        protected virtual void TraceOpen()
        {
        }

        protected virtual void TraceClose()
        {
        }

        /// <summary>Lets a derived initializer add behaviors before the host opens.</summary>
        protected virtual void ConfigureServiceHost(ServiceHost host)
        {
        }

        public ServiceHost Initialize()
        {
            var host = CreateServiceHost();
            host.Description.Behaviors.Add(new ContainerInstanceBehavior(_lifetimeScope, typeof(TContract)));
            host.Description.Behaviors.Add(_globalErrorHandlerBehavior);

            if (host.Description.Endpoints.Count == 0)
            {
                foreach (var baseAddress in host.BaseAddresses)
                {
                    var binding = new BasicHttpBinding(baseAddress.Scheme == Uri.UriSchemeHttps
                        ? BasicHttpSecurityMode.Transport
                        : BasicHttpSecurityMode.None);
                    host.AddServiceEndpoint(typeof(TContract), binding, baseAddress);
                }
            }

            ConfigureServiceHost(host);
            host.Open();
            _host = host;
            TraceOpen();
            return host;
        }

        public void Dispose()
        {
            if (_host == null)
                return;
            try
            {
                _host.Close();
            }
            catch (Exception)
            {
                _host.Abort();
            }
            _host = null;
            TraceClose();
        }

        /// <summary>Makes WCF take each service object from the container.</summary>
        private sealed class ContainerInstanceBehavior : IServiceBehavior, IInstanceProvider
        {
            private readonly ILifetimeScope _scope;
            private readonly Type _contract;

            public ContainerInstanceBehavior(ILifetimeScope scope, Type contract)
            {
                _scope = scope;
                _contract = contract;
            }

            public object GetInstance(InstanceContext instanceContext) => _scope.Resolve(_contract);

            public object GetInstance(InstanceContext instanceContext, Message message) => GetInstance(instanceContext);

            public void ReleaseInstance(InstanceContext instanceContext, object instance)
            {
                (instance as IDisposable)?.Dispose();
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
                        endpointDispatcher.DispatchRuntime.InstanceProvider = this;
            }
        }
    }

    /// <summary>
    /// A service host whose calls must carry a valid device attestation token, unless the
    /// settings say the check is never needed.
    /// </summary>
    public abstract class SecuredServiceHostInitializerBase<TService, TContract> : ServiceHostInitializerBase<TService, TContract>
        where TService : TContract
    {
        private readonly IAttestationTokenValidationSettings _settings;
        private readonly IAttestationTokenValidationBehavior _attestationTokenValidationBehavior;

        protected SecuredServiceHostInitializerBase(ILifetimeScope lifetimeScope,
            IAttestationTokenValidationSettings attestationTokenValidationSettings,
            IAttestationTokenValidationBehavior attestationTokenValidationBehavior,
            IGlobalErrorHandlerBehavior globalErrorHandlerBehavior) : base(lifetimeScope, globalErrorHandlerBehavior)
        {
            _settings = attestationTokenValidationSettings;
            _attestationTokenValidationBehavior = attestationTokenValidationBehavior;
        }

        protected override void ConfigureServiceHost(ServiceHost host)
        {
            if (_settings.PreCheckAssetTokenValidationRequirement() != AttestationTokenValidationRequirement.Never)
                host.Description.Behaviors.Add(_attestationTokenValidationBehavior);
        }
    }
}
