/*
 * Gives status-config wrappers XPath helpers that register the sc prefix before every query, and
 * holds the response and attribute-list wrappers built on them. A wrapper is made per XML element.
 * Its typed properties find child elements and pass each one to a new child wrapper, whose own
 * typed property yields the stub value.
 */
using System;
using System.Xml;
using Abacus.Obrefen.Brilanix.Common;

namespace Abacus.Obrefen.Brilanix.StatusConfig
{
	/*************************************************************************
	//
	//  Class: StatusConfigXMLDataAgent
	//
	*************************************************************************/
	/// <summary>
	/// Summary description for StatusConfigXMLDataAgent.
	/// </summary>
	public class StatusConfigXMLDataAgent: XMLDataAgent
	{
		public StatusConfigXMLDataAgent(XmlElement element) : base(element)
		{
		}

		/// <summary>
		/// Hides the base Evaluate with new, so calls made inside this class and its subclasses
		/// bind here. That means the sc prefix is registered before every query.
		/// </summary>
		public new object[] Evaluate(String xpathExp)
		{
			NamespaceManager = setupNamespace(NamespaceManager);

			object[] retValue = base.Evaluate(xpathExp);
			return retValue;
		}

		private XmlNamespaceManager setupNamespace(XmlNamespaceManager manager)
		{
			XmlNamespaceManager retValue = manager;
			retValue.AddNamespace("sc", "http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig");
			
			return retValue;
		}

		/// <summary>
		/// Returns the text of the first match, whether it is an element or an attribute. Returns
		/// null when nothing matches or when the first match is another node kind, such as a text
		/// node.
		/// </summary>
		protected String getSingleNodeValue(String xpathExp)
		{
			String retValue = null;
			
			object[] nodes = Evaluate(xpathExp);
			if(nodes != null && nodes.Length >= 1)
			{
				if(nodes[0] is XmlElement)
				{
					XmlElement element = (XmlElement)nodes[0];
					retValue = element.InnerText;
				}
				else if(nodes[0] is XmlAttribute)
				{
					XmlAttribute attribute = (XmlAttribute)nodes[0];
					attribute = (XmlAttribute)nodes[0];
					retValue = attribute.InnerText;
				}
			}

			return retValue;
		}
		
		/// <summary>
		/// Returns the first match, or null when nothing matches. A first match that is not an
		/// element makes the cast throw InvalidCastException.
		/// </summary>
		protected XmlElement getSingleNode(String xpathExp)
		{
			XmlElement retValue = null;

			object[] nodes = Evaluate(xpathExp);
			if(nodes != null && nodes.Length >= 1)
			{
				retValue = (XmlElement)nodes[0];
			}

			return retValue;
		}

		/// <summary>
		/// Unlike the single-node helpers, this one expects every match to be an element. It keeps
		/// document order.
		/// </summary>
		protected XmlElement[] getNodes(String xpathExp)
		{
			object[] nodes = Evaluate(xpathExp);
			
			XmlElement[] retValue = new XmlElement[nodes.Length];

			for(int i = 0; i < nodes.Length; i++)
			{
				retValue[i] = (XmlElement)nodes[i];
			}

			return retValue;
		}

	}
	/*************************************************************************
	//
	//  Class: GetDescriptionResponse.cs
	//
	*************************************************************************/

	/// <summary>
	/// Summary description for GetDescriptionResponse.
	/// </summary>
    public class GetDescriptionResponse
    {
		private ObjectInformation objectInformation;
		private AttributeList attributeList;
		private ObjectList objectList;

        /// <summary>
        /// Holds the three wrappers as given. Nothing is converted until
        /// TypedGetDescriptionResponse is read.
        /// </summary>
        public GetDescriptionResponse(ObjectInformation objectInformation, AttributeList attributeList, ObjectList objectList)
        {
		this.objectInformation = objectInformation;
		this.attributeList = attributeList;
		this.objectList = objectList;
        }
        
		public Abacus.Obrefen.Brilanix.StatusConfigStub.GetDescriptionResponse TypedGetDescriptionResponse
		{
			get
			{
                // Each read builds a new stub response and runs the attribute and object queries
                // again.
                Abacus.Obrefen.Brilanix.StatusConfigStub.GetDescriptionResponse retValue = new Abacus.Obrefen.Brilanix.StatusConfigStub.GetDescriptionResponse();
				retValue.Object = objectInformation.TypedObjectInformation;
				retValue.AttributeList = attributeList.TypedAttributeInformations;
				retValue.ObjectList = objectList.TypedObjectInformations;
                
				return retValue;
			}
		}
    }
	/*************************************************************************
	//
	//  Class: AttributeList.cs
	//
	*************************************************************************/
    
    /// <summary>
    ///	Summary description for AttributeList.
    /// </summary>
    public class AttributeList : StatusConfigXMLDataAgent
	{
		/// <summary>
		/// Evaluated against the wrapped sc:AttributeList element, so only its direct sc:Attribute
		/// children match.
		/// </summary>
		private const String attributeXpathExp = "sc:Attribute";

		public AttributeList(XmlElement element) : base(element)
		{
		}

		/// <summary>
		/// Both properties query the same children and differ only in the wrapper each node is
		/// handed to. The array has one entry per sc:Attribute child, and an element with no
		/// children yields an empty array.
		/// </summary>
		public Abacus.Obrefen.Brilanix.StatusConfigStub.AttributeInformation[] TypedAttributeInformations
		{
			get
			{
				XmlElement[] nodes = getNodes(attributeXpathExp);
				Abacus.Obrefen.Brilanix.StatusConfigStub.AttributeInformation[] retValue = new Abacus.Obrefen.Brilanix.StatusConfigStub.AttributeInformation[nodes.Length];
				for(int i = 0; i < nodes.Length; i++)
				{
					retValue[i] = new AttributeInformation(nodes[i]).TypedAttributeInformation;
				}
				return retValue;
			}
		}
		
		public Abacus.Obrefen.Brilanix.StatusConfigStub.Attribute[] TypedAttributes
		{
			get
			{
				XmlElement[] nodes = getNodes(attributeXpathExp);
				Abacus.Obrefen.Brilanix.StatusConfigStub.Attribute[] retValue = new Abacus.Obrefen.Brilanix.StatusConfigStub.Attribute[nodes.Length];
				for(int i = 0; i < nodes.Length; i++)
				{
					retValue[i] = new Attribute(nodes[i]).TypedAttribute;
				}
				return retValue;
			}
		}

    }

}
