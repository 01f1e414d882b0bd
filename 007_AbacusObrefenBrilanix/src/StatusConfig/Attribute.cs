/*
 * Wraps an XML attribute element: the base class parses its name and type, and the element's text
 * becomes the value.
 */
using System;
using System.Xml;
using Abacus.Obrefen.Brilanix.StatusConfigStub;

namespace Abacus.Obrefen.Brilanix.StatusConfig
{
    public class Attribute : AttributeInformation
    {
        private Abacus.Obrefen.Brilanix.StatusConfigStub.Attribute typedAttribute;
        private XmlElement element;

        public Attribute(XmlElement element) : base(element) 
        {
            typedAttribute = new Abacus.Obrefen.Brilanix.StatusConfigStub.Attribute();
            this.element = element;
        }

        /// <summary>
        /// Each read refills and returns the same stub instance, so earlier holders see the update.
        /// Text is a one-item array holding the element's whole InnerText, including the text of
        /// any descendants.
        /// </summary>
        public Abacus.Obrefen.Brilanix.StatusConfigStub.Attribute TypedAttribute 
        {
            get 
            {
                typedAttribute.name = this.TypedAttributeInformation.name;
                typedAttribute.type = this.TypedAttributeInformation.type;

                string[] text = {this.element.InnerText};
                typedAttribute.Text = text;

                return typedAttribute; 
            }
        }
    }
}
