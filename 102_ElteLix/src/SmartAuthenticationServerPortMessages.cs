// The messages of SmartAuthenticationServerPort, the smart authentication (Convenience Authentication) service
// that an Obrefen device calls (document/literal, namespace http://www.obrefen.com/webservices/office/smart_auth/1).
// Their bodies are the xrxServer data types of 011's smart_auth server contract (xrxServer/Reference.cs), compiled
// into this assembly. Each part names its element's namespace for the XmlSerializer as well (Mono's message formatter
// reads it from there only).
using System.ServiceModel;
using System.Xml.Serialization;
using xrxServer;

/// <summary>A card swipe or a keyboard start: the card reader's payloads (none for the keyboard).</summary>
[MessageContract(IsWrapped = false)]
public partial class InitAuthenticationSessionRequest
{
    /// <summary>
    /// The body is a string array: each entry is serialized as an AuthDetailXml element inside one
    /// InitAuthenticationSessionRequest element, and null entries are left out rather than written
    /// as nil. Name is set on the body member to match the XmlArray name, so both serializers agree
    /// on the element.
    /// </summary>
    [MessageBodyMember(Name = "InitAuthenticationSessionRequest", Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1", Order = 0)]
    [XmlArray("InitAuthenticationSessionRequest", Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    [XmlArrayItem("AuthDetailXml", IsNullable = false)]
    public string[] InitAuthenticationSessionRequest1;

    /// <summary>
    /// XmlSerializer needs a parameterless constructor; it creates the message empty and then fills
    /// the field.
    /// </summary>
    public InitAuthenticationSessionRequest()
    {
    }

    /// <summary>
    /// This constructor only assigns the body, so a message can be built in one expression.
    /// </summary>
    public InitAuthenticationSessionRequest(string[] initAuthenticationSessionRequest1)
    {
        InitAuthenticationSessionRequest1 = initAuthenticationSessionRequest1;
    }
}

[MessageContract(IsWrapped = false)]
public partial class InitAuthenticationSessionResponse
{
    /// <summary>
    /// This member gives no element name, so the field name VoidResponse is used as the element
    /// name by both attributes.
    /// </summary>
    [MessageBodyMember(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1", Order = 0)]
    [XmlElement(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public VoidResponse VoidResponse;

    public InitAuthenticationSessionResponse()
    {
    }

    public InitAuthenticationSessionResponse(VoidResponse voidResponse)
    {
        VoidResponse = voidResponse;
    }
}

[MessageContract(IsWrapped = false)]
public partial class ValidateAndContinueRequest1
{
    /// <summary>
    /// The 1 on the message class lets the field keep the body type's name,
    /// ValidateAndContinueRequest, which is then also its element name.
    /// </summary>
    [MessageBodyMember(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1", Order = 0)]
    [XmlElement(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public ValidateAndContinueRequest ValidateAndContinueRequest;

    public ValidateAndContinueRequest1()
    {
    }

    public ValidateAndContinueRequest1(ValidateAndContinueRequest validateAndContinueRequest)
    {
        ValidateAndContinueRequest = validateAndContinueRequest;
    }
}

[MessageContract(IsWrapped = false)]
public partial class ValidateAndContinueResponse1
{
    [MessageBodyMember(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1", Order = 0)]
    [XmlElement(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public ValidateAndContinueResponse ValidateAndContinueResponse;

    public ValidateAndContinueResponse1()
    {
    }

    public ValidateAndContinueResponse1(ValidateAndContinueResponse validateAndContinueResponse)
    {
        ValidateAndContinueResponse = validateAndContinueResponse;
    }
}

[MessageContract(IsWrapped = false)]
public partial class CloseSessionRequest1
{
    [MessageBodyMember(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1", Order = 0)]
    [XmlElement(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public CloseSessionRequest CloseSessionRequest;

    public CloseSessionRequest1()
    {
    }

    public CloseSessionRequest1(CloseSessionRequest closeSessionRequest)
    {
        CloseSessionRequest = closeSessionRequest;
    }
}

[MessageContract(IsWrapped = false)]
public partial class CloseSessionResponse
{
    /// <summary>
    /// Carries the same VoidResponse body type as InitAuthenticationSessionResponse.
    /// </summary>
    [MessageBodyMember(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1", Order = 0)]
    [XmlElement(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public VoidResponse VoidResponse;

    public CloseSessionResponse()
    {
    }

    public CloseSessionResponse(VoidResponse voidResponse)
    {
        VoidResponse = voidResponse;
    }
}

namespace www.obrefen.com.webservices.office.smart_auth._1
{
    /// <summary>The device ends the login with the residual text shown to the user.</summary>
    [XmlType(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class AbortException
    {
        /// <summary>
        /// These properties carry no XML attributes, so each is written as a child element named
        /// after the property, in the type's namespace.
        /// </summary>
        public string ResidualText { get; set; }
        public string LoggedReason { get; set; }
    }

    [XmlType(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class NoSuchSessionException
    {
    }

    [XmlType(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class UnrecognizedFieldException
    {
        public string FieldID { get; set; }
    }

    [XmlType(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class InvalidDataException
    {
        public string Reason { get; set; }
    }
}
