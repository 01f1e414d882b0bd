[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
public enum AuthenticationType {
    
    xeNDS,
    
    xeKERBEROS,
    
    xeSMB,
    
    xeLDAP,
}
