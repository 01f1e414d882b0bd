using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

// Stand-in for the HP OXPd device SDK (a device SDK that can't be had here): the common data types the
// project's HP code names. The SDK's XML namespaces, one per CLR namespace (the HP setup page lists them as
// the WSDL versions, and faults take theirs from OXPd.Faults):
[assembly: ContractNamespace("urn:oxpd:1.7:common", ClrNamespace = "OXPd.Common")]
[assembly: ContractNamespace("urn:oxpd:1.7:faults", ClrNamespace = "OXPd.Faults")]
[assembly: ContractNamespace("urn:oxpd:1.7:service:authenticationAgent", ClrNamespace = "OXPd.Service.AuthenticationAgent")]
[assembly: ContractNamespace("urn:oxpd:1.7:service:authorizationAgent", ClrNamespace = "OXPd.Service.AuthorizationAgent")]
[assembly: ContractNamespace("urn:oxpd:1.7:service:statisticsAgent", ClrNamespace = "OXPd.Service.StatisticsAgent")]
[assembly: ContractNamespace("urn:oxpd:1.7:service:accessoriesCallback", ClrNamespace = "OXPd.Service.AccessoriesCallback")]

namespace OXPd.Common
{
    public enum Binding
    {
        soap,
        browser
    }

    /// <summary>A web resource of a server that the device calls or browses to.</summary>
    public class WebResource
    {
        public string uri;
        public Binding binding;
    }

    /// <summary>Credentials the device sends with its calls to a web resource (basic authentication).</summary>
    public class NetworkCredentials
    {
        public string userName;
        public string password;
    }

    /// <summary>A web resource with the seconds the device waits to connect and for the answer.</summary>
    public class WebResourceWithTimeout : WebResource
    {
        public int connectionTimeout;
        public int responseTimeout;
        public NetworkCredentials networkCredentials;
    }

    /// <summary>A web resource whose calls the device retries.</summary>
    public class WebResourceWithTimeoutAndRetry : WebResourceWithTimeout
    {
        public int maxConsecutiveRetries;
        public int retryInterval;
    }

    public class LocalizedString
    {
        public string code;
        public string value;
    }

    /// <summary>A page the device's browser opens, posting the initial query to it.</summary>
    public class BrowserTargetCommon
    {
        public string initialPostQueryFormatString;
        public WebResource webApplication;
    }

    public class KeyValuePair
    {
        public string key;
        public string valueString;
    }

    /// <summary>An XML payload as the device sends it (job statistics and the like).</summary>
    public class XMLElementContainer
    {
        [XmlAnyElement]
        public XmlElement[] Any;

        public override string ToString()
        {
            return Any == null || Any.Length == 0 ? string.Empty : Any[0].OuterXml;
        }
    }

    /// <summary>A device's answer that can't be read as the SDK's data.</summary>
    public class TranslatorException : Exception
    {
        public TranslatorException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}

namespace OXPd.Faults
{
    public enum FaultSubCode
    {
        InvalidParameter,
        InvalidRequest
    }
}
