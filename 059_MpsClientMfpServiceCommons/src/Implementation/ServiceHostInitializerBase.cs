using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;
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
            MonoConfiguration.Keep();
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

            // .NET describes a contract with the contract behaviors its interface carries as attributes; Mono leaves them out.
            // Mono also gives a request the listener's address as its Via (.NET the request's, query included). And where
            // such a behavior selects the operations itself (by the body): Mono keeps the request that the selector read,
            // so the selector gets a copy, and Mono's formatters look the request up by its action, so it takes its
            // operation's action.
            foreach (var endpoint in host.Description.Endpoints)
            {
                foreach (IContractBehavior behavior in endpoint.Contract.ContractType.GetCustomAttributes(typeof(IContractBehavior), true))
                    if (!endpoint.Contract.Behaviors.Contains(behavior.GetType()))
                        endpoint.Contract.Behaviors.Add(behavior);
                foreach (var operation in endpoint.Contract.Operations)
                    if (!operation.Behaviors.Contains(typeof(OperationActionBehavior)))
                        operation.Behaviors.Add(new OperationActionBehavior());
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

        /// <summary>Gives a request its operation's action before the operation's formatter reads it.</summary>
        private sealed class OperationActionBehavior : IOperationBehavior, IDispatchMessageFormatter
        {
            private IDispatchMessageFormatter _formatter;
            private string _action;

            public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
            {
                var runtime = dispatchOperation.Parent;
                if (!runtime.MessageInspectors.Any(inspector => inspector is MonoRequests))
                {
                    var requests = new MonoRequests(runtime.OperationSelector);
                    runtime.MessageInspectors.Insert(0, requests);
                    if (runtime.OperationSelector != null)
                        runtime.OperationSelector = requests;
                }
                _formatter = dispatchOperation.Formatter;
                _action = dispatchOperation.Action;
                if (_formatter != null && _action != "*")
                    dispatchOperation.Formatter = this;
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                if (message.Headers.Action != _action)
                    message.Headers.Action = _action;
                _formatter.DeserializeRequest(message, parameters);
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result) =>
                _formatter.SerializeReply(messageVersion, parameters, result);

            public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
            {
            }

            public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
            {
            }

            public void Validate(OperationDescription operationDescription)
            {
            }
        }

        /// <summary>
        /// Gives each request the address it was sent to as its Via, query included (Mono gives the listener's
        /// address); where the contract selects the operations itself, keeps each request buffered and hands the
        /// selector a copy of it.
        /// </summary>
        private sealed class MonoRequests : IDispatchOperationSelector, IDispatchMessageInspector
        {
            private const string Buffer = "ServiceHostInitializerBase.Request";
            private readonly IDispatchOperationSelector _selector;

            public MonoRequests(IDispatchOperationSelector selector)
            {
                _selector = selector;
            }

            public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
            {
                var to = request.Headers.To;
                if (to != null && to.Query != "" && request.Properties.Via?.Query == "")
                    request.Properties.Via = to;
                if (_selector == null)
                    return null;
                var buffer = request.CreateBufferedCopy(int.MaxValue);
                request = buffer.CreateMessage();
                request.Properties[Buffer] = buffer;
                return null;
            }

            public void BeforeSendReply(ref Message reply, object correlationState)
            {
            }

            /// <summary>The copy's body is read from its first element, as .NET hands it out (Mono's copy starts before it).</summary>
            public string SelectOperation(ref Message message)
            {
                if (!message.Properties.TryGetValue(Buffer, out var buffer))
                    return _selector.SelectOperation(ref message);
                Message copy = new BodyMessage(((MessageBuffer)buffer).CreateMessage());
                return _selector.SelectOperation(ref copy);
            }

            private sealed class BodyMessage : Message
            {
                private readonly Message _message;
                private readonly XmlDictionaryReader _body;

                public BodyMessage(Message message)
                {
                    _message = message;
                    _body = message.GetReaderAtBodyContents();
                    _body.MoveToContent();
                }

                public override MessageHeaders Headers => _message.Headers;

                public override MessageProperties Properties => _message.Properties;

                public override MessageVersion Version => _message.Version;

                protected override XmlDictionaryReader OnGetReaderAtBodyContents() => _body;

                protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
                {
                    while (_body.NodeType == System.Xml.XmlNodeType.Element)
                        writer.WriteNode(_body, true);
                }
            }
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
    /// Mono's System.Web swaps the process's configuration system for the web one at its first real use (a
    /// non-empty query parsed by HttpUtility among them); that one reads the entry program's .config, not the
    /// domain's (mono-service's domain, the test host's), so the WCF clients then find no endpoints. The swap is
    /// made to happen here, before any service opens, and the domain's configuration system is put back.
    /// </summary>
    internal static class MonoConfiguration
    {
        private static readonly System.Reflection.FieldInfo ConfigSystem = typeof(System.Configuration.ConfigurationManager)
            .GetField("configSystem", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);

        public static void Keep()
        {
            if (ConfigSystem == null)
                return;
            var own = ConfigSystem.GetValue(null);
            System.Web.HttpUtility.ParseQueryString("swap=now");
            ConfigSystem.SetValue(null, own);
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
