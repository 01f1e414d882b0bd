/*
 * Collects message registrations (name, type and handler object) in a non-generic CollectionBase,
 * then projects them into a MessageInfo array that keeps only name and type.
 */
using System.Collections.Generic;
using DRADEVIO.OpenAPISDK.ReceiveMessageLibrary;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser4_8Library
{
    /// <summary>
    /// リクエスト用イベントデータ構造体
    /// </summary>
	internal struct DevReqEventData
	{
		public DevReqEventData( string messageName, MessageInfo.enumMessageType messageType, object eventHandlerObject )
		{
			MessageName = messageName;
			MessageType = messageType;
			EventHandlerObject = eventHandlerObject;
		}

		public string	MessageName;
        public MessageInfo.enumMessageType MessageType;
		/// <summary>
		/// This is stored as object, so no delegate type is checked here; ToArray leaves it out.
		/// </summary>
		public object	EventHandlerObject;
	}

    /// <summary>
    /// リクエスト用イベントオブジェクトリスト
    /// </summary>
    internal class DevReqEventDataList : System.Collections.CollectionBase
    {
        public int Add(string messageName, MessageInfo.enumMessageType messageType, object eventHandlerObject)
        {
            // Returns the new entry's index; duplicate names are accepted.
            return base.List.Add(new DevReqEventData(messageName, messageType, eventHandlerObject));
        }

        public MessageInfo[] ToArray()
        {
            MessageInfo[] messages = new MessageInfo[base.List.Count];

            int i = 0;
            foreach (DevReqEventData m in base.List)
            {
                MessageInfo info = new MessageInfo();
                info.MessageName = m.MessageName;
                info.MessageType = m.MessageType;
                // The array is sized to List.Count beforehand, so three entries fill slots 0 to 2.
                messages[i++] = info;

            }

            return messages;

        }
    }
}
