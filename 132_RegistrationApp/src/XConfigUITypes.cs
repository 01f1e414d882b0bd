// The XConfig-UI schema types and the completion events of the wsdl.exe client in XConfigUIwsdl.cs:
// the request and response bodies (namespace http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1),
// the pathway and application types, and the WS-Addressing and WS-Security header types. They are also
// the types of the MpsClientMfpHost's XConfig-UI proxy (103's UiConfigServiceProxy), which compiles
// this file, so they stand in its namespace.
using System.Xml;
using System.Xml.Serialization;
using System.Web.Services.Protocols;

namespace Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class PathwayType {
    /// <summary>
    /// XmlSerializer writes this public field as a Name child element in the schema namespace; it
    /// is the only data a pathway carries in every request that names one.
    /// </summary>
    public string Name;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class ApplicationType {
    /// <summary>
    /// Name, Vendor and IsNative are serialized as child elements in this declaration order.
    /// </summary>
    public string Name;
    public string Vendor;
    /// <summary>
    /// Serialized as xs:boolean text, "true" or "false"; a missing element reads back as false.
    /// </summary>
    public bool IsNative;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class InterfaceVersionType {
    /// <summary>
    /// Each part is a 16-bit integer, so a version reads as three numbers such as 1, 2 and 0.
    /// </summary>
    public short MajorVersion;
    public short MinorVersion;
    public short Revision;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class EnumeratePathwayListRequestType {
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class EnumerateApplicationListRequestType {
    /// <summary>
    /// A null value leaves the Pathway element out of the request, because XmlSerializer skips null
    /// fields that are not marked nillable.
    /// </summary>
    public PathwayType Pathway;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class GetDefaultPathwayRequestType {
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class GetDefaultPathwayResponseType {
    /// <summary>
    /// Filled from the response, and null when the device returns no Pathway element.
    /// </summary>
    public PathwayType Pathway;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class SetDefaultPathwayRequestType {
    /// <summary>
    /// The pathway to make the default, named only by its Name.
    /// </summary>
    public PathwayType Pathway;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class SetDefaultPathwayResponseType {
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class GetPathwayDefaultApplicationRequestType {
    /// <summary>
    /// Names the pathway whose default application is asked for.
    /// </summary>
    public PathwayType Pathway;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class GetPathwayDefaultApplicationResponseType {
    /// <summary>
    /// Null when the response has no Application element.
    /// </summary>
    public ApplicationType Application;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class SetPathwayDefaultApplicationRequestType {
    /// <summary>
    /// Both fields are sent together: first the pathway, then the application to make its default.
    /// </summary>
    public PathwayType Pathway;
    public ApplicationType Application;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class SetPathwayDefaultApplicationResponseType {
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class GetDADHDefaultApplicationRequestType {
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class GetDADHDefaultApplicationResponseType {
    /// <summary>
    /// The device-wide default application, null when the response carries none.
    /// </summary>
    public ApplicationType Application;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class SetDADHDefaultApplicationRequestType {
    /// <summary>None clears the DADH default application.</summary>
    public ApplicationType Application;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class SetDADHDefaultApplicationResponseType {
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class GetInterfaceVersionRequestType {
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1")]
public partial class GetInterfaceVersionResponseType {
    /// <summary>
    /// Holds the three version parts, null when the response omits Version.
    /// </summary>
    public InterfaceVersionType Version;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
[System.Xml.Serialization.XmlRootAttribute("To", Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", IsNullable=false)]
public partial class ToType : System.Web.Services.Protocols.SoapHeader {
    /// <summary>
    /// XmlText puts the address in the element's text, giving &lt;To&gt;address&lt;/To&gt; instead
    /// of a nested Value element.
    /// </summary>
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
[System.Xml.Serialization.XmlRootAttribute("Action", Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", IsNullable=false)]
public partial class ActionType : System.Web.Services.Protocols.SoapHeader {
    /// <summary>
    /// The action URI, written as the text of the Action element.
    /// </summary>
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
[System.Xml.Serialization.XmlRootAttribute("MessageID", Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", IsNullable=false)]
public partial class MessageIdType : System.Web.Services.Protocols.SoapHeader {
    /// <summary>
    /// The message id, written as the text of the MessageID element.
    /// </summary>
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
[System.Xml.Serialization.XmlRootAttribute("RelatesTo", Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", IsNullable=false)]
public partial class Relationship : System.Web.Services.Protocols.SoapHeader {
    /// <summary>
    /// The related message id, written as the text of RelatesTo.
    /// </summary>
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value;
    /// <summary>
    /// Written as an attribute of RelatesTo; null leaves the attribute out.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string RelationshipType;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
[System.Xml.Serialization.XmlRootAttribute("EndpointReference", Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", IsNullable=false)]
public partial class EndpointReferenceType : System.Web.Services.Protocols.SoapHeader {
    /// <summary>
    /// Unlike the other header types, Address is a child element, so ReplyToType, which inherits
    /// it, serializes as ReplyTo holding an Address element.
    /// </summary>
    public string Address;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
[System.Xml.Serialization.XmlRootAttribute("ReplyTo", Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", IsNullable=false)]
public partial class ReplyToType : EndpointReferenceType {
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
[System.Xml.Serialization.XmlRootAttribute("Security", Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd", IsNullable=false)]
public partial class SecurityHeaderType : System.Web.Services.Protocols.SoapHeader {
    /// <summary>
    /// XmlAnyElement keeps every child of the Security header as a raw element, so tokens and any
    /// other content with no field here come through deserialization unchanged.
    /// </summary>
    [System.Xml.Serialization.XmlAnyElementAttribute()]
    public System.Xml.XmlElement[] Any;
}

/// <summary>
/// Each operation has an event-based async pair: a handler delegate and an AsyncCompletedEventArgs
/// subclass that carries the call's return value.
/// </summary>
public delegate void EnumeratePathwayListCompletedEventHandler(object sender, EnumeratePathwayListCompletedEventArgs e);

public partial class EnumeratePathwayListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    /// <summary>
    /// The client's results for one completed call; element 0 is the return value.
    /// </summary>
    private object[] results;
    
    /// <summary>
    /// Internal, so only code compiled with this file can raise a completion with these results;
    /// the error, cancellation flag and user state go to the base class.
    /// </summary>
    internal EnumeratePathwayListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public PathwayType[] Result {
        get {
            // Throws before the result is read: InvalidOperationException when the call was
            // cancelled, and TargetInvocationException wrapping the error when it failed.
            this.RaiseExceptionIfNecessary();
            // Cast straight to the array type, so an element of any other type throws
            // InvalidCastException.
            return ((PathwayType[])(this.results[0]));
        }
    }
}

/// <summary>
/// Same pattern as the pathway list, for the applications of one pathway.
/// </summary>
public delegate void EnumerateApplicationListCompletedEventHandler(object sender, EnumerateApplicationListCompletedEventArgs e);

public partial class EnumerateApplicationListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal EnumerateApplicationListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <summary>
    /// Guarded the same way as the pathway list, so a failed call throws instead of returning null.
    /// </summary>
    public ApplicationType[] Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((ApplicationType[])(this.results[0]));
        }
    }
}

/// <summary>
/// Completion of GetDefaultPathway, whose Result wraps the current default pathway.
/// </summary>
public delegate void GetDefaultPathwayCompletedEventHandler(object sender, GetDefaultPathwayCompletedEventArgs e);

public partial class GetDefaultPathwayCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal GetDefaultPathwayCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <summary>
    /// The error check comes first, so reading Result after a failed call rethrows its error.
    /// </summary>
    public GetDefaultPathwayResponseType Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((GetDefaultPathwayResponseType)(this.results[0]));
        }
    }
}

/// <summary>
/// The set operations return empty response types, so their completion carries nothing beyond
/// success, error or cancellation.
/// </summary>
public delegate void SetDefaultPathwayCompletedEventHandler(object sender, SetDefaultPathwayCompletedEventArgs e);

public partial class SetDefaultPathwayCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal SetDefaultPathwayCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <summary>
    /// Reading Result here serves mainly to rethrow a failure, since the response object has no
    /// fields.
    /// </summary>
    public SetDefaultPathwayResponseType Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((SetDefaultPathwayResponseType)(this.results[0]));
        }
    }
}

/// <summary>
/// Completion of the query for one pathway's default application.
/// </summary>
public delegate void GetPathwayDefaultApplicationCompletedEventHandler(object sender, GetPathwayDefaultApplicationCompletedEventArgs e);

public partial class GetPathwayDefaultApplicationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal GetPathwayDefaultApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <summary>
    /// Unwraps element 0 as the response holding the pathway's default application.
    /// </summary>
    public GetPathwayDefaultApplicationResponseType Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((GetPathwayDefaultApplicationResponseType)(this.results[0]));
        }
    }
}

/// <summary>
/// Completion of setting a pathway's default application; like the other set calls, it gets an
/// empty response.
/// </summary>
public delegate void SetPathwayDefaultApplicationCompletedEventHandler(object sender, SetPathwayDefaultApplicationCompletedEventArgs e);

public partial class SetPathwayDefaultApplicationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal SetPathwayDefaultApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <summary>
    /// Read this to learn whether the set call failed or was cancelled.
    /// </summary>
    public SetPathwayDefaultApplicationResponseType Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((SetPathwayDefaultApplicationResponseType)(this.results[0]));
        }
    }
}

/// <summary>
/// Completion of the device-wide DADH default query.
/// </summary>
public delegate void GetDADHDefaultApplicationCompletedEventHandler(object sender, GetDADHDefaultApplicationCompletedEventArgs e);

public partial class GetDADHDefaultApplicationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal GetDADHDefaultApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <summary>
    /// The response's Application may be null even when the call succeeded.
    /// </summary>
    public GetDADHDefaultApplicationResponseType Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((GetDADHDefaultApplicationResponseType)(this.results[0]));
        }
    }
}

/// <summary>
/// Completion of setting or clearing the DADH default.
/// </summary>
public delegate void SetDADHDefaultApplicationCompletedEventHandler(object sender, SetDADHDefaultApplicationCompletedEventArgs e);

public partial class SetDADHDefaultApplicationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal SetDADHDefaultApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <summary>
    /// An empty response; reading it only rethrows a failure or cancellation.
    /// </summary>
    public SetDADHDefaultApplicationResponseType Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((SetDADHDefaultApplicationResponseType)(this.results[0]));
        }
    }
}

/// <summary>
/// Completion of the interface version query.
/// </summary>
public delegate void GetInterfaceVersionCompletedEventHandler(object sender, GetInterfaceVersionCompletedEventArgs e);

public partial class GetInterfaceVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal GetInterfaceVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <summary>
    /// Returns the response whose Version holds the major, minor and revision numbers.
    /// </summary>
    public GetInterfaceVersionResponseType Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((GetInterfaceVersionResponseType)(this.results[0]));
        }
    }
}
