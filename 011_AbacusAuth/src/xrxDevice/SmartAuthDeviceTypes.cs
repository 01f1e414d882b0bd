// The data types of an Obrefen device's smart authentication service (its device port), used by this site's
// SmartAuthDeviceService proxy and by MpsClientMfpHost's ConvAuth client (102), which compiles this file.
namespace xrxDevice {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public class InitiateLoginRequest {
        
        /// <remarks/>
        public string SessionID;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public class InterfaceVersion {
        
        /// <remarks/>
        public short MajorVersion;
        
        /// <remarks/>
        public short MinorVersion;
        
        /// <remarks/>
        public short Revision;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public class GetInterfaceVersionRequest {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public class ForceLogoutRequest {
        
        /// <remarks/>
        public string SessionID;
        
        /// <remarks/>
        public bool AllowCurrentJobToComplete;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowCurrentJobToCompleteSpecified;
        
        /// <remarks/>
        public string MessageToUser;
        
        /// <remarks/>
        public string ResidualText;
        
        /// <remarks/>
        public string LoggedReason;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public class VoidResponse {
    }
}
