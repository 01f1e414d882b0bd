// The messages and faults of XConfigUIType (XConfigUIType.cs), an Obrefen device's XConfig-UI web service, in the
// form svcutil generates: each request carries the WS-Security and WS-Addressing headers and one body element of
// the XConfig-UI types (132's XConfigUITypes.cs, compiled into this assembly), each response the addressing
// headers. Each body part names its element for the XmlSerializer as well (Mono's message formatter reads it from
// there only).
namespace Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy {
    using System.ServiceModel;
    using System.Xml.Serialization;

    [MessageContract(IsWrapped=false)]
    public partial class EnumeratePathwayListRequest {
        /// <summary>
        /// Only request classes declare this WS-Security header, and none of the response classes
        /// do, so a security header in a reply is not mapped to any field.
        /// </summary>
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        /// <summary>
        /// With no Name set, WCF names the header after the field, so this goes out as a To element
        /// in the 2004/08 WS-Addressing namespace.
        /// </summary>
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        /// <summary>
        /// Each request object carries its own MessageID; under WS-Addressing the reply's RelatesTo
        /// echoes it, which pairs an answer with its request.
        /// </summary>
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        /// <summary>
        /// With IsWrapped=false, this element is the whole body, with no operation wrapper. The
        /// field ends in 1 because C# forbids a member with its enclosing class's name, while Name
        /// keeps the element as EnumeratePathwayListRequest.
        /// </summary>
        [MessageBodyMember(Name="EnumeratePathwayListRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("EnumeratePathwayListRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public EnumeratePathwayListRequestType EnumeratePathwayListRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class EnumeratePathwayListResponse {
        /// <summary>
        /// Responses bind To and MessageID from the device's reply headers as well, but they are
        /// read here, not written.
        /// </summary>
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        /// <summary>
        /// RelatesTo has its own Relationship type rather than MessageIdType, because under
        /// WS-Addressing it refers to an earlier message instead of naming this one.
        /// </summary>
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public Relationship RelatesTo;
        /// <summary>
        /// The pathways arrive as one wrapper element with one Pathway child per entry. On writing,
        /// IsNullable=false drops null entries rather than emitting nil elements. On reading, a
        /// missing wrapper leaves the field null while an empty one gives an empty array, so
        /// callers meet both cases.
        /// </summary>
        [MessageBodyMember(Name="EnumeratePathwayListResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlArray("EnumeratePathwayListResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")] [XmlArrayItem("Pathway", IsNullable=false)]
        public PathwayType[] EnumeratePathwayListResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class EnumerateApplicationListRequest {
        /// <summary>
        /// Every request class declares its own set of headers, so Security, To and MessageID must
        /// be filled on each request object; nothing carries over from one request to the next.
        /// </summary>
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        /// <summary>
        /// Name and XmlElement spell the same element and namespace; if one is changed without the
        /// other, writing and reading the body disagree.
        /// </summary>
        [MessageBodyMember(Name="EnumerateApplicationListRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("EnumerateApplicationListRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public EnumerateApplicationListRequestType EnumerateApplicationListRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class EnumerateApplicationListResponse {
        /// <summary>
        /// These reply headers repeat in every response class because each message contract binds
        /// only the headers it declares itself.
        /// </summary>
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public Relationship RelatesTo;
        /// <summary>
        /// Same shape as the pathway list, but each entry is an Application element of
        /// ApplicationType, and null entries are skipped when writing.
        /// </summary>
        [MessageBodyMember(Name="EnumerateApplicationListResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlArray("EnumerateApplicationListResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")] [XmlArrayItem("Application", IsNullable=false)]
        public ApplicationType[] EnumerateApplicationListResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDefaultPathwayRequest {
        /// <summary>
        /// The security header namespace is the OASIS 2004 WS-Security secext namespace; the
        /// header's element name again comes from the field name.
        /// </summary>
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        /// <summary>
        /// Unlike the two enumerate responses, this body is one typed element rather than an array,
        /// so its XmlElement carries no item mapping.
        /// </summary>
        [MessageBodyMember(Name="GetDefaultPathwayRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("GetDefaultPathwayRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public GetDefaultPathwayRequestType GetDefaultPathwayRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDefaultPathwayResponse {
        /// <summary>
        /// The default-pathway reply keeps the same addressing trio as every other response here.
        /// </summary>
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public Relationship RelatesTo;
        /// <summary>
        /// The whole answer sits in this one element, and the field stays null if the body does not
        /// contain it.
        /// </summary>
        [MessageBodyMember(Name="GetDefaultPathwayResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("GetDefaultPathwayResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public GetDefaultPathwayResponseType GetDefaultPathwayResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetDefaultPathwayRequest {
        /// <summary>
        /// Setting the default pathway needs the same Security, To and MessageID headers as a read
        /// does; the contract draws no line between reading and changing operations.
        /// </summary>
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        /// <summary>
        /// Order=0 places this element first, and here it is the only body part; any added body
        /// member would need its own Order value.
        /// </summary>
        [MessageBodyMember(Name="SetDefaultPathwayRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("SetDefaultPathwayRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public SetDefaultPathwayRequestType SetDefaultPathwayRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetDefaultPathwayResponse {
        /// <summary>
        /// The set reply returns its own To and MessageID, which differ from the request's;
        /// RelatesTo is the field that points back at the request.
        /// </summary>
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public Relationship RelatesTo;
        /// <summary>
        /// A successful set still returns a typed body element rather than an empty body, and its
        /// content is bound here.
        /// </summary>
        [MessageBodyMember(Name="SetDefaultPathwayResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("SetDefaultPathwayResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public SetDefaultPathwayResponseType SetDefaultPathwayResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetPathwayDefaultApplicationRequest {
        /// <summary>
        /// The pathway default application request repeats the header set of the pathway requests,
        /// field for field.
        /// </summary>
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        /// <summary>
        /// The trailing 1 follows the same naming rule as the other body fields, and the element on
        /// the wire stays GetPathwayDefaultApplicationRequest.
        /// </summary>
        [MessageBodyMember(Name="GetPathwayDefaultApplicationRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("GetPathwayDefaultApplicationRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public GetPathwayDefaultApplicationRequestType GetPathwayDefaultApplicationRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetPathwayDefaultApplicationResponse {
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public Relationship RelatesTo;
        /// <summary>
        /// Any reply data for the pathway's default application is read through this single
        /// element.
        /// </summary>
        [MessageBodyMember(Name="GetPathwayDefaultApplicationResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("GetPathwayDefaultApplicationResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public GetPathwayDefaultApplicationResponseType GetPathwayDefaultApplicationResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetPathwayDefaultApplicationRequest {
        /// <summary>
        /// The security header is declared per class rather than inherited, so a new request class
        /// needs its own copy to carry one.
        /// </summary>
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        /// <summary>
        /// The request type that accompanies this set operation travels in this one body element.
        /// </summary>
        [MessageBodyMember(Name="SetPathwayDefaultApplicationRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("SetPathwayDefaultApplicationRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public SetPathwayDefaultApplicationRequestType SetPathwayDefaultApplicationRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetPathwayDefaultApplicationResponse {
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public Relationship RelatesTo;
        /// <summary>
        /// The set reply body is bound in the same way as the get reply above it.
        /// </summary>
        [MessageBodyMember(Name="SetPathwayDefaultApplicationResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("SetPathwayDefaultApplicationResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public SetPathwayDefaultApplicationResponseType SetPathwayDefaultApplicationResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDADHDefaultApplicationRequest {
        /// <summary>
        /// The DADH request pair follows the same header layout as the pathway default application
        /// pair.
        /// </summary>
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        /// <summary>
        /// The body element name and namespace must match what the device expects for
        /// GetDADHDefaultApplicationRequest; only the field name carries the 1.
        /// </summary>
        [MessageBodyMember(Name="GetDADHDefaultApplicationRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("GetDADHDefaultApplicationRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public GetDADHDefaultApplicationRequestType GetDADHDefaultApplicationRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDADHDefaultApplicationResponse {
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public Relationship RelatesTo;
        /// <summary>
        /// The get reply for DADH is a single element in the XConfig-UI namespace, bound like the
        /// other get replies.
        /// </summary>
        [MessageBodyMember(Name="GetDADHDefaultApplicationResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("GetDADHDefaultApplicationResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public GetDADHDefaultApplicationResponseType GetDADHDefaultApplicationResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetDADHDefaultApplicationRequest {
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        /// <summary>
        /// The set request for DADH carries its typed argument in this element, in the same
        /// namespace as every other body here.
        /// </summary>
        [MessageBodyMember(Name="SetDADHDefaultApplicationRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("SetDADHDefaultApplicationRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public SetDADHDefaultApplicationRequestType SetDADHDefaultApplicationRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetDADHDefaultApplicationResponse {
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public ToType To;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public MessageIdType MessageID;
        [MessageHeader(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public Relationship RelatesTo;
        /// <summary>
        /// This is the last response pair, and its body is bound exactly as the other
        /// single-element replies are.
        /// </summary>
        [MessageBodyMember(Name="SetDADHDefaultApplicationResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        [XmlElement("SetDADHDefaultApplicationResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
        public SetDADHDefaultApplicationResponseType SetDADHDefaultApplicationResponse1;
    }

    /// <summary>A WS-Addressing URI with the attributes it may carry.</summary>
    [XmlType(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
    public partial class AttributedURI {
        /// <summary>
        /// The URI is the element's text content, not an attribute or a child element. DataType
        /// anyURI only sets the schema type; the field remains a plain string.
        /// </summary>
        [XmlText(DataType="anyURI")]
        public string Value;
        /// <summary>
        /// Attributes that are not mapped elsewhere on the element are gathered here on reading and
        /// written back on writing, so extension attributes survive a round trip.
        /// </summary>
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr;
    }

    [XmlType(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
    public partial class InvalidPathway {
    }

    [XmlType(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
    public partial class UnsupportedArgs {
    }

    [XmlType(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
    public partial class InvalidApplication {
    }

    [XmlType(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
    public partial class ApplicationNotEnabled {
    }

    [XmlType(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
    public partial class NoSuchApplication {
    }

    [XmlType(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
    public partial class FunctionalityNotSupported {
    }
}
