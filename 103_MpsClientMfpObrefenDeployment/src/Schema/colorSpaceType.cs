using System;
using System.Xml.Serialization;

namespace Mps.Client.Mfp.Obrefen.Deployment.Schema {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.obrefen.com/office/cui/deviceinformation/1")]
    public enum colorSpaceType {
        
        /// <remarks/>
        monochrome,
        
        /// <remarks/>
        color,
    }
}
