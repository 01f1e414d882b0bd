/*
 * Stores message registrations, each pairing a message name and type with an event handler object,
 * and turns them into a MessageInfo array. Add wraps its arguments in a DevReqEventData and
 * appends it. ToArray copies only name and type into new MessageInfo objects, in insertion order,
 * leaving the handler objects out.
 */
using System.Collections;
using DRADEVIO.OpenAPISDK.ReceiveMessageLibrary;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser3_5Library
{
	/// <summary>
	/// DevReqEventDataÇÃÉRÉåÉNÉVÉáÉìÉNÉâÉXÅB
	/// </summary>
	internal class DevReqEventDataList : CollectionBase
	{
		/// <summary>
		/// DevReqEventDataÇí«â¡ÇµÇ‹Ç∑ÅB
		/// </summary>
		/// <param name="messageName">ÉÅÉbÉZÅ[ÉWñº</param>
		/// <param name="messageType">ÉÅÉbÉZÅ[ÉWÉ^ÉCÉv</param>
		/// <param name="eventHandlerObject">ÉCÉxÉìÉgハÉìÉhÉâÇÃÉCÉìÉXÉ^ÉìÉX</param>
		/// <returns>ÉRÉåÉNÉVÉáÉìÇ…í«â¡Ç≥ÇÍÇƒÇ¢ÇÈÉåÉRÅ[Éhî‘çÜ</returns>
		public int Add(string messageName, MessageInfo.enumMessageType messageType, object eventHandlerObject)
		{
			// The struct is boxed into the list, and the returned value is its zero-based index.
			return this.List.Add(new DevReqEventData(messageName, messageType, eventHandlerObject));
		}

		/// <summary>
		/// MessageInfoÇÃîzóÒÇÃÉRÉÅÉWÉÖÉâÅ[ÉhÇìæÇÈÅB
		/// </summary>
		/// <returns>MessageInfoÇÃîzóÒ</returns>
		public MessageInfo[] ToArray()
		{
			// The array is sized to the current count, so an empty list yields an empty array.
			MessageInfo[] messageInfoList = new MessageInfo[List.Count];

			int count = 0;
			foreach (DevReqEventData data in List)
			{
				MessageInfo info = new MessageInfo();
				info.MessageName = data.MessageName;
				info.MessageType = data.MessageType;
				// Post-increment fills slots 0, 1, 2 and onward in list order.
				messageInfoList[count++] = info;
			}

			return messageInfoList;
		}
	}
}
