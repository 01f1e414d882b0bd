/*
 * Keeps a list of requested messages, each pairing a message name and type with a handler object,
 * and converts that list into MessageInfo entries that carry only the name and type.
 */
using System.Collections;
using DRADEVIO.OpenAPISDK.ReceiveMessageLibrary;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser4_5Library
{
    struct DevReqEventData
    {
		public string MessageName;
		public MessageInfo.enumMessageType MessageType;
		public object EventHandlerObject;
			
		public DevReqEventData(string messageName, MessageInfo.enumMessageType messageType, object eventHandlerObject)
        {
			MessageName			= messageName;
			MessageType			= messageType;
			EventHandlerObject	= eventHandlerObject;
        }
    }

	class DevReqEventDataList : System.Collections.CollectionBase
	{

		/// <summary>
		/// Stores the new entry in the underlying list and returns the index it was placed at.
		/// </summary>
		public int Add(string messageName, MessageInfo.enumMessageType messageType, object eventHandlerObject)
		{
			return List.Add(new DevReqEventData(messageName, messageType, eventHandlerObject));
		}

		public MessageInfo[] ToArray()
		{
			// The array is sized from the list count and filled in list order, so an empty list
			// gives an empty array; handler objects are left out.
			MessageInfo[] messageInfoArray = new MessageInfo[List.Count];
			int i = 0;
			foreach (DevReqEventData reqEventData in this.List)
			{
				
				MessageInfo msg = new MessageInfo();
				msg.MessageName = reqEventData.MessageName;
				msg.MessageType = reqEventData.MessageType;

				messageInfoArray[i++] = msg;
			}
			return messageInfoArray;
		}
		
	}
}
