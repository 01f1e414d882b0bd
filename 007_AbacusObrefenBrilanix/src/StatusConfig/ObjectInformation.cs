/*
 * Reads the name, identifier and wsdl attributes of one status-config element into a stub
 * ObjectInformation. This happens once, in the constructor, and every later read returns that same
 * instance.
 */
using System;
using System.Xml;

namespace Abacus.Obrefen.Brilanix.StatusConfig
{
	/*************************************************************************
	//
	//  Class: ObjectInformation
	//
	*************************************************************************/
	/// <summary>
    /// Summary description for ObjectInformation.
    /// </summary>
	public class ObjectInformation: StatusConfigXMLDataAgent
	{
		private const String nameAttrXpathExp = "@name";
		private const String identifierAttrXpathExp = "@identifier";
		private const String wsdlAttrXpathExp = "@wsdl";
		
		private Abacus.Obrefen.Brilanix.StatusConfigStub.ObjectInformation typedObjectInformation;

		public ObjectInformation(XmlElement element) : base(element)
		{
		 	typedObjectInformation = new Abacus.Obrefen.Brilanix.StatusConfigStub.ObjectInformation();
			
			// Each value is the text of the matching attribute, or null when the attribute is
			// absent. Changes made to the XML after construction are not seen.
			typedObjectInformation.name = getSingleNodeValue(nameAttrXpathExp);
			typedObjectInformation.identifier = getSingleNodeValue(identifierAttrXpathExp);
			typedObjectInformation.wsdl = getSingleNodeValue(wsdlAttrXpathExp);
		}

		public Abacus.Obrefen.Brilanix.StatusConfigStub.ObjectInformation TypedObjectInformation
		{
			get
			{
				return typedObjectInformation;
			}
		}
	}
}
