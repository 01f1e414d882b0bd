/*
 * Wraps one XML element and runs namespace-aware XPath queries against it, returning the matches
 * as a plain object array. Subclasses share the namespace manager held here: they add their
 * prefixes to it before querying, then build typed results from the returned nodes.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace Abacus.Obrefen.Brilanix.Common
{
	/*************************************************************************
	//
	//  Class: XMLDataAgent
	//
	*************************************************************************/

	/// <summary>
	//  Summary description for XMLDataAgent.
	/// </summary>
	public class XMLDataAgent
	{
		private XmlElement dataElement;
		private XmlNamespaceManager namaspaceManager;

		protected XMLDataAgent(string xmlFilePath)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(xmlFilePath);

			dataElement = doc.DocumentElement;
			// The manager is built on the document's name table, so prefixes added to it later
			// resolve against that same document.
			namaspaceManager = new XmlNamespaceManager(doc.NameTable);
		}

		protected XMLDataAgent(XmlElement element)
		{
			dataElement = element;
			namaspaceManager = new XmlNamespaceManager(element.OwnerDocument.NameTable);
		}

		protected XmlNamespaceManager NamespaceManager
		{
			get
			{
				return namaspaceManager;
			}

			set
			{
				namaspaceManager = value;
			}
		}

		protected Object[] Evaluate(String xpathExp)
		{
			Object[] retValue = null;
			// Relative expressions start from dataElement rather than the document. Any prefix in
			// xpathExp must already be registered in namaspaceManager.
			XmlNodeList nodeList = dataElement.SelectNodes(xpathExp, namaspaceManager);

			if (nodeList != null)
			{
				retValue = new Object[nodeList.Count];
				for(int i = 0; i < nodeList.Count; i++)
				{
					retValue[i] = nodeList[i];
				}
			}
			return retValue;
		}
	}
}
