// The messages and faults of SmartAuthenticationDevicePort, an Obrefen device's own smart authentication
// service that the ConvAuth service calls back (namespace http://www.obrefen.com/webservices/office/smart_auth/1).
// Their bodies are the xrxDevice data types of 011's device proxy (xrxDevice/SmartAuthDeviceTypes.cs), compiled
// into this assembly. Each part names its element's namespace for the XmlSerializer as well (Mono's message formatter
// reads it from there only).
namespace Mps.Client.Mfp.Obrefen.ConvAuth.Mps.Client.Mfp.Obrefen.ConvAuthClient
{
    using System.ServiceModel;
    using System.Xml.Serialization;
    using xrxDevice;

    [MessageContract(IsWrapped = false)]
    public partial class InitiateLoginRequest1
    {
        /// <summary>
        /// The message is unwrapped, so this field is the whole body; with no Name given, its
        /// element is named after the field. SendInitiateLoginRequest fills in only SessionID.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1", Order = 0)]
        [XmlElement(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
        public InitiateLoginRequest InitiateLoginRequest;
    }

    [MessageContract(IsWrapped = false)]
    public partial class InitiateLoginResponse
    {
        /// <summary>
        /// The client counts a non-null response object as a successful login. A failed call comes
        /// back as null through Send's default, so the method gives false.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1", Order = 0)]
        [XmlElement(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
        public VoidResponse VoidResponse;
    }

    [MessageContract(IsWrapped = false)]
    public partial class ForceLogoutRequest1
    {
        /// <summary>
        /// SendForceLogoutRequest sets AllowCurrentJobToCompleteSpecified to true. This means the
        /// flag is written even when it is false.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1", Order = 0)]
        [XmlElement(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
        public ForceLogoutRequest ForceLogoutRequest;
    }

    [MessageContract(IsWrapped = false)]
    public partial class ForceLogoutResponse
    {
        /// <summary>
        /// As with InitiateLogin, the client only checks this response for null.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1", Order = 0)]
        [XmlElement(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
        public VoidResponse VoidResponse;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetInterfaceVersionRequest1
    {
        /// <summary>
        /// SendGetInterfaceVersionRequest always puts a new, default GetInterfaceVersionRequest
        /// here instead of leaving the field null.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1", Order = 0)]
        [XmlElement(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
        public GetInterfaceVersionRequest GetInterfaceVersionRequest;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetInterfaceVersionResponse
    {
        /// <summary>
        /// SendGetInterfaceVersionRequest returns this field as it is. It gives null when the call
        /// throws.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1", Order = 0)]
        [XmlElement(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
        public InterfaceVersion InterfaceVersion;
    }

    [XmlType(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class UnauthorizedException
    {
    }

    /// <summary>The device holds another login session.</summary>
    [XmlType(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class NotAllowedException
    {
        /// <summary>
        /// As a fault detail, ObrefenGlobalErrorHandlerBehavior writes this type as a
        /// NotAllowedException element in the namespace of its XmlType attribute, with this
        /// property and Reason as child elements.
        /// </summary>
        public string CurrentSession { get; set; }
        /// <summary>
        /// This is carried only inside the detail; the handler takes the SOAP fault's reason text
        /// from the FaultException, not from here.
        /// </summary>
        public string Reason { get; set; }
    }

    [XmlType(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class NoSuchSessionException
    {
    }

    [XmlType(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class CannotAbortStartedJobsException
    {
    }
}
