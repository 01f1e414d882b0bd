/*
 * XML-serializable enumerations in a smart authentication namespace, naming the network login
 * protocol a session uses and why that session was closed.
 */
namespace xrxServer
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public enum AuthenticationType
    {
        xeNDS,
        xeKERBEROS,
        xeSMB,
        xeLDAP,
    }

    [System.Xml.Serialization.XmlType(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1")]
    public enum CloseSessionReasonType
    {
        xeFailedNetworkLogin,
        xeUnusableInformation,
        xeUserInitiated,
        xePowerOn,
        xeOther,
    }
}
