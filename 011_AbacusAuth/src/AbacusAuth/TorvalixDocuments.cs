using System.IO;
using System.Xml.Serialization;

namespace AbacusAuth
{
    /// <summary>
    /// Reads the device's credentials document from its XML string, as TorvalixCounters does for counters.
    /// </summary>
    public class TorvalixCredentials
    {
        public static MFPWebService.CREDENTIALS_TYPE credentialsFromString(string data)
        {
            XmlSerializer ser = new XmlSerializer(typeof(MFPWebService.CREDENTIALS_TYPE));
            MemoryStream stream = new MemoryStream(System.Text.Encoding.Default.GetBytes(data));
            return (MFPWebService.CREDENTIALS_TYPE)ser.Deserialize(stream);
        }
    }

    /// <summary>
    /// Reads an access-control document from its XML string.
    /// </summary>
    public class TorvalixAcl
    {
        public static MFPWebService.ACL_DOC_TYPE aclFromString(string data)
        {
            XmlSerializer ser = new XmlSerializer(typeof(MFPWebService.ACL_DOC_TYPE));
            MemoryStream stream = new MemoryStream(System.Text.Encoding.Default.GetBytes(data));
            return (MFPWebService.ACL_DOC_TYPE)ser.Deserialize(stream);
        }
    }

    /// <summary>
    /// Reads a limits document from its XML string.
    /// </summary>
    public class TorvalixLimits
    {
        public static MFPWebService.LIMITS_TYPE[] limitsFromString(string data)
        {
            XmlSerializer ser = new XmlSerializer(typeof(MFPWebService.LIMITS_TYPE[]));
            MemoryStream stream = new MemoryStream(System.Text.Encoding.Default.GetBytes(data));
            return (MFPWebService.LIMITS_TYPE[])ser.Deserialize(stream);
        }
    }
}
