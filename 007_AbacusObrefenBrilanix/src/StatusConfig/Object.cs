/*
 * Builds the stub Object for one status-config object element. It combines the name, identifier
 * and wsdl values read by the base class with the typed attributes of the element's first
 * sc:AttributeList child.
 */
using System;
using System.Xml;
using Abacus.Obrefen.Brilanix.StatusConfigStub;

namespace Abacus.Obrefen.Brilanix.StatusConfig
{
	/*************************************************************************
	//
	//  Class: Object
	//
	*************************************************************************/
    using System;
	using System.Xml;
	using Abacus.Obrefen.Brilanix.StatusConfigStub;
    /// <summary>
    /// Summary description for Object.
    /// </summary>
    public class Object: ObjectInformation
    {
		private const String attributeListXpathExp = "sc:AttributeList";
		
		AttributeList attributeList;

		public Object(XmlElement element) : base(element)
		{
			// The element must have an sc:AttributeList child. Without one, getSingleNode returns
			// null and the base constructor throws when it reads OwnerDocument.
			attributeList = new AttributeList(getSingleNode(attributeListXpathExp));
		}

		public Abacus.Obrefen.Brilanix.StatusConfigStub.Object TypedObject
		{
			get
			{
				// A new stub is built on each read, so the attribute children are queried and
				// converted again every time.
				Abacus.Obrefen.Brilanix.StatusConfigStub.Object retValue = new Abacus.Obrefen.Brilanix.StatusConfigStub.Object();

				retValue.name = TypedObjectInformation.name;
				retValue.identifier = TypedObjectInformation.identifier;
				retValue.wsdl = TypedObjectInformation.wsdl;
				retValue.Attribute = attributeList.TypedAttributes;

				return retValue;
			}
		}
	}

}
