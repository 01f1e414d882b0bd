/*
 * Records which messages to request, each with a name, a message type and a handler object, and
 * turns that list into MessageInfo entries. DevReqEventDataList stores DevReqEventData values
 * through CollectionBase, and ToArray copies only the name and type out of each.
 */
using DRADEVIO.OpenAPISDK.ReceiveMessageLibrary;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser3_6Library
{
    internal struct DevReqEventData
    {
        public string MessageName;
        public MessageInfo.enumMessageType MessageType;
        public object EventHandlerObject;

        public DevReqEventData(string messageName, MessageInfo.enumMessageType messageType, object eventHandlerObject)
        {
            MessageName = messageName;
            MessageType = messageType;
            EventHandlerObject = eventHandlerObject;
        }
    }

    internal class DevReqEventDataList : System.Collections.CollectionBase
    {
        public int Add(string messageName, MessageInfo.enumMessageType messageType, object eventHandlerObject)
        {
            // Returns the index the new entry got in the underlying list.
            return (this.List.Add(new DevReqEventData(messageName, messageType, eventHandlerObject)));
        }

        /// <summary>
        /// Builds one MessageInfo per stored entry, in list order, so an empty list yields an empty
        /// array. The handler object is left out.
        /// </summary>
        public MessageInfo[] ToArray()
        {
            MessageInfo[] _MessageInfoArray = new MessageInfo[List.Count];

            int i = 0;
            foreach (DevReqEventData _DevReqEventData in List)
            {
                MessageInfo _MessageInfo = new MessageInfo();
                _MessageInfo.MessageName = _DevReqEventData.MessageName;
                _MessageInfo.MessageType = _DevReqEventData.MessageType;

                _MessageInfoArray[i++] = _MessageInfo;
            }
            return (_MessageInfoArray);
        }
    }
}
