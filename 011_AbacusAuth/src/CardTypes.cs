using System;

[System.Serializable]
[System.Xml.Serialization.XmlRoot(Namespace = "", IsNullable = false)]
[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
[System.Xml.Serialization.XmlType(AnonymousType = true)]
public enum cardReaderType
{
    MagneticStripe,
    Proximity,
}

[System.Serializable]
[System.Xml.Serialization.XmlType(AnonymousType = true)]
[System.Xml.Serialization.XmlRoot(Namespace = "", IsNullable = false)]
[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
public enum cardType
{
    MagStripe,
    Prox,
    Mifare,
}
