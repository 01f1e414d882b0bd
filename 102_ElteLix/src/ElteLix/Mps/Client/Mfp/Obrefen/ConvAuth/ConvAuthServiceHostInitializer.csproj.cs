namespace ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth
{
    using System;
    using System.ServiceModel;
    using Autofac;
    using global::Mps.Client.Mfp.Service.Commons.Implementation;
    using global::Mps.Client.Mfp.Obrefen.Utils.Interface;
    using global::Mps.Client.Mfp.Obrefen.Utils.SoapHelpers;
    using ErrorHandler;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class cardDataPayloadSchemaVersion {
        
        private short majorVersionField;
        
        private short minorVersionField;
        
        private short revisionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short Revision {
            get {
                return this.revisionField;
            }
            set {
                this.revisionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class cardDataPayloadCardData {
        
        private tracksTrack[] tracksField;
        
        private proximityCardData proximityCardDataField;
        
        private barcodeCardData barcodeCardDataField;
        
        private magBulkCardData magBulkCardDataField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("track", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public tracksTrack[] tracks {
            get {
                return this.tracksField;
            }
            set {
                this.tracksField = value;
            }
        }
        
        public proximityCardData proximityCardData {
            get {
                return this.proximityCardDataField;
            }
            set {
                this.proximityCardDataField = value;
            }
        }
        
        public barcodeCardData barcodeCardData {
            get {
                return this.barcodeCardDataField;
            }
            set {
                this.barcodeCardDataField = value;
            }
        }
        
        public magBulkCardData magBulkCardData {
            get {
                return this.magBulkCardDataField;
            }
            set {
                this.magBulkCardDataField = value;
            }
        }
    }

    public class ConvAuthServiceHostInitializer : ServiceHostInitializerBase<ConvAuthService, SmartAuthenticationServerPort>
    {
        private readonly string _serviceAddress;
        private readonly IMessageInspectorBehavior _messageInspector;

        public ConvAuthServiceHostInitializer(ILifetimeScope lifetimeScope, IObrefenEnvironment environmentService, IMessageInspectorBehavior messageInspector, IObrefenGlobalErrorHandlerBehavior globalErrorHandlerBehavior) : base(lifetimeScope, globalErrorHandlerBehavior)

        {
            this._serviceAddress = environmentService.ConvAuthServiceAddress;
            this._messageInspector = messageInspector;
        }

        protected override ServiceHost CreateServiceHost()
        {
            var host = new ServiceHost(typeof (ConvAuthService), new Uri(this._serviceAddress));
            foreach (var endPoint in host.Description.Endpoints)
            {
                endPoint.EndpointBehaviors.Add(_messageInspector);
            }
            return host;
        }

        protected override void TraceOpen()
            => Console.WriteLine("Service is started at: " + this._serviceAddress);

        protected override void TraceClose()
            => Console.WriteLine("Service at: " + this._serviceAddress + " is now closed.");

    }

}
