using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy {
    /// <summary>
    /// The WS-Security header of the device proxies writes and reads just its elements (the UsernameToken): Mono's WCF
    /// serializes message headers with the data contract serializer, which takes an IXmlSerializable as it is.
    /// </summary>
    public partial class SecurityHeaderType : IXmlSerializable {
        public XmlSchema GetSchema() => null;

        public void ReadXml(XmlReader reader) {
            var elements = new List<XmlElement>();
            var document = new XmlDocument();
            if (reader.IsEmptyElement) {
                reader.Read();
            } else {
                reader.ReadStartElement();
                while (reader.MoveToContent() == XmlNodeType.Element)
                    elements.Add((XmlElement)document.ReadNode(reader));
                reader.ReadEndElement();
            }
            Any = elements.ToArray();
        }

        public void WriteXml(XmlWriter writer) {
            foreach (var element in Any ?? new XmlElement[0])
                element.WriteTo(writer);
        }
    }
}
