/*
 * Picks the WCF operation for an incoming message from the local name and namespace of its body's
 * root element. Names missing from the map get the default operation name.
 */
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace Mps.Client.Mfp.Obrefen.Utils.SoapHelpers
{
	public class DispatchOperationSelector : IDispatchOperationSelector
	{
		private Dictionary<XmlQualifiedName, string> dispatchDictionary;
		private string defaultOperationName;

		public DispatchOperationSelector(Dictionary<XmlQualifiedName, string> dispatchDictionary, string defaultOperationName)
		{
			this.dispatchDictionary = dispatchDictionary;
			this.defaultOperationName = defaultOperationName;
		}

		public string SelectOperation(ref Message message)
		{
			XmlDictionaryReader bodyReader = message.GetReaderAtBodyContents();
			XmlQualifiedName key = new XmlQualifiedName(bodyReader.LocalName, bodyReader.NamespaceURI);
			// Reading the body consumes the message. It is therefore replaced with a copy built
			// around the same reader, which still sits on that root element.
			message = SoapMessageUtil.CreateMessageCopy(message, bodyReader);

			if (dispatchDictionary.ContainsKey(key))
				return dispatchDictionary[key];
			else
				return defaultOperationName;
		}
	}
}
