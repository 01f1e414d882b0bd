namespace ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public enum cardReaderType {
        
        MagneticStripe,
        
        Proximity,
        
        Barcode,
        
        MagneticBulk,
    }
}
