/*
 * Loads the realm list XML from a data folder beside the running assembly's folder and looks up
 * elements in it by XPath. Each public lookup registers the sc prefix and then returns the first
 * match. getCount instead returns how many sc:Object elements the whole document holds.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
namespace Abacus.Obrefen.Brilanix.StatusConfig
{
	/*************************************************************************
	//
	//  Class: RealmManager
	//
	*************************************************************************/
	/// <summary>
	//  Summary description for RealmManager.
	/// </summary>
	public class RealmManager: Abacus.Obrefen.Brilanix.Common.XMLDataAgent
    {
		private const String dataPath = @"/../data/XFRealmList.xml";
		private const String RealmCountXpathExp = "//sc:Object";
		private const String SpecifiedRealmXpathExp = "//sc:Object[@name={0} and @identifier={1}]";
		private const String ObjectInformationXpathExp = "sc:ObjectInformation[@name={0}]";
		private const String ObjectListXpathExp = "sc:ObjectList";
		private const String AttributeListXpathExp = "sc:AttributeList";

		/// <summary>
		/// CodeBase is a URI, so it is turned into a local path before taking its directory. The
		/// appended /../data/ then climbs to a sibling data folder.
		/// </summary>
		public RealmManager() : base(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath) + dataPath)
		{
		}

		public int getCount()
		{
			this.setupNamespaces();
			return Evaluate(RealmCountXpathExp).Length;
		}

		public XmlElement getObjectInformation(String name)
		{
			this.setupNamespaces();
			object[] nodes = Evaluate(String.Format(ObjectInformationXpathExp, toXPathLiteral(name)));
			// Paths without a leading // are relative to the root element, so only its direct
			// children match. In every lookup, no match leaves nodes empty and indexing it throws
			// IndexOutOfRangeException.
			return (XmlElement)nodes[0];
		}

		public XmlElement getObjectList(String name)
		{
			this.setupNamespaces();
			object[] nodes = Evaluate(ObjectListXpathExp);
			return (XmlElement)nodes[0];
		}

		public XmlElement getAttributeList(String name)
		{
			this.setupNamespaces();
			object[] nodes = Evaluate(AttributeListXpathExp);
			return (XmlElement)nodes[0];
		}

		public XmlElement getObject(String name, String identifier)
		{
			this.setupNamespaces();
			object[] nodes = Evaluate(String.Format(SpecifiedRealmXpathExp, toXPathLiteral(name), toXPathLiteral(identifier)));
			return (XmlElement)nodes[0];
		}

		/// <summary>
		/// Quotes value as an XPath 1.0 string literal, which has no escape character. It uses
		/// single quotes when value has no apostrophe, double quotes when it has no double quote,
		/// and otherwise a concat of pieces. Example: a'b"c becomes concat('a',"'",'b"c'), and null
		/// becomes ''.
		/// </summary>
		private static String toXPathLiteral(String value)
		{
			if (value == null)
			{
				value = String.Empty;
			}
			if (value.IndexOf('\'') < 0)
			{
				return "'" + value + "'";
			}
			if (value.IndexOf('"') < 0)
			{
				return "\"" + value + "\"";
			}
			return "concat('" + value.Replace("'", "',\"'\",'") + "')";
		}

		private void setupNamespaces()
		{
			XmlNamespaceManager manager = NamespaceManager;
			manager.AddNamespace("sc", "http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig");
			NamespaceManager = manager;
		}
    }

}
