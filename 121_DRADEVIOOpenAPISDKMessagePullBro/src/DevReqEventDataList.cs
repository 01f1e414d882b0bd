using System;
using System.Collections.Generic;
using DRADEVIO.OpenAPISDK.ReceiveMessageLibrary;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser4_1Library
{
    /// <summary>
    /// Holds information about an event request.
    /// </summary>
    struct DevReqEventData
    {
        /// <summary>
        /// The message name.
        /// </summary>
        public string MessageName;


        /// <summary>
        /// Command or event message
        /// </summary>
        public MessageInfo.enumMessageType MessageType;


        /// <summary>
        /// Handler to execute this event
        /// </summary>
        public object EventHandlerObject;


        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="messageName">The message name</param>
        /// <param name="messageType">Command or event message</param>
        /// <param name="eventHandlerObject">The event handler</param>
        public DevReqEventData(string messageName, MessageInfo.enumMessageType messageType, object eventHandlerObject)
        {
            // Duplicate message names are not rejected here; each Add appends a new entry.
            MessageName = messageName;
            MessageType = messageType;
            EventHandlerObject = eventHandlerObject;
        }
    }


    /// <summary>
    /// List of event requests.
    /// </summary>
    class DevReqEventDataList : System.Collections.CollectionBase
    {
        public int Add(string messageName, MessageInfo.enumMessageType messageType, object eventHandlerObject)
        {
            // CollectionBase stores the struct as an object, so each entry is boxed; the returned
            // value is its index in the list.
            return this.List.Add(new DevReqEventData(messageName, messageType, eventHandlerObject));
        }

        /// <summary>
        /// Convert the event request list into an array of message info
        /// </summary>
        /// <returns></returns>
        public MessageInfo[] ToArray()
        {
            // The array is sized to the current count, so an empty list yields an empty array,
            // never null.
            MessageInfo[] array = new MessageInfo[this.List.Count];

            int i = 0;
            // Entries come back in the order they were added; the event handler object is not
            // copied into the message info.
            foreach (DevReqEventData o in this.List)
            {
                MessageInfo info = new MessageInfo();
                info.MessageName = o.MessageName;
                info.MessageType = o.MessageType;
                array[i++] = info;
            }

            return array;
        }
    }
}
