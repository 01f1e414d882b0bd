/*
 * Reads the name and type XML attributes of the wrapped element into a stub object once, at
 * construction.
 */
using System.Xml;
using Abacus.Obrefen.Brilanix.StatusConfigStub;

namespace Abacus.Obrefen.Brilanix.StatusConfig
{
    public class AttributeInformation : StatusConfigXMLDataAgent
    {
        const string nameAttrXpathExp = "@name";
        const string typeAttrXpathExp = "@type";

        private Abacus.Obrefen.Brilanix.StatusConfigStub.AttributeInformation typedAttributeInformaiton;

        public AttributeInformation(XmlElement element) : base(element) 
        {
            typedAttributeInformaiton = new Abacus.Obrefen.Brilanix.StatusConfigStub.AttributeInformation();
            // The values are read only here, so later edits to the element don't reach
            // TypedAttributeInformation, which returns this same instance on every read.
            typedAttributeInformaiton.name = getSingleNodeValue(nameAttrXpathExp);
            typedAttributeInformaiton.type = getSingleNodeValue(typeAttrXpathExp);
        }

        public Abacus.Obrefen.Brilanix.StatusConfigStub.AttributeInformation TypedAttributeInformation 
        {
            get { return typedAttributeInformaiton; }
        }
    }
}
