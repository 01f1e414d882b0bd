namespace ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth.ErrorHandler
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;
    using System.Xml;
    using System.Xml.Serialization;
    using ElteLix.Mps.Client.Mfp.Constants;
    using ElteLix.Mps.Client.Mfp.Interfaces;
    using global::Mps.Client.Mfp.Service.Commons.Interfaces;

    /// <summary>The error handling of the Obrefen device services.</summary>
    public interface IObrefenGlobalErrorHandlerBehavior : IGlobalErrorHandlerBehavior
    {
    }

    /// <summary>A SOAP fault for the device (its InnerException), raised where the service's own code handled the error.</summary>
    public class EvritroWrappedException : Exception
    {
        public EvritroWrappedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Logs the errors of an Obrefen device service and answers a device's fault (a FaultException of a smart_auth
    /// fault, also inside an EvritroWrappedException or an AggregateException) with that fault, its detail written as the device's schema
    /// has it; other errors get WCF's own fault.
    /// </summary>
    public class ObrefenGlobalErrorHandlerBehavior : IObrefenGlobalErrorHandlerBehavior, IErrorHandler
    {
        private readonly ILogProvider _logger;

        public ObrefenGlobalErrorHandlerBehavior(ILogProvider logger)
        {
            _logger = logger;
        }

        public bool HandleError(Exception error)
        {
            if (error is AggregateException && error.InnerException is EvritroWrappedException)
                error = error.InnerException;
            if (error is EvritroWrappedException)
                _logger.Runtime.Log(Vendor.Obrefen, "[ObrefenGlobalErrorHandler] Fault to the device: {0}", error.Message);
            else
                _logger.Runtime.LogError(Vendor.Obrefen, error, "[ObrefenGlobalErrorHandler] Unhandled service error: {0}", error.Message);
            return true;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            // The service's operations wait for their tasks, so their errors come inside an AggregateException.
            while (error is AggregateException && error.InnerException != null)
                error = error.InnerException;
            var faultException = (error as EvritroWrappedException)?.InnerException as FaultException ?? error as FaultException;
            var detail = faultException?.GetType().GetProperty("Detail")?.GetValue(faultException);
            if (detail == null)
                return;
            var code = version.Envelope == EnvelopeVersion.Soap11 ? new FaultCode("Client", "http://schemas.xmlsoap.org/soap/envelope/") : FaultCode.CreateSenderFaultCode(null);
            var messageFault = MessageFault.CreateFault(code, faultException.Reason, detail, new XmlDetailSerializer(detail.GetType()));
            fault = Message.CreateMessage(version, messageFault, faultException.Action);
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
                channelDispatcher.ErrorHandlers.Add(this);
        }

        /// <summary>Writes a fault's detail with the XmlSerializer, as an element named after its type.</summary>
        private class XmlDetailSerializer : XmlObjectSerializer
        {
            private readonly XmlSerializer _serializer;

            public XmlDetailSerializer(Type type)
            {
                var ns = (Attribute.GetCustomAttribute(type, typeof(XmlTypeAttribute)) as XmlTypeAttribute)?.Namespace;
                _serializer = new XmlSerializer(type, new XmlRootAttribute(type.Name) { Namespace = ns });
            }

            public override void WriteObject(XmlDictionaryWriter writer, object graph) => _serializer.Serialize(writer, graph);

            public override void WriteStartObject(XmlDictionaryWriter writer, object graph) => throw new NotSupportedException();

            public override void WriteObjectContent(XmlDictionaryWriter writer, object graph) => throw new NotSupportedException();

            public override void WriteEndObject(XmlDictionaryWriter writer) => throw new NotSupportedException();

            public override object ReadObject(XmlDictionaryReader reader, bool verifyObjectName) => _serializer.Deserialize(reader);

            public override bool IsStartObject(XmlDictionaryReader reader) => _serializer.CanDeserialize(reader);
        }
    }
}
